/*
 * Entity for a sale at a piece of equipment, with sale-level fee and discount amounts, their taxes
 * and stored totals. SetTotals fills those totals from the SaleItems list, using each item's
 * quantity, price, fee, deposit, discount and four tax rates. It also writes per-item taxes into
 * items whose tax is still 0. SaleItems must be loaded first, and Equipment too if the fee is to
 * be taxed. GrandTotal is not set by SetTotals.
 */
using Middleware.DataModel.DTO;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Middleware.DataModel
{
    public class Sale
    {
        public int Id { get; set; }                                         // PK - Sale.[Id]

        public int OrganizationId { get; set; }                             //      Sale.[OrganizationId]

        public int EquipmentId { get; set; }                                //      Sale.[EquipmentId]

        public int? LocationId { get; set; }                                //      Sale.[LocationId]

        public string TransactionId { get; set; }                           //      Sale.[TransactionId]

        /// <summary>
        /// Money columns use decimal(9,2). The sale-level Fee and Discount are added once on top of
        /// the per-item amounts.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal? Fee { get; set; }                                   //      Sale.[Fee]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? FeeTax { get; set; }                                //      Sale.[FeeTax]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? Discount { get; set; }                              //      Sale.[Discount]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? DiscountTax { get; set; }                           //      Sale.[DiscountTax]

        public int? PaymentTypeId { get; set; }                             //      Sale.[PaymentTypeId]

        public bool? TieredPricing { get; set; }                            //      Sale.[SimilarProductPricing]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? ProductTotal { get; set; }                          //      Sale.[ProductTotal]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? TaxTotal { get; set; }                              //      Sale.[TaxTotal]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? FeeTotal { get; set; }                              //      Sale.[FeeTotal]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? DepositTotal { get; set; }                          //      Sale.[DepositTotal]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? DiscountTotal { get; set; }                         //      Sale.[DiscountTotal]

        [Column(TypeName = "decimal(9,2)")]
        public decimal? GrandTotal { get; set; }                            //      Sale.[GrandTotal]

        public string BadgeNum { get; set; }                                //      Sale.[BadgeNum]

        public int? SaleStatusTypeId { get; set; }                          //      Sale.[SaleStatusTypeId]

        public DateTime TransactionDate { get; set; }                       //      Sale.[TransactionDate]

        public DateTimeOffset TransactionDateOffset { get; set; }           //      Sale.[TransactionDateOffset]

        public DateTime? ProcessedDate { get; set; }                        //      Sale.[ProcessedDate]

        public DateTime? ProcessedVALVITRA { get; set; }                         //      Sale.[ProcessedVALVITRA]

        public DateTime Created { get; set; }                               //      Sale.[Created]

        public DateTime? LastUpdated { get; set; }                          //      Sale.[LastUpdated]


        /// <summary>
        /// Besides the totals, this method changes Fee, Discount, FeeTax, DiscountTax and item
        /// Tax1–Tax4. Those values are filled only while unset, so a second call keeps them from
        /// the first call even if prices have changed in between.
        /// </summary>
        public void SetTotals()
        {
            // A null or empty SaleItems list takes the else branch, which zeroes the totals.
            if (SaleItems != null && SaleItems.Count > 0)
            {
                // Each sum multiplies the int Quantity by a per-unit amount; for example, Quantity
                // 2 at Price 1.50 adds 3.00.
                ProductTotal = SaleItems.Sum(x => x.Quantity * x.Price);
                // The sale-level Fee and Discount count once, not per item, and null counts as 0.
                FeeTotal = SaleItems.Sum(x => x.Quantity * x.Fee) + (Fee ?? 0);
                DepositTotal = SaleItems.Sum(x => x.Quantity * x.Deposit);
                DiscountTotal = SaleItems.Sum(x => x.Quantity * x.Discount) + (Discount ?? 0);
                // topTax is the highest TaxRate1 among the items, starting from 0, so it is never
                // negative. TaxRate2 to TaxRate4 are not considered.
                decimal topTax = 0.0M;
                for (int i = 0; i < SaleItems.Count; i++)
                {
                    if (SaleItems[i].TaxRate1 > topTax)
                        topTax = SaleItems[i].TaxRate1;
                }
                // Null Fee and Discount are replaced with 0 on the sale itself, so neither is null
                // after this call.
                if (Discount == null)
                    Discount = 0.0M;
                if (Fee == null)
                    Fee = 0.0M;
                foreach (SaleItem saleItem in SaleItems)
                {
                    // An item tax is filled only when it is still 0 and its rate is positive, so a
                    // tax set by the caller is kept. The value is per unit: price plus fee minus
                    // discount, times the rate, rounded to cents with midpoints away from zero.
                    // For example, (1.50 + 0.10 − 0.20) × 0.0825 = 0.1155, which becomes 0.12.
                    if (saleItem.Tax1 == 0.0M && saleItem.TaxRate1 > 0.0M)
                        saleItem.Tax1 = Math.Round((saleItem.Price + saleItem.Fee - saleItem.Discount) * saleItem.TaxRate1,
                                                   2, MidpointRounding.AwayFromZero);
                    if (saleItem.Tax2 == 0.0M && saleItem.TaxRate2 > 0.0M)
                        saleItem.Tax2 = Math.Round((saleItem.Price + saleItem.Fee - saleItem.Discount) * saleItem.TaxRate2,
                                                   2, MidpointRounding.AwayFromZero);
                    if (saleItem.Tax3 == 0.0M && saleItem.TaxRate3 > 0.0M)
                        saleItem.Tax3 = Math.Round((saleItem.Price + saleItem.Fee - saleItem.Discount) * saleItem.TaxRate3,
                                                   2, MidpointRounding.AwayFromZero);
                    if (saleItem.Tax4 == 0.0M && saleItem.TaxRate4 > 0.0M)
                        saleItem.Tax4 = Math.Round((saleItem.Price + saleItem.Fee - saleItem.Discount) * saleItem.TaxRate4,
                                                   2, MidpointRounding.AwayFromZero);
                }
                // DiscountTax is computed only when null: the discount times topTax when the
                // discount is positive, otherwise 0.
                if (DiscountTax == null)
                    DiscountTax = (Discount ?? 0.0M) > 0.0M ? Math.Round((decimal)Discount * topTax, 2, MidpointRounding.AwayFromZero) : 0.0M;
                // FeeTax is computed only when null, and it also needs the Equipment navigation to
                // be loaded; otherwise it is 0. For example, Fee 0.50 at 0.0825 gives 0.04125,
                // which rounds to 0.04.
                if (FeeTax == null)
                    FeeTax = ((Fee ?? 0.0M) > 0.0M && Equipment != null) ? Math.Round((decimal)Fee * topTax, 2, MidpointRounding.AwayFromZero) : 0.0M;
                // TaxTotal is rebuilt from the rates, not read from Tax1–Tax4. For each rate, the
                // per-unit tax is rounded to cents and then multiplied by Quantity. The ??
                // operator binds looser than + and −, so each fallback wraps the whole expression
                // before it. FeeTax and DiscountTax are already non-null here, so the result is
                // the item sum plus FeeTax minus DiscountTax. For example, Quantity 2 at 0.12 per
                // unit with FeeTax 0.04 gives 0.28.
                TaxTotal = (SaleItems.Sum(x => Math.Round(Math.Round((x.Price + x.Fee - x.Discount) * x.TaxRate1, 2, MidpointRounding.AwayFromZero) * x.Quantity, 2, MidpointRounding.AwayFromZero) +
                                               Math.Round(Math.Round((x.Price + x.Fee - x.Discount) * x.TaxRate2, 2, MidpointRounding.AwayFromZero) * x.Quantity, 2, MidpointRounding.AwayFromZero) +
                                               Math.Round(Math.Round((x.Price + x.Fee - x.Discount) * x.TaxRate3, 2, MidpointRounding.AwayFromZero) * x.Quantity, 2, MidpointRounding.AwayFromZero) +
                                               Math.Round(Math.Round((x.Price + x.Fee - x.Discount) * x.TaxRate4, 2, MidpointRounding.AwayFromZero) * x.Quantity, 2, MidpointRounding.AwayFromZero)
                                         ) + FeeTax ?? 0.0M)
                            - DiscountTax ?? 0.0M;
            }
            else
            {
                // With no items, the sale-level Fee, Discount, FeeTax and DiscountTax stay
                // unchanged and are not added into any total.
                ProductTotal = 0.0M;
                FeeTotal = 0.0M;
                DepositTotal = 0.0M;
                DiscountTotal = 0.0M;
                TaxTotal = 0.0M;
            }
        }


        // Navigation Properties
        public virtual Equipment Equipment { get; set; }

        public virtual Location Location { get; set; }

        public virtual PaymentType PaymentType { get; set; }

        /// <summary>
        /// SetTotals treats a null list like an empty one, so an unloaded list zeroes the totals.
        /// </summary>
        public virtual List<SaleItem> SaleItems { get; set; }

        public virtual SaleStatusType SaleStatus { get; set; }
    }
}
