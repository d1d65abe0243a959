/*
 * Prints sample results from Middleware.Common's tax, hashing, cellular-identifier and template
 * helpers to the console; each call stands alone, with no shared state.
 */
using System;
using Middleware.Common;

namespace LibraryExample
{
    /// <summary>A few of Middleware.Common's tools, called as an application would.</summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            decimal price = 10.80m, rate = 0.08m;
            // The same price and rate are passed twice, differing only in the final flag, so the
            // two printed amounts can be compared.
            Console.WriteLine($"Tax on {price} at rate {rate}: added {TaxTools.CalculateSalesTax(price, rate, false)}, included {TaxTools.CalculateSalesTax(price, rate, true)}");

            // Hashes the first command-line argument if one is given, otherwise the fixed word.
            string text = args.Length > 0 ? args[0] : "hello";
            Console.WriteLine($"MD5 of \"{text}\": {EncryptionTools.GetMd5Hash(text)}");

            string meid = "A10000009296F2";
            var ids = CellularTools.GetIdentifiers(meid);
            Console.WriteLine($"{meid} is {CellularTools.GetCellularIdType(meid)}: MEID decimal {ids.MEID_Decimal}, pESN {ids.PseudoESN_Hexadecimal} ({ids.PseudoESN_Decimal})");

            string receipt = new TemplateTools().MergeDataIntoTemplate(
                "Total {{sumAsCurrency subtotal tax}}{{#ifCompare qty \">\" 1}} for {{qty}} items{{/ifCompare}}",
                new { subtotal = 10.00, tax = 0.80, qty = 2 }, "$");
            Console.WriteLine(receipt);
        }
    }
}
