/*
 * Describes a data file by name, optional last update time and optional GUID.
 */
using System;

namespace Middleware.DataModel
{
    public class DataFileMetadataDTO
    {
        public string Filename { get; set; }

        public DateTime? LastUpdated { get; set; }

        public Guid? DataFileGuid { get; set; }
    }
}
