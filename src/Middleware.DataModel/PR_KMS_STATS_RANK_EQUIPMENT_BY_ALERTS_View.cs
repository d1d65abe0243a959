/*
 * Result row that gives one equipment item, the organization that owns it, and the number of
 * alerts counted for it.
 */
namespace Middleware.DataModel
{
    public class SpKmsStatsRankEquipmentByAlerts
    {
        public int OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public int AlertCount { get; set; }
    }
}
