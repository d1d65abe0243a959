/*
 * A memberless class, distinct from the same-named v1 and v3 types.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class ReceiptSaleItemDTO
    {
    }
}
