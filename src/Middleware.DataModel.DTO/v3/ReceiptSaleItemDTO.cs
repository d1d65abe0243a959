/*
 * A memberless class, distinct from the v1 and v2 types of that name.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class ReceiptSaleItemDTO
    {
    }
}
