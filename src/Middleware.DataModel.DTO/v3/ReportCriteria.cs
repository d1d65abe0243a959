namespace Middleware.DataModel.DTO.v3
{
    /// <summary>
    /// PaymentTypeId is nullable, and EquipmentIds is an array that may also be null or empty.
    /// </summary>
    public class ReportCriteria
    {
        /// <summary>
        /// The equipment the report should be run on.
        /// </summary>
        public int[] EquipmentIds { get; set; }
        /// <summary>
        /// The time period of the report (Daily, weekly, monthly, etc)
        /// </summary>
        public ReportTimePeriods TimePeriod { get; set; }
        /// <summary>
        /// Payment type Id used to limit search
        /// </summary>
        public int? PaymentTypeId { get; set; }
    }
}
