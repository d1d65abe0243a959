/*
 * Counts of equipment currently online and offline.
 */
namespace Middleware.DataModel
{
    public class SpKmsStatsEquipmentStatus
    {
        public int EquipmentOnline { get; set; }

        public int EquipmentOffline { get; set; }
    }
}
