using System;

namespace Middleware.DataModel
{
    // This class is use for the KioskProductImage class, and the data returned from the stp_kms_getproductimages stored procedure
    public class ProductImageDTO
    {
        public string ProductCode { get; set; }

        public string ImageType { get; set; }

        public string MimeType { get; set; }

        public string FileName { get; set; }

        public string MD5Hash { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdated { get; set; }
    }
}
