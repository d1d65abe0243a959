/*
 * Holds a weather icon string and a whole-number temperature.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class WeatherDTO
    {
        public string Icon { get; set; }
        public int Temperature { get; set; }
    }
}
