using System;
using System.Collections.Generic;

namespace Middleware.DataModel.DTO.v3
{
    public class SaleDTO
    {
        public string TransactionId { get; set; }
        public DateTime TransactionDate { get; set; }

        /// <summary>
        /// Transaction-level discount and fee with their taxes; all four are nullable, unlike the
        /// per-item amounts in SaleItemDTO.
        /// </summary>
        public decimal? Discount { get; set; }
        public decimal? DiscountTax { get; set; }
        public decimal? Fee { get; set; }
        public decimal? FeeTax { get; set; }

        public List<SaleItemDTO> SaleItems { get; set; }

        /// <summary>
        /// PaymentType is sent as text; the PaymentTypeId field below is marked as calculated on
        /// the database.
        /// </summary>
        public string PaymentType { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? TieredPricing { get; set; }

        // Do not use --> Calculated on DB
        public decimal? GrandTotal { get; set; }

        //Do not use --> Calculated on DB
        public decimal ProductsTotal { get; set; }

        //Do not use --> Calculated on DB
        public decimal TaxTotal { get; set; }

        //Do not use --> Calculated on DB
        public decimal FeeTotal { get; set; }

        //Do not use --> Calculated on DB
        public decimal DepositTotal { get; set; }

        //Do not use --> Calculated on DB
        public decimal DiscountTotal { get; set; }

        /// <summary>
        /// Do not use --> Calculated on DB
        /// </summary>
        public int? PaymentTypeId { get; set; }

        /// <summary>
        /// Do not use --> Calculated on DB
        /// </summary>
        public decimal? ProductTotal { get; set; }
        
        public string BadgeNum { get; set; }
    }
}
