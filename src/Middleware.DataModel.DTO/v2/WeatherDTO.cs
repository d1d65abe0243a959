/*
 * Weather as an icon string and an integer temperature.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class WeatherDTO
    {
        public string Icon { get; set; }
        public int Temperature { get; set; }
    }
}
