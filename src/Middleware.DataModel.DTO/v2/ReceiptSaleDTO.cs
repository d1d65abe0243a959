/*
 * Flat sale record for producing a receipt: equipment and location names, amounts and totals, the
 * paying badge holder and the items. Amounts are non-nullable decimals, so anything left unset
 * reads as 0. The class only holds values; it computes and validates nothing, so the caller that
 * fills it must keep the totals consistent with the items.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel.DTO.v2
{
    public class ReceiptSaleDTO
    {
        #region Equipment

        public string EquipmentName { get; set; }

        #endregion Equipment

        #region Sale

        public string TransactionId { get; set; }
        public DateTime TransactionDate { get; set; }

        /// <summary>
        /// Fee and discount at transaction level, each with its own tax amount, held apart from the
        /// totals that follow.
        /// </summary>
        public decimal TransactionFee { get; set; }
        public decimal TransactionFeeTax { get; set; }

        public decimal TransactionDiscount { get; set; }
        public decimal TransactionDiscountTax { get; set; }

        public decimal ProductsTotal { get; set; }

        public decimal TaxTotal { get; set; }

        public decimal FeeTotal { get; set; }

        public decimal DepositTotal { get; set; }

        public decimal DiscountTotal { get; set; }

        /// <summary>
        /// Set directly, not derived from the totals above, and never checked against them.
        /// </summary>
        public decimal GrandTotal { get; set; }

        #endregion Sale

        #region Badge

        public string BadgeNum { get; set; }
        public string BadgeFirstName { get; set; }
        public string BadgeLastName { get; set; }
        public string BadgeEmailAddress { get; set; }
        public string BadgeMobileNum { get; set; }

        /// <summary>
        /// Sixteen numbered free-form custom fields for the badge, held as strings.
        /// </summary>
        public string BadgeCustomField1 { get; set; }
        public string BadgeCustomField2 { get; set; }
        public string BadgeCustomField3 { get; set; }
        public string BadgeCustomField4 { get; set; }
        public string BadgeCustomField5 { get; set; }
        public string BadgeCustomField6 { get; set; }
        public string BadgeCustomField7 { get; set; }
        public string BadgeCustomField8 { get; set; }
        public string BadgeCustomField9 { get; set; }
        public string BadgeCustomField10 { get; set; }
        public string BadgeCustomField11 { get; set; }
        public string BadgeCustomField12 { get; set; }
        public string BadgeCustomField13 { get; set; }
        public string BadgeCustomField14 { get; set; }
        public string BadgeCustomField15 { get; set; }
        public string BadgeCustomField16 { get; set; }

        #endregion Badge

        #region Location

        public string LocationName { get; set; }

        #endregion Location

        #region Items

        /// <summary>
        /// Items are ReceiptSaleItemDTO instances, not SaleItemDTO.
        /// </summary>
        public List<ReceiptSaleItemDTO> SaleItems { get; set; }

        #endregion Items
    }
}
