/*
 * Holds a set of identifier and status strings: a remote-access id, six version strings, MAC
 * address, tag, temperatures, modem identifier and SIM ICCID.
 */
using System;

namespace Middleware.DataModel.DTO.v2
{
    public class MetadataDTO
    {
        public string TeamViewerId { get; set; }

        public string Version { get; set; }
        public string Version2 { get; set; }
        public string Version3 { get; set; }
        public string Version4 { get; set; }
        public string Version5 { get; set; }
        public string Version6 { get; set; }

        public string MacAddress { get; set; }

        public string Tag { get; set; }

        /// <summary>
        /// A single string, so any format for several readings is decided by whoever fills it.
        /// </summary>
        public string Temperatures { get; set; }

        public string ModemIdentifier { get; set; }

        /// <summary>
        /// Holds the SIM card's ICCID as a string, with no length or digit check here.
        /// </summary>
        public string SIMICCID { get; set; }
    }
}
