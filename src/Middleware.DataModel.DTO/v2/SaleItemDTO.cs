/*
 * One sold line item: product code and name, quantity, price and cost, four tax slots, and
 * per-item fee, deposit and discount, plus the barcode that was scanned.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class SaleItemDTO
    {
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Cost { get; set; }

        /// <summary>
        /// Four fixed tax slots, each an id, a name, an amount and a rate. Unused slots keep null
        /// strings and zero amounts by default.
        /// </summary>
        public string TaxID1 { get; set; }
        public string TaxName1 { get; set; }
        public decimal Tax1 { get; set; }
        public decimal TaxRate1 { get; set; }

        public string TaxID2 { get; set; }
        public string TaxName2 { get; set; }
        public decimal Tax2 { get; set; }
        public decimal TaxRate2 { get; set; }

        public string TaxID3 { get; set; }
        public string TaxName3 { get; set; }
        public decimal Tax3 { get; set; }
        public decimal TaxRate3 { get; set; }

        public string TaxID4 { get; set; }
        public string TaxName4 { get; set; }
        public decimal Tax4 { get; set; }
        public decimal TaxRate4 { get; set; }

        public decimal Fee { get; set; }
        public decimal Deposit { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// Holds the barcode as scanned, in addition to ProductCode.
        /// </summary>
        public string ScannedBarcode { get; set; }
    }
}
