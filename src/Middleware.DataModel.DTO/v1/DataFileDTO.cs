/*
 * Carries a stored file, with its raw bytes, MIME type, name and MD5 hash. It is scoped to an
 * organization and identified both by an int Id and by a Guid.
 */
using System;

namespace Middleware.DataModel.DTO.v1
{
    public class DataFileDTO
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }

        public Guid DataFileGuid { get; set; }

        public byte[] Data { get; set; }
        public string MimeType { get; set; }
        public string Filename { get; set; }
        /// <summary>
        /// Nullable, so an unknown size is kept apart from a size of zero.
        /// </summary>
        public int? SizeInBytes { get; set; }
        public string MD5Hash { get; set; }

        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
