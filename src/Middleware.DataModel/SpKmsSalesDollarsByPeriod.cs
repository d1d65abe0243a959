/*
 * Sales total and transaction count for one sale date.
 */
using System;

namespace Middleware.DataModel
{
    public class SpKmsSalesDollarsByPeriod
    {
        public DateTime SaleDate { get; set; }

        public decimal SalesTotal { get; set; }

        public int TransactionCount { get; set; }
    }
}
