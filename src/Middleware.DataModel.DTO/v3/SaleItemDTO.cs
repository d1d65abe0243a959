/*
 * Describes one sold line: product code and name, quantity, unit price, cost, four tax slots, fee,
 * deposit, discount and an optional scanned barcode. Like the other classes here it only holds
 * values; no amount is computed from another.
 */
using System.Linq;

namespace Middleware.DataModel.DTO.v3
{
    public class SaleItemDTO
    {
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }

        /// <summary>
        /// Kept apart from Price; nothing here relates the two or derives a margin.
        /// </summary>
        public decimal Cost { get; set; }

        #region tax 1
        /// <summary>
        /// Each of the four tax slots holds an id, a name, an amount and a rate; a slot that is
        /// never set keeps null strings and zero amounts.
        /// </summary>
        public string TaxID1 { get; set; }
        public string TaxName1 { get; set; }
        public decimal Tax1 { get; set; }
        public decimal TaxRate1 { get; set; }
        #endregion

        #region tax 2
        public string TaxID2 { get; set; }
        public string TaxName2 { get; set; }
        public decimal Tax2 { get; set; }
        public decimal TaxRate2 { get; set; }
        #endregion

        #region tax 3
        public string TaxID3 { get; set; }
        public string TaxName3 { get; set; }
        public decimal Tax3 { get; set; }
        public decimal TaxRate3 { get; set; }
        #endregion

        #region tax 4
        public string TaxID4 { get; set; }
        public string TaxName4 { get; set; }
        public decimal Tax4 { get; set; }
        public decimal TaxRate4 { get; set; }
        #endregion

        /// <summary>
        /// Per-line amounts; nothing here multiplies them by Quantity, so a caller decides whether
        /// they are per unit or per line.
        /// </summary>
        public decimal Fee { get; set; }
        public decimal Deposit { get; set; }
        public decimal Discount { get; set; }

        /// <summary>
        /// Barcode that was scanned when product was selected from an endless aisle screen (optional)
        /// </summary>
        public string ScannedBarcode { get; set; }
    }
}
