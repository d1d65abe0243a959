/*
 * Holds a sale as shown on a receipt: equipment name, transaction ID and date, transaction-level
 * fee and discount with their taxes, totals for products, tax, fees, deposits and discounts, the
 * grand total, and the line items.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class ReceiptSaleDTO
    {
        public string EquipmentName { get; set; }

        public string TransactionId { get; set; }

        public DateTime TransactionDate { get; set; }

        public decimal TransactionFee { get; set; }

        public decimal TransactionFeeTax { get; set; }

        public decimal TransactionDiscount { get; set; }

        public decimal TransactionDiscountTax { get; set; }

        public decimal ProductsTotal { get; set; }

        public decimal TaxTotal { get; set; }

        public decimal FeeTotal { get; set; }

        public decimal DepositTotal { get; set; }

        public decimal DiscountTotal { get; set; }

        public decimal GrandTotal { get; set; }

        public List<ReceiptSaleItemDTO> SaleItems { get; set; }
    }
}
