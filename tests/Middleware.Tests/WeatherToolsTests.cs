/*
 * Runs WeatherTools against a local HTTP server that answers /data/2.5/weather by echoing the zip,
 * id and units query values with a fixed temperature of 68.5, or with a 401 body when appid is not
 * Key. xUnit creates one WeatherStandIn per test class through IClassFixture and disposes it after
 * the class's tests, which closes the listener and ends its serving loop. The tests give
 * WeatherTools the server's URL and key only through in-memory configuration, then check what it
 * sent back.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Middleware.Common;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Middleware.Tests
{
    /// <summary>
    /// Stand-in for the OpenWeatherMap API on a loopback port: /weather answers with what it was asked
    /// (zip or id, units), 401 for a wrong appid as the real API does.
    /// </summary>
    public sealed class WeatherStandIn : IDisposable
    {
        public const string Key = "test-key";
        private readonly HttpListener listener = new HttpListener();
        public string ApiUrl { get; }

        public WeatherStandIn()
        {
            // Binding to port 0 lets the OS pick a free loopback port; the probe is stopped so
            // HttpListener can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            ApiUrl = $"http://127.0.0.1:{port}/data/2.5";
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // Dispose closes the listener, which makes GetContextAsync throw and ends the
                // loop; requests are handled one at a time.
                try { ctx = await listener.GetContextAsync(); } catch { return; }
                var q = ctx.Request.QueryString;
                // A correct key on any other path still gets 401.
                bool ok = ctx.Request.Url.AbsolutePath == "/data/2.5/weather" && q["appid"] == Key;
                var body = ok
                    ? new JObject { ["zip"] = q["zip"], ["id"] = q["id"], ["units"] = q["units"], ["main"] = new JObject { ["temp"] = 68.5 } }
                    : new JObject { ["cod"] = 401, ["message"] = "Invalid API key" };
                byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
                ctx.Response.StatusCode = ok ? 200 : 401;
                ctx.Response.ContentType = "application/json";
                await ctx.Response.OutputStream.WriteAsync(bytes);
                ctx.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }

    public class WeatherToolsTests : IClassFixture<WeatherStandIn>
    {
        private readonly WeatherStandIn api;
        public WeatherToolsTests(WeatherStandIn api) { this.api = api; }

        /// <summary>
        /// Both settings sit under the Middleware.Common section; a null or empty value is passed
        /// through unchanged so the constructor's own checks can be tested.
        /// </summary>
        private WeatherTools Tools(string url, string key) => new WeatherTools(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string>
            {
                ["Middleware.Common:OpenWeatherMap.ApiUrl"] = url,
                ["Middleware.Common:OpenWeatherMap.ApiKey"] = key,
            }).Build());

        [Theory]
        [InlineData("12345", "US", "12345,US")]
        [InlineData(" 12345-6789 ", "US", "12345,US")] // ZIP+4: first five digits
        [InlineData("K1A 0B1", "CA", "K1A,CA")]         // Canadian: forward sortation area
        [InlineData("K1A0B1", "CA", "K1A,CA")]
        [InlineData("K1", "CA", "K1,CA")]              // shorter than a forward sortation area
        public void ByPostalCode_SendsCleanedCode(string postalCode, string country, string expectedZip)
        {
            var json = JObject.Parse(Tools(api.ApiUrl, WeatherStandIn.Key).GetWeatherJson(postalCode, country));
            Assert.Equal(expectedZip, (string)json["zip"]);
            Assert.Equal("imperial", (string)json["units"]);
            Assert.Equal(68.5, (double)json["main"]["temp"]);
        }

        [Fact]
        public void ByCityId()
        {
            var json = JObject.Parse(Tools(api.ApiUrl, WeatherStandIn.Key).GetWeatherJson(6167865));
            Assert.Equal("6167865", (string)json["id"]);
        }

        [Fact]
        public void RejectedRequest_GivesEmptyString()
        {
            // The server answers 401 here, and WeatherTools is expected to return an empty string
            // rather than the error body or an exception.
            Assert.Equal(string.Empty, Tools(api.ApiUrl, "wrong-key").GetWeatherJson(6167865));
        }

        [Fact]
        public void MissingConfigKey_Throws()
        {
            // Both failures must come from the constructor itself, with the message naming the
            // missing key.
            var ex = Assert.Throws<Exception>(() => Tools(api.ApiUrl, null));
            Assert.Contains("OpenWeatherMap.ApiKey", ex.Message);
            ex = Assert.Throws<Exception>(() => Tools("", WeatherStandIn.Key));
            Assert.Contains("OpenWeatherMap.ApiUrl", ex.Message);
        }
    }
}
