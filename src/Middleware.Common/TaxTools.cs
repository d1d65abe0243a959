/*
 * Computes sales tax rounded to cents, either extracted from a tax-inclusive price or added on top
 * of a net price.
 */
using System;

namespace Middleware.Common
{
    public class TaxTools
    {
        public static decimal CalculateSalesTax(decimal purchaseAmount, decimal salesTaxRate, Boolean includedInPrice)
        {
            decimal salesTaxDue = default(decimal);

            // Returns 0 unless the amount is positive and the rate lies strictly between 0 and 1.
            // Inclusive example: 107.00 at 0.07 gives 107 - 107/1.07 = 7.00.
            if ((purchaseAmount > decimal.Zero) && (salesTaxRate > decimal.Zero) && (salesTaxRate < 1))
            {
                if (includedInPrice)
                    salesTaxDue = Math.Round((purchaseAmount - (purchaseAmount / (decimal.One + salesTaxRate))), 2, MidpointRounding.AwayFromZero);
                else
                    salesTaxDue = Math.Round((purchaseAmount * salesTaxRate), 2, MidpointRounding.AwayFromZero);

                // A positive tax that rounds to zero becomes 0.01. For example, 0.05 at 0.07 gives
                // 0.0035, which rounds to 0.00 and is returned as 0.01.
                if (salesTaxDue == 0)
                    salesTaxDue = 0.01M;
            }

            return salesTaxDue;
        }
    }
}
