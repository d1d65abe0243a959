/*
 * Entity for a product owned by an organization: its code, name, category, barcodes, cost and five
 * nullable PDB_* ids. Navigations lead to its data files, its category and the PromotionProduct
 * rows that refer to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    public class Product
    {
        public int Id { get; set; }                                             // PK - Product.[Id]
        public int OrganizationId { get; set; }                                 //      Product.[OrganizationId]
        public string Code { get; set; }                                        //      Product.[Code]
        public string Name { get; set; }                                        //      Product.[Name]
        public int ProductCategoryId { get; set; }                              //      Product.[ProductCategoryId]
        /// <summary>
        /// Barcodes is a single string column, not a collection.
        /// </summary>
        public string Barcodes { get; set; }                                    //      Product.[Barcodes]
        /// <summary>
        /// decimal(9,2) keeps two decimal places and up to seven integer digits.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal Cost { get; set; }                                       //      Product.[Cost]
        /// <summary>
        /// These five ids are nullable, so a product without a given item stores null rather than a
        /// placeholder id.
        /// </summary>
        public int? PDB_Thumb_Id { get; set; }                                  //      Product.[PDB_Thumb_Id]
        public int? PDB_NutrLand_Id { get; set; }                               //      Product.[PDB_NutrLand_Id]
        public int? PDB_NutrPort_Id { get; set; }                               //      Product.[PDB_NutrPort_Id]
        public int? PDB_ThumbJpg_Id { get; set; }                               //      Product.[PDB_ThumbJpg_Id]
        public int? PDB_3DModel_Id { get; set; }                                //      Product.[PDB_3DModel_Id]
        /// <summary>
        /// Both timestamps are nullable here, unlike Created in most entities of this model.
        /// </summary>
        public DateTime? Created { get; set; }                                  //      Product.[Created]
        public DateTime? LastUpdated { get; set; }                              //      Product.[LastUpdated]

        // Navigation Properties
        public virtual List<ProductDataFile> ProductDataFiles { get; set; }     // FK (ProductDataFile.ProductId)
        public virtual ProductCategory ProductCategory { get; set; }            // FK (ProductCategory.Id)
        public virtual List<PromotionProduct> PromotionProductLists { get; set; }   // FK (PromotionProduct.ProductId)
    }
}
