/*
 * Wraps a single barcode string for transfer.
 */
namespace Middleware.DataModel.DTO.v1
{
    public class BarcodeDTO
    {
        public string Barcode { get; set; }
    }
}
