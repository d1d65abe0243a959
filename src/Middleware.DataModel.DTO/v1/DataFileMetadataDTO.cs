/*
 * Describes a file without its contents; the timestamp and the Guid may be null.
 */
using System;

namespace Middleware.DataModel.DTO.v1
{
    public class DataFileMetadataDTO
    {
        public string Filename { get; set; }
        public DateTime? LastUpdated { get; set; }
        public Guid? DataFileGuid { get; set; }
    }
}
