/*
 * Fetches current weather as raw JSON from the OpenWeatherMap API, either by postal code and
 * country or by city id. The constructor requires both the API base URL and the key from the
 * Middleware.Common configuration section. Each lookup builds a request URL with imperial units
 * and the key, then sends it synchronously through CommonResources.httpClient and returns the
 * response body.
 */
using System;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Configuration;
using M = Middleware.DataModel; // Abbreviation
using MDTO = Middleware.DataModel.DTO;

namespace Middleware.Common
{
    public class WeatherTools
    {
        private string openWeatherMapApiUrl = String.Empty;
        private string openWeatherMapApiKey = String.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration"></param>
        public WeatherTools(IConfiguration configuration)
        {
            var section = configuration.GetSection("Middleware.Common");

            if (section != null)
            {
                openWeatherMapApiUrl = section["OpenWeatherMap.ApiUrl"];
                openWeatherMapApiKey = section["OpenWeatherMap.ApiKey"];

                if (String.IsNullOrEmpty(openWeatherMapApiUrl))
                    throw new Exception("OpenWeatherMap.ApiUrl key not present or empty in Middleware.Common section of configuration file.");
                if (String.IsNullOrEmpty(openWeatherMapApiKey))
                    throw new Exception("OpenWeatherMap.ApiKey key not present or empty in Middleware.Common section of configuration file.");
            }
            else
                throw new Exception("Unable to read configuration: Middleware.Common section not present in configuration file.");

        }

        /// <summary>
        /// Uses PostalCode to get Weather data from OpenWeatherMap
        /// 
        /// If US PostalCode like 12345-1234, then use only 12345
        /// If Canada PostalCode like A1B2C3, only pass A1B
        /// </summary>
        /// <param name="postalCode"></param>
        /// <param name="countryCode"></param>
        /// <returns></returns>
        public string GetWeatherJson(string postalCode, string countryCode)
        {
            string postalCodeCleaned = string.Empty;
            string resultString = string.Empty;
            string requestUrl = string.Empty;

            // A null postalCode throws here. Surrounding whitespace is removed first.
            postalCodeCleaned = postalCode.Trim();
            // Only the text before the first inner space is kept, so "A1B 2C3" becomes "A1B".
            if (postalCodeCleaned.Contains(" "))
                postalCodeCleaned = postalCodeCleaned.Split(' ')[0];
            // If the first character is not a digit, the code is cut to three characters ("A1B2C3"
            // becomes "A1B"). Otherwise a hyphenated code keeps its first part ("12345-6789"
            // becomes "12345"). An empty code stays empty.
            if (!int.TryParse(postalCodeCleaned.Substring(0, Math.Min(1, postalCodeCleaned.Length)), out _))
                postalCodeCleaned = postalCodeCleaned.Substring(0, Math.Min(3, postalCodeCleaned.Length));
            else if (postalCodeCleaned.Contains("-"))
                postalCodeCleaned = postalCodeCleaned.Split('-')[0];

            // The cleaned code and the country code are joined with a comma into the zip query,
            // and units=imperial asks for Fahrenheit temperatures.
            requestUrl = (openWeatherMapApiUrl != null ? openWeatherMapApiUrl : "https://api.openweathermap.org/data/2.5") + "/weather?zip=" + postalCodeCleaned + "," + countryCode + "&units=imperial&appid=" + (openWeatherMapApiKey != null ? openWeatherMapApiKey : "");

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (var requestTask = CommonResources.httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseContentRead))
                {
                    // Blocks the calling thread until the response has been read in full. Network
                    // failures surface from Wait as an AggregateException.
                    requestTask.Wait();

                    // A non-success status is not raised as an error; the method then returns an
                    // empty string, so an empty result means no data was obtained.
                    if (requestTask.Result.IsSuccessStatusCode)
                    {
                        using (var contentTask = requestTask.Result.Content.ReadAsStringAsync())
                        {
                            contentTask.Wait();
                            resultString = contentTask.Result;
                        }

                    }
                }
            }

            return resultString;

        }

        /// <summary>
        /// Uses CityID to get Weather data from OpenWeatherMap
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public string GetWeatherJson(int cityId)
        {
            string resultString = string.Empty;
            string requestUrl = string.Empty;

            // Same request as the postal-code overload but queried by city id, with identical
            // blocking, error and empty-string behaviour.
            requestUrl = (openWeatherMapApiUrl != null ? openWeatherMapApiUrl : "https://api.openweathermap.org/data/2.5") + "/weather?id=" + cityId.ToString() + "&units=imperial&appid=" + (openWeatherMapApiKey != null ? openWeatherMapApiKey : "");

            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (var requestTask = CommonResources.httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseContentRead))
                {
                    requestTask.Wait();

                    if (requestTask.Result.IsSuccessStatusCode)
                    {
                        using (var contentTask = requestTask.Result.Content.ReadAsStringAsync())
                        {
                            contentTask.Wait();
                            resultString = contentTask.Result;
                        }

                    }
                }
            }

            return resultString;
        }



    }

}
