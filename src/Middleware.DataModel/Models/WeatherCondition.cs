/*
 * Records a weather string for a CountryId and postal code, with an optional CityId, an Active
 * flag and timestamps. The virtual Country property holds the related country object.
 */
using System;

#nullable disable

namespace Middleware.DataModel
{
    public partial class WeatherCondition
    {
        public int Id { get; set; }
        public bool Active { get; set; }
        public int CountryId { get; set; }
        public string PostalCode { get; set; }
        public int? CityId { get; set; }
        public string Weather { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }

        public virtual Country Country { get; set; }
    }
}
