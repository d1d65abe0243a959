/*
 * Holds what is known about one piece of equipment: name, serial number, location, remote access
 * ID, alert email, notes, software version and temperature text, its organization and catalog, and
 * timestamps.
 */
using System;

namespace Middleware.DataModel
{
    public class HeartbeatDTO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string SerialNumber { get; set; }

        public string Location { get; set; }

        public string TeamViewerId { get; set; }

        public string AlertEmail { get; set; }

        public string Notes { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Plain text; this class sets no format for it.
        /// </summary>
        public string Temperatures { get; set; }

        public int OrganizationId { get; set; }

        public int CatalogId { get; set; }

        public DateTime? LastUpdated { get; set; }

        public DateTime? ProcessedDate { get; set; }
    }
}
