/*
 * Plain record of a named organization configuration whose XML payloads are stored as raw strings.
 */
using System;

namespace Middleware.DataModel
{
    public class EquipmentConfig
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        /// <summary>
        /// Null when the configuration is tied to no equipment.
        /// </summary>
        public int? EquipmentId { get; set; }
        public string Name { get; set; }
        public string ConfigXml { get; set; }
        public string CreditConfigXml { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
