/*
 * Holds one row of a product upload. It records the organization and data set it belongs to, the
 * source file name and row number, the requested Action and product fields, and the validation
 * outcome in IsValid, IsNewCategory and Messages.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    /// <summary>
    /// The explicit table name matches the class name.
    /// </summary>
    [Table("ProductsUpload")]
    public class ProductsUpload
    {
        public int Id { get; set; }                                         // PK - ProductsUpload.[Id]
        public int OrganizationId { get; set; }                             //      ProductsUpload.[OrganizationId]
        public Guid DataSetId { get; set; }                                 //      ProductsUpload.[DataSetId]
        public string Filename { get; set; }                                //      ProductsUpload.[Filename]
        /// <summary>
        /// RowNumber and ProductId are nullable, so a row may carry no source row number and no
        /// existing product id.
        /// </summary>
        public int? RowNumber { get; set; }                                 //      ProductsUpload.[RowNumber]
        public string Action { get; set; }                                  //      ProductsUpload.[Action]
        public int? ProductId { get; set; }                                 //      ProductsUpload.[ProductId]
        public string Code { get; set; }                                    //      ProductsUpload.[Code]
        public string ProductName { get; set; }                             //      ProductsUpload.[ProductName]
        /// <summary>
        /// The category is given by name here, not by a ProductCategoryId.
        /// </summary>
        public string CategoryName { get; set; }                            //      ProductsUpload.[CategoryName]
        [Column(TypeName = "decimal(9,2)")]
        public decimal Cost { get; set; }                                   //      ProductsUpload.[Cost]
        public string Barcodes { get; set; }                                //      ProductsUpload.[Barcodes]
        /// <summary>
        /// IsValid and IsNewCategory are nullable bools with three states: true, false, or null
        /// when not yet set.
        /// </summary>
        public bool? IsValid { get; set; }                                  //      ProductsUpload.[IsValid]
        public bool? IsNewCategory { get; set; }                            //      ProductsUpload.[IsNewCategory]
        public string Messages { get; set; }                                //      ProductsUpload.[Messages]
        public DateTime UploadDate { get; set; }                            //      ProductsUpload.[UploadDate]
    }
}
