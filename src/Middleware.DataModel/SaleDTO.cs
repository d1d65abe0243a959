/*
 * Holds one sale: transaction ID and date, payment type, optional sale-level discount and fee with
 * their taxes, an optional tiered-pricing flag and grand total, the line items, and non-nullable
 * totals for products, tax, fees, deposits and discounts.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class SaleDTO
    {
        public string TransactionId { get; set; }

        public DateTime TransactionDate { get; set; }

        public decimal? Discount { get; set; }

        public decimal? DiscountTax { get; set; }

        public decimal? Fee { get; set; }

        public decimal? FeeTax { get; set; }

        public List<SaleItemDTO> SaleItems { get; set; }

        public string PaymentType { get; set; }

        public bool? TieredPricing { get; set; }

        public decimal? GrandTotal { get; set; }

        public decimal ProductsTotal { get; set; }

        public decimal TaxTotal { get; set; }

        public decimal FeeTotal { get; set; }

        public decimal DepositTotal { get; set; }

        public decimal DiscountTotal { get; set; }
    }
}
