/*
 * Pairs a category Id with its Name; the equipment API client reads lists of these from JSON.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class ProductCategoryDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
