/*
 * Result row that pairs an alert type name with its count of occurrences.
 */
namespace Middleware.DataModel
{
    public class SpKmsStatsRankAlertTypesByVolume
    {
        public string AlertType { get; set; }
        public int Occurrences { get; set; }
    }
}
