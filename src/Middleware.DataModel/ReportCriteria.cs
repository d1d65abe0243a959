/*
 * Report filters: equipment IDs, a time period, and an optional payment type.
 */
namespace Middleware.DataModel
{
    public class ReportCriteria
    {
        public int[] EquipmentIds { get; set; }

        public ReportTimePeriods TimePeriod { get; set; }

        public int? PaymentTypeId { get; set; }
    }
}
