/*
 * Entity for one line of a sale. It holds product code and name, selection, quantity, per-unit
 * price and cost, and up to four tax slots, each with an id, a name, an amount and a rate. It also
 * holds a per-unit fee, deposit and discount and the scanned barcode. Sale.SetTotals reads these
 * per-unit values, multiplies them by Quantity, and fills Tax1–Tax4 when they are 0.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    public class SaleItem
    {
        public int Id { get; set; }                                         // PK - SaleItem.[Id]

        public int SaleId { get; set; }                                     //      SaleItem.[SaleId]

        public int? PromotionId { get; set; }                               //      SaleItem.[PromotionId]

        public string ProductCode { get; set; }                             //      SaleItem.[ProductCode]

        public string ProductName { get; set; }                             //      SaleItem.[ProductName]

        public string Selection { get; set; }                               //      SaleItem.[Selection]

        /// <summary>
        /// Quantity multiplies the price, fee, deposit, discount and each tax in Sale.SetTotals.
        /// </summary>
        public int Quantity { get; set; }                                   //      SaleItem.[Quantity]

        [Column(TypeName = "decimal(9,2)")]
        public decimal Price { get; set; }                                  //      SaleItem.[Price]

        /// <summary>
        /// Cost is not used by Sale.SetTotals.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal Cost { get; set; }                                   //      SaleItem.[Cost]

        /// <summary>
        /// A tax slot with rate 0 adds nothing to the totals, and its amount is left as it is.
        /// </summary>
        public string TaxID1 { get; set; }                                  //      SaleItem.[TaxID1]

        public string TaxName1 { get; set; }                                //      SaleItem.[TaxName1]

        /// <summary>
        /// Tax1 is a per-unit amount in cents. When it is 0, Sale.SetTotals fills it from TaxRate1;
        /// a nonzero value is kept.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax1 { get; set; }                                   //      SaleItem.[Tax1]

        /// <summary>
        /// decimal(5,5) has five digits, all after the point, so rates are stored as fractions
        /// below 1, such as 0.0825. The rate multiplies the amount directly.
        /// </summary>
        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate1 { get; set; }                               //      SaleItem.[TaxRate1]

        public string TaxID2 { get; set; }                                  //      SaleItem.[TaxID2]

        public string TaxName2 { get; set; }                                //      SaleItem.[TaxName2]

        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax2 { get; set; }                                   //      SaleItem.[Tax2]

        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate2 { get; set; }                               //      SaleItem.[TaxRate2]

        public string TaxID3 { get; set; }                                  //      SaleItem.[TaxID3]

        public string TaxName3 { get; set; }                                //      SaleItem.[TaxName3]

        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax3 { get; set; }                                   //      SaleItem.[Tax3]

        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate3 { get; set; }                               //      SaleItem.[TaxRate3]

        public string TaxID4 { get; set; }                                  //      SaleItem.[TaxID4]

        public string TaxName4 { get; set; }                                //      SaleItem.[TaxName4]

        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax4 { get; set; }                                   //      SaleItem.[Tax4]

        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate4 { get; set; }                               //      SaleItem.[TaxRate4]

        /// <summary>
        /// Fee adds to the taxable base and Discount subtracts from it. Deposit is summed into
        /// DepositTotal but is never taxed.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal Fee { get; set; }                                    //      SaleItem.[Fee]

        [Column(TypeName = "decimal(9,2)")]
        public decimal Deposit { get; set; }                                //      SaleItem.[Deposit]

        [Column(TypeName = "decimal(9,2)")]
        public decimal Discount { get; set; }                               //      SaleItem.[Discount]

        public string ScannedBarcode { get; set; }                          //      SaleItem.[ScannedBarcode]

        // Navigation Properties
        public virtual Sale Sale { get; set; }
    }
}
