using System.Collections.Generic;

namespace Middleware.DataModel.DTO.v3
{
    public class ProductDTO
    {
        /// <summary>
        /// Barcodes starts as an empty list so callers can add to it without a null check;
        /// assigning null is still allowed.
        /// </summary>
        public ProductDTO()
        {
            Barcodes = new List<string>();
        }

        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Selection { get; set; }

        public decimal Price { get; set; }

        #region tax 1
        /// <summary>
        /// Four fixed tax slots, each with an id, name, amount and rate; a slot left unset keeps
        /// null strings and zero decimals.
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
        /// Deposit, Fee and Discount are separate amounts; nothing here adds them into Price.
        /// </summary>
        public decimal Deposit { get; set; }
        public decimal Fee { get; set; }
        public decimal Discount { get; set; }

        public int CatalogId { get; set; }

        public string Area { get; set; }

        /// <summary>
        /// Used alongside with Category to identify a product group for display. Helps differentiate SKU and FSN
        /// </summary>
        public string CategoryCode { get; set; }

        /// <summary>
        /// Used alongside with CategoryCode to identify a product group for display. Helps differentiate SKU and FSN
        /// </summary>
        public string Category { get; set; }
        public string HotButton { get; set; }


        /// <summary>
        /// All the barcodes of a product. Sent back so it's known which barcode was scanned.
        /// </summary>
        public virtual List<string> Barcodes { get; set; }
    }
}
