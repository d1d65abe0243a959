/*
 * Adds a ToJson extension that turns a list of ProductDTO into a JSON array string, written by
 * hand with Newtonsoft's JsonTextWriter. Each product becomes one object with thirteen fixed
 * properties in a fixed order, plus a Barcodes array only when the product has at least one
 * barcode. Property names are written as literals, so attributes on ProductDTO have no effect on
 * them, and the key for HotButton is spelled Hotbutton.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;

namespace Middleware.DataModel
{
    public static class ProductDTOHelper
    {
        /// <summary>
        /// An empty list gives "[]", while a null list throws once the loop starts.
        /// </summary>
        public static string ToJson(this List<ProductDTO> products)
        {
            var sw = new StringWriter();
            // Disposing the writer flushes it into sw, and StringWriter.ToString still works after
            // the writer has closed it.
            using (JsonWriter writer = new JsonTextWriter(sw))
            {
                writer.WriteStartArray();
                foreach (var item in products)
                {
                    writer.WriteStartObject();

                    writer.WritePropertyName("Id");
                    writer.WriteValue(item.Id);

                    writer.WritePropertyName("Name");
                    writer.WriteValue(item.Name);

                    writer.WritePropertyName("Code");
                    writer.WriteValue(item.Code);

                    writer.WritePropertyName("Price");
                    writer.WriteValue(item.Price);

                    writer.WritePropertyName("Tax");
                    writer.WriteValue(item.Tax);

                    writer.WritePropertyName("TaxRate");
                    writer.WriteValue(item.TaxRate);

                    writer.WritePropertyName("Deposit");
                    writer.WriteValue(item.Deposit);

                    writer.WritePropertyName("Fee");
                    writer.WriteValue(item.Fee);

                    writer.WritePropertyName("Discount");
                    writer.WriteValue(item.Discount);

                    writer.WritePropertyName("Area");
                    writer.WriteValue(item.Area);

                    writer.WritePropertyName("CategoryCode");
                    writer.WriteValue(item.CategoryCode);

                    writer.WritePropertyName("Category");
                    writer.WriteValue(item.Category);

                    writer.WritePropertyName("Hotbutton");
                    writer.WriteValue(item.HotButton);

                    // A product with null or empty Barcodes gets no Barcodes key at all, not an
                    // empty array; each barcode string becomes an object such as
                    // {"Barcode":"123"}.
                    if (item.Barcodes != null && item.Barcodes.Any())
                    {
                        writer.WritePropertyName("Barcodes");
                        writer.WriteStartArray();
                        foreach (var bc in item.Barcodes)
                        {
                            writer.WriteStartObject();

                            writer.WritePropertyName("Barcode");
                            writer.WriteValue(bc);

                            writer.WriteEndObject();
                        }
                        writer.WriteEndArray();                        
                    }

                    writer.WriteEndObject();
                }
                writer.WriteEndArray();
            }

            return sw.ToString();
        }
    }
}
