/*
 * Wraps a single barcode string as an object with one property.
 */
namespace Middleware.DataModel
{
    public class BarcodeDTO
    {
        public string Barcode { get; set; }
    }
}
