/*
 * Describes a data file without its content bytes; the date, GUID and size are nullable, so unset
 * values stay null.
 */
using System;

namespace Middleware.DataModel.DTO.v2
{
    public class DataFileMetadataDTO
    {
        public string Filename { get; set; }

        public DateTime? LastUpdated { get; set; }

        public Guid? DataFileGuid { get; set; }

        public string MimeType { get; set; }

        public int? SizeInBytes { get; set; }

        public string MD5Hash { get; set; }
    }
}
