/*
 * A memberless class with no same-named counterpart in v2 or v3.
 */
namespace Middleware.DataModel.DTO.v1
{
    public class SaleItemDTO
    {
    }
}
