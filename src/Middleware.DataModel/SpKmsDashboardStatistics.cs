/*
 * Three result shapes for dashboard figures: collection count over 7 days with cash collected over
 * 24 hours and 7 days; sales amounts over 1 and 24 hours with items sold in 1 hour; and message
 * counts over 1 and 24 hours.
 */
namespace Middleware.DataModel
{
    public class SpKmsDashboardCollectionStats
    {
        public int NumberOfCollections7Days { get; set; }

        public decimal CashCollected24Hours { get; set; }

        public decimal CashCollected7Days { get; set; }
    }

    public class SpKmsDashboardSalesStats
    {
        public decimal AmountSales1Hour { get; set; }

        public decimal AmountSales24Hours { get; set; }

        public int NumberOfItemsSold1Hour { get; set; }
    }

    public class SpKmsDashboardVmsMessageStats
    {
        public int NumberOfVmsMessages1Hour { get; set; }

        public int NumberOfVmsMessages24Hours { get; set; }
    }
}
