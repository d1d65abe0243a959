/*
 * One row of an equipment listing: identity, type name, serial and remote access IDs, notes,
 * organization and catalog, last update, heartbeat and processed times, and an optional location
 * with zip, weather flag and text, location update time and time zone.
 */
using System;

namespace Middleware.DataModel
{
    public class SpKmsEquipmentList
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string EquipmentTypeName { get; set; }

        public string SerialNumber { get; set; }

        public string TeamViewerId { get; set; }

        public string Notes { get; set; }

        public int OrganizationId { get; set; }

        public int CatalogId { get; set; }

        public DateTime? LastUpdated { get; set; }

        public DateTime? LastHeartbeat { get; set; }

        public DateTime? ProcessedDate { get; set; }

        public int? LocationId { get; set; }

        public string LocationName { get; set; }

        public string Zip { get; set; }

        /// <summary>
        /// Nullable, so a row may leave the weather setting unset.
        /// </summary>
        public bool? EnableWeather { get; set; }

        public string Weather { get; set; }

        public DateTime? LocationLastUpdated { get; set; }

        public string TimeZone { get; set; }
    }
}
