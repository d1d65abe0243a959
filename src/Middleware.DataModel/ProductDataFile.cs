using System;

namespace Middleware.DataModel
{
    /// <summary>
    /// Represents an informational product data file specific to a product, for example, a nutritional label PNG
    /// </summary>
    public class ProductDataFile
    {
        public int Id { get; set; }                                         // PK - ProductDataFile.[Id]
        public int ProductId { get; set; }                                  //      ProductDataFile.[ProductId]
        /// <summary>
        /// DataFileId resolves the DataFile navigation below. One product can have many of these
        /// rows.
        /// </summary>
        public int DataFileId { get; set; }                                 //      ProductDataFile.[DataFileId]
        public DateTime Created { get; set; }                               //      ProductDataFile.[Created]

        // Navigation Properties
        public virtual DataFile DataFile { get; set; }
    }
}
