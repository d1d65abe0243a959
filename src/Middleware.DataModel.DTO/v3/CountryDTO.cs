/*
 * Pairs a country name with its code; both stay null until set.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class CountryDTO
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
