/*
 * A weather description string with the time it was last updated.
 */
using System;

namespace Middleware.DataModel.DTO.v1
{
    public class WeatherConditionDTO
    {
        public string Weather { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}
