/*
 * Unit tests for the Middleware.Common helpers: cellular identifier detection and conversion, MD5
 * hashing, sales tax, and the ifCompare and sumAsCurrency template helpers. Each test calls a
 * helper directly with fixed inputs and compares the exact output. That includes the error and
 * out-of-range strings the helpers return instead of throwing, so any change in wording or letter
 * case breaks these tests.
 */
using System;
using System.Text;
using Middleware.Common;
using Newtonsoft.Json.Linq;
using Xunit;
using Id = Middleware.Common.CellularTools.CellularIdType;

namespace Middleware.Tests
{
    public class CellularToolsTests
    {
        /// <summary>
        /// The samples differ in length and alphabet: 8 hex digits, 11 decimal digits, 14 hex
        /// digits and 18 decimal digits. The 15-digit sample is expected as IMEI_Hexadecimal.
        /// </summary>
        [Theory]
        [InlineData("8075B7ED", Id.ESN_Hexadecimal)]
        [InlineData("12807714797", Id.ESN_Decimal)]
        [InlineData("A10000009296F2", Id.MEID_Hexadecimal)]
        [InlineData("270113177609606898", Id.MEID_Decimal)]
        [InlineData("490154203237518", Id.IMEI_Hexadecimal)]
        [InlineData("XYZ", Id.Invalid)]
        public void DetectsType(string identifier, Id expected)
        {
            Assert.Equal(expected, CellularTools.GetCellularIdType(identifier));
        }

        [Fact]
        public void ConvertsBothWaysAndFlagsOutOfRange()
        {
            // An MEID in decimal is its first 8 and last 6 hex digits as decimal numbers, padded
            // to 10 and 8 digits: A1000000 is 2701131776 and 9296F2 is 09606898.
            Assert.Equal("270113177609606898", CellularTools.Convert(Id.MEID_Hexadecimal, "A10000009296F2"));
            Assert.Equal("A10000009296F2", CellularTools.Convert(Id.MEID_Decimal, "270113177609606898"));
            // ESN decimal splits the hex the same way into 2 and 6 digits: 80 is 128, padded to 3
            // digits, and 75B7ED is 07714797.
            Assert.Equal("12807714797", CellularTools.Convert(Id.ESN_Hexadecimal, "8075B7ED"));
            Assert.Equal("8075B7ED", CellularTools.Convert(Id.ESN_Decimal, "12807714797"));
            // Manufacturer 000 and serial 12345678 give 00 and BC614E, so the leading zeros
            // survive in both directions.
            Assert.Equal("00BC614E", CellularTools.Convert(Id.ESN_Decimal, "00012345678")); // manufacturer code 0
            // A 3-digit manufacturer part above 255 cannot fit in two hex digits, so 999 yields
            // the out-of-range text instead of a value.
            Assert.Equal("Serie Fuera de Rango", CellularTools.Convert(Id.ESN_Decimal, "99900000001"));
        }

        [Fact]
        public void DerivesAllIdentifiers()
        {
            var fromHex = CellularTools.GetIdentifiers("A10000009296F2");
            var fromDec = CellularTools.GetIdentifiers("270113177609606898");
            foreach (var ids in new[] { fromHex, fromDec })
            {
                Assert.Equal("270113177609606898", ids.MEID_Decimal);
                Assert.Equal("A10000009296F2", ids.MEID_Hexadecimal);
                // The pseudo-ESN derived from an MEID is expected in lowercase, unlike the
                // uppercase one returned for ESN input further down.
                Assert.Equal("8075b7ed", ids.PseudoESN_Hexadecimal);
                Assert.Equal("12807714797", ids.PseudoESN_Decimal);
                Assert.Equal(string.Empty, ids.IMEI_Hexadecimal);
            }

            var imei = CellularTools.GetIdentifiers("490154203237518");
            Assert.Equal("490154203237518", imei.IMEI_Hexadecimal);
            // The MEID is the IMEI without its last digit, and its decimal form is 49015420 as
            // 1224823840 followed by 323751 as 03290961.
            Assert.Equal("49015420323751", imei.MEID_Hexadecimal);
            Assert.Equal("122482384003290961", imei.MEID_Decimal);
            Assert.Equal("80f2bc1e", imei.PseudoESN_Hexadecimal);
            Assert.Equal("12815907870", imei.PseudoESN_Decimal);

            var esn = CellularTools.GetIdentifiers("12807714797");
            Assert.Equal("8075B7ED", esn.PseudoESN_Hexadecimal);
            Assert.Equal(string.Empty, esn.MEID_Hexadecimal);
            Assert.Equal("12807714797", CellularTools.GetIdentifiers("8075B7ED").PseudoESN_Decimal);

            // Unlike Convert, which returns text for bad input, GetIdentifiers throws on an
            // identifier it cannot classify.
            Assert.Throws<ArgumentException>(() => CellularTools.GetIdentifiers("not-an-id"));
        }
    }

    public class EncryptionToolsTests
    {
        [Fact]
        public void Md5OfStringIsLowerHexAndOfBytesUpperHex()
        {
            Assert.Equal("5d41402abc4b2a76b9719d911017c592", EncryptionTools.GetMd5Hash("hello"));
            Assert.Equal("5D41402ABC4B2A76B9719D911017C592", EncryptionTools.GetMd5Hash(Encoding.UTF8.GetBytes("hello")));
        }
    }

    public class TaxToolsTests
    {
        [Theory]
        [InlineData(10.00, 0.08, false, 0.80)]  // added on top
        [InlineData(10.80, 0.08, true, 0.80)]   // included in price
        [InlineData(0.05, 0.05, false, 0.01)]   // rounds to zero: 0.01 floor
        [InlineData(10.00, 1.00, false, 0.00)]  // rate out of range
        public void CalculatesSalesTax(double amount, double rate, bool included, double expected)
        {
            // The cases are written as doubles because attribute arguments cannot be decimal. With
            // tax included, the tax is the part inside the price: 10.80 − 10.80 / 1.08 = 0.80.
            Assert.Equal((decimal)expected, TaxTools.CalculateSalesTax((decimal)amount, (decimal)rate, included));
        }
    }

    public class TemplateToolsTests
    {
        /// <summary>
        /// Every template is merged with "$" as the last argument, and that is the symbol the
        /// currency results show.
        /// </summary>
        private static string Merge(string template, object data) => new TemplateTools().MergeDataIntoTemplate(template, data, "$");

        [Theory]
        [InlineData("{{#ifCompare qty \">\" 2}}yes{{else}}no{{/ifCompare}}", "yes")]
        [InlineData("{{#ifCompare qty \"<\" 2}}yes{{else}}no{{/ifCompare}}", "no")]
        [InlineData("{{#ifCompare qty \"==\" 3}}yes{{else}}no{{/ifCompare}}", "yes")]
        [InlineData("{{#ifCompare qty \"<>\" 3}}yes{{else}}no{{/ifCompare}}", "no")]
        [InlineData("{{#ifCompare name \"=\" \"Bob\"}}yes{{else}}no{{/ifCompare}}", "yes")]
        [InlineData("{{#ifCompare name \">\" \"Al\"}}yes{{else}}no{{/ifCompare}}", "yes")] // strings compare by length
        [InlineData("{{#ifCompare name \"!=\" \"Bob\"}}yes{{else}}no{{/ifCompare}}", "no")]
        [InlineData("{{#ifCompare qty \">\"}}yes{{/ifCompare}}", "ifCompare:Wrong number of arguments")]
        [InlineData("{{#ifCompare missing \">\" 2}}yes{{/ifCompare}}", "ifCompare:args[0] undefined")]
        public void IfCompare(string template, string expected)
        {
            // qty is 3 and name is Bob in every case, and Bob (length 3) > Al (length 2) holds.
            // Errors come back as the merged output, in the form helper:message.
            Assert.Equal(expected, Merge(template, new { qty = 3, name = "Bob" }));
        }

        [Fact]
        public void IfCompareJsonNumbersByValue()
        {
            // qty comes from a JObject, so it is a JSON value rather than an int, and 7 > 5 must
            // still compare as numbers.
            Assert.Equal("yes", Merge("{{#ifCompare qty \">\" 5}}yes{{else}}no{{/ifCompare}}", JObject.Parse("{\"qty\": 7}")));
        }

        [Theory]
        [InlineData("{{sumAsCurrency a b c}}", "$4.00")]
        [InlineData("{{sumAsCurrency a missing}}", "$1.25")]
        [InlineData("{{sumAsCurrency}}", "sumAsCurrency:At least one argument is required")]
        [InlineData("{{sumAsCurrency missing a}}", "sumAsCurrency:args[0] undefined")]
        public void SumAsCurrency(string template, string expected)
        {
            // c is the string "0.25" and is still added: 1.25 + 2.5 + 0.25 = 4.00. A missing
            // argument after the first is skipped, leaving 1.25, but a missing first argument is
            // an error.
            Assert.Equal(expected, Merge(template, new { a = 1.25, b = 2.5, c = "0.25" }));
        }
    }
}
