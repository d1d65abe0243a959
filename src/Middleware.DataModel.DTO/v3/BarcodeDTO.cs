/*
 * Carries a single barcode string, with no logic or validation.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class BarcodeDTO
    {
        public string Barcode { get; set; }
    }
}
