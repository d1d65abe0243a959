// Stand-in for FMS, the fleet server (a server that commands other machines; it is not rebuilt). A plain
// minimal API on a loopback port that answers the Equipment API calls of the kiosk's client
// (stubs/EquipmentApiClient) from what an operator put in its data folder, and stores what machines send
// there as files. Run:
//   dotnet run --project stubs/FmsStandIn -- --data <DIR> --apikey <GUID> --urls http://127.0.0.1:<port>
// Data folder (all optional; a missing list answers []):
//   products.json, productImages.json, productCategories.json, ads.json   lists of the v3 DTOs
//   productimages/{productCode}/{fileName}                                 product image files
//   datafiles/{guid}.{ext}                                                  ad and other data files by GUID
//   ConnectUI/{file}                                                        static files (GET /ConnectUI/{file}, no key)
//   badges.csv                                                              see Badges.cs
//   settings/{machineId}.json, settings/{machineId}.apikeychange            see Settings.cs
//   received/{machineId}/{kind}/{yyyyMMddHHmmssfff}-{n}.json                what machines sent (written here)
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Middleware.DataModel.DTO.v3;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FmsStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            string dataDir = builder.Configuration["data"];
            if (string.IsNullOrEmpty(dataDir) || !Guid.TryParse(builder.Configuration["apikey"], out Guid apiKey))
            {
                Console.Error.WriteLine("usage: FmsStandIn --data <DIR> --apikey <GUID> --urls http://127.0.0.1:<port>");
                return 2;
            }

            DataFolder data = new DataFolder(dataDir);
            Directory.CreateDirectory(data.Root);
            Settings settings = new Settings(data);
            WebApplication app = builder.Build();

            app.Use(async (context, next) =>
            {
                if (context.Request.Path.StartsWithSegments("/api") &&
                    !(Guid.TryParse(context.Request.Headers["ApiKey"].ToString(), out Guid sent) && sent == apiKey))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    await context.Response.WriteAsync("wrong or missing ApiKey");
                    return;
                }
                await next();
            });

            RouteGroupBuilder api = app.MapGroup("/api/v3/equipment/{machineId}");

            api.MapGet("/products", () => JsonList<ProductDTO>(data, "products.json"));
            api.MapGet("/productimages", () => JsonList<ProductImageDTO>(data, "productImages.json"));
            api.MapGet("/productcategories", () => JsonList<ProductCategoryDTO>(data, "productCategories.json"));
            api.MapGet("/advertisements", () => JsonList<AdvertisementDTO>(data, "ads.json"));

            api.MapGet("/productimages/{productCode}/{fileName}", (string productCode, string fileName) =>
                FileResult(data.PathOf("productimages", productCode, fileName)));

            api.MapGet("/datafiles/{guid}", (Guid guid) =>
            {
                string folder = data.PathOf("datafiles");
                string path = Directory.Exists(folder)
                    ? Directory.GetFiles(folder).FirstOrDefault(f => Guid.TryParse(Path.GetFileNameWithoutExtension(f), out Guid g) && g == guid)
                    : null;
                return FileResult(path);
            });

            app.MapGet("/ConnectUI/{file}", (string file) => FileResult(data.PathOf("ConnectUI", file)));

            api.MapGet("/badges", (string since) =>
                Badges.TryParseDate(since, out DateTime sinceDate)
                    ? Results.Text(Badges.ChangedSince(data.PathOf("badges.csv"), sinceDate), "text/csv")
                    : Results.BadRequest("since must be a date"));

            api.MapGet("/settings", (string machineId, int revision) => JsonResult(settings.Get(machineId, revision)));

            api.MapPost("/settings", async (string machineId, HttpRequest request) =>
            {
                string body = await ReadBody(request);
                data.StoreReceived(machineId, "settings", body);
                return JsonResult(settings.Receive(machineId, JsonConvert.DeserializeObject<EquipmentSettingsDTO>(body, DataFolder.Json)));
            });

            api.MapPost("/heartbeat", (string machineId) =>
                Stored(data.StoreReceived(machineId, "heartbeat", DataFolder.ToJson(new { MachineId = machineId, Time = DateTime.UtcNow }))));

            foreach (string kind in new[] { "events", "metadata", "sales", "planogram", "inventoryemails" })
            {
                api.MapPost("/" + kind, async (string machineId, HttpRequest request) => Stored(data.StoreReceived(machineId, kind, await ReadBody(request))));
            }

            app.Lifetime.ApplicationStarted.Register(() =>
            {
                string urls = string.Join(" ", app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses);
                Console.WriteLine($"FMS stand-in listening on {urls} with data folder {data.Root}");
            });

            app.Run();
            return 0;
        }

        private static IResult JsonList<T>(DataFolder data, string fileName) => JsonResult(data.ReadJson<List<T>>(fileName));

        private static IResult JsonResult(object value) => Results.Text(DataFolder.ToJson(value), "application/json");

        private static IResult Stored(string relativePath) => JsonResult(new { Stored = relativePath });

        private static IResult FileResult(string path)
        {
            if (path == null || !File.Exists(path))
            {
                return Results.NotFound();
            }
            if (!new FileExtensionContentTypeProvider().TryGetContentType(path, out string contentType))
            {
                contentType = "application/octet-stream";
            }
            return Results.File(path, contentType);
        }

        private static async Task<string> ReadBody(HttpRequest request)
        {
            using (StreamReader reader = new StreamReader(request.Body))
            {
                return await reader.ReadToEndAsync();
            }
        }
    }
}
