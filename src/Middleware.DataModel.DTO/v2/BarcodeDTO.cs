/*
 * Carries a single barcode string, with no logic or validation.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class BarcodeDTO
    {
        public string Barcode { get; set; }
    }
}
