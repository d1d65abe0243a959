/*
 * Turns a free-form address string into a structured address using the Google geocoding service
 * through the Geocoding library. The constructor reads the API key from the Middleware.Common
 * configuration section and refuses to build without it. ParseAddressAsync then geocodes the text
 * and maps the components of one chosen result onto an AddressDTO. An exact (non-partial) match is
 * taken as-is, while a partial match is accepted only when every required field is filled.
 */
using System;
using System.Linq;
using Geocoding;
using Geocoding.Google;
using Microsoft.Extensions.Configuration;
using M = Middleware.DataModel; // Abbreviation
using MDTO = Middleware.DataModel.DTO;

using System.Threading.Tasks;

namespace Middleware.Common
{
    public class GeographyTools
    {
        /// <summary>
        /// Set once in the constructor and passed to a new GoogleGeocoder on each ParseAddressAsync
        /// call.
        /// </summary>
        private string googleMapsApiKey = String.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration"></param>
        public GeographyTools(IConfiguration configuration)
        {
            var section = configuration.GetSection("Middleware.Common");

            if (section != null)
            {
                googleMapsApiKey = section["GoogleMaps.ApiKey"];

                // A missing key and an empty key are rejected alike, so a constructed instance
                // holds a non-empty key.
                if (String.IsNullOrEmpty(googleMapsApiKey))
                    throw new Exception("GoogleMaps.ApiKey key not present or empty in Middleware.Common section of configuration file.");

            }
            else
                throw new Exception("Unable to read configuration: Middleware.Common section not present in configuration file.");

        }

        /// <summary>
        /// Returns the address based on the string passed.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public async Task<MDTO.v2.AddressDTO> ParseAddressAsync(String address)
        {
            MDTO.v2.AddressDTO? output = null;
            var geocoder = new GoogleGeocoder(this.googleMapsApiKey);
            var addresses = await geocoder.GeocodeAsync(address);

            string streetNumber = string.Empty; 
            string route = string.Empty;

            //Not Partial matches
            GoogleAddress? nonPartialMatch = addresses.Where(x=>x.IsPartialMatch==false).FirstOrDefault();

            // Only the first exact match is used, and any later exact matches and all partial
            // matches are ignored. No required-field check is applied on this path.
            if(nonPartialMatch != null)
            {
                output = new MDTO.v2.AddressDTO();
                // Without coordinates, Latitude and Longitude are left unset.
                if (nonPartialMatch.Coordinates != null)
                {
                    output.Latitude = (decimal)nonPartialMatch.Coordinates.Latitude;
                    output.Longitude = (decimal)nonPartialMatch.Coordinates.Longitude;
                }
                if (nonPartialMatch.Components != null)
                {
                    foreach (var item in nonPartialMatch.Components)
                    {
                        // Only each component's first type decides its mapping. A component whose
                        // first type is unlisted is dropped, even if a later entry in Types would
                        // match.
                        switch(item.Types.First()) 
                        {
                            case GoogleAddressType.StreetNumber:
                                streetNumber = item.LongName;
                                break;

                            case GoogleAddressType.Route:
                                route = item.LongName;
                                break;

                            case GoogleAddressType.Locality:
                                output.City = item.LongName;
                                break;

                            case GoogleAddressType.PostalCode:
                                // Postal code and state take the short name, while city, country,
                                // street number and route take the long name.
                                output.PostalCode = item.ShortName;
                                break;

                            case GoogleAddressType.AdministrativeAreaLevel1:
                                output.StateProvince = item.ShortName;
                                break;

                            case GoogleAddressType.Country:
                                output.Country = item.LongName;
                                break;

                            default:
                                //No Case
                                break;
                        }
                    }
                }
                // Number and route are joined with one space even when either is empty. A result
                // with only a route gives an Address1 such as " Main St".
                output.Address1 = streetNumber + " " + route;
            }
            else
            {
                //Partial matches
                foreach (var candidate in addresses)
                {
                    // Each candidate starts from a new DTO and cleared street parts, so nothing
                    // carries over from a rejected candidate.
                    output = new MDTO.v2.AddressDTO();
                    streetNumber = route = string.Empty;
                    if (candidate.Coordinates != null)
                    {
                        output.Latitude = (decimal)candidate.Coordinates.Latitude;
                        output.Longitude = (decimal)candidate.Coordinates.Longitude;
                    }
                    if(candidate.Components != null)
                    {
                        foreach (var item in candidate.Components)
                        {
                            switch (item.Types.First())
                            {
                                case GoogleAddressType.StreetNumber:
                                    streetNumber = item.LongName;
                                    break;

                                case GoogleAddressType.Route:
                                    route = item.LongName;
                                    break;

                                case GoogleAddressType.Locality:
                                    output.City = item.LongName;
                                    break;

                                case GoogleAddressType.PostalCode:
                                    output.PostalCode = item.ShortName;
                                    break;

                                case GoogleAddressType.AdministrativeAreaLevel1:
                                    output.StateProvince = item.ShortName;
                                    break;

                                case GoogleAddressType.Country:
                                    output.Country = item.LongName;
                                    break;

                                default:
                                    //No Case
                                    break;
                            }
                        }
                    }
                    // Here Address1 is set only when both parts exist, so a candidate lacking
                    // either fails the required-field check below.
                    if (!(String.IsNullOrEmpty(streetNumber)) && !(String.IsNullOrEmpty(route)))
                        output.Address1 = streetNumber + " " + route;
                    //Verify that all required fields are found.
                    if (!(String.IsNullOrEmpty(output.Address1)) && !(String.IsNullOrEmpty(output.City)) && !(String.IsNullOrEmpty(output.StateProvince)) && !(String.IsNullOrEmpty(output.PostalCode)) && output.Longitude != 0 && output.Latitude != 0)
                        break;
                    // Reached only by a rejected candidate. The first candidate with street
                    // address, city, state, postal code and both coordinates nonzero breaks out
                    // above. A coordinate of exactly 0 counts as missing, and when no candidate
                    // qualifies the method returns null.
                    output = null;
                }
            }

            // Null is also returned when the geocoder yields no results at all, because neither
            // branch then creates a DTO.
            return output;

        }

    }

}
