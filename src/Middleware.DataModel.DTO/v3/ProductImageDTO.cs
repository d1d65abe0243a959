/*
 * Describes one image of a product by product code, image type, MIME type, file name, MD5 hash and
 * last update time.
 */
using System;

namespace Middleware.DataModel.DTO.v3
{
    public class ProductImageDTO
    {
        public string ProductCode { get; set; }
        public string ImageType { get; set; }
        public string MimeType { get; set; }
        public string FileName { get; set; }
        public string MD5Hash { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
