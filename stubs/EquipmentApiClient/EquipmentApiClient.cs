// Stand-in for the maker's FMS Equipment API client package (TALMEMEX.EquipmentAPI.Client), which is
// not published as a package. Only the members the DrasaRex client calls; each makes a real HTTP call to the given
// Equipment API URI with the API key and throws when the call fails.
using Middleware.DataModel.DTO.v3;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace TALMEMEX.EquipmentAPI.Client.v3_1
{
    public class EquipmentApiClient
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly string baseUri;
        private readonly Guid apiKey;

        public EquipmentApiClient(string uri, Guid apiKey)
        {
            baseUri = uri.TrimEnd('/');
            this.apiKey = apiKey;
        }

        public async Task<EquipmentSettingsDTO> GetSettingsAsync(string machineId, int revision) => await GetJsonAsync<EquipmentSettingsDTO>(machineId, $"settings?revision={revision}");

        public async Task<EquipmentSettingsDTO> SendSettingsAsync(string machineId, EquipmentSettingsDTO settings) => JsonConvert.DeserializeObject<EquipmentSettingsDTO>(await PostAsync(machineId, "settings", settings));

        public async Task<List<ProductDTO>> GetProductsAsync(string machineId) => await GetJsonAsync<List<ProductDTO>>(machineId, "products");

        public async Task<List<ProductImageDTO>> GetProductImagesAsync(string machineId) => await GetJsonAsync<List<ProductImageDTO>>(machineId, "productimages");

        public async Task<List<ProductCategoryDTO>> GetProductCategoriesAsync(string machineId) => await GetJsonAsync<List<ProductCategoryDTO>>(machineId, "productcategories");

        public async Task<List<AdvertisementDTO>> GetAdvertisementsAsync(string machineId) => await GetJsonAsync<List<AdvertisementDTO>>(machineId, "advertisements");

        public async Task<string> GetBadgesAsync(string machineId, DateTime changedSince) => await GetStringAsync(machineId, "badges?since=" + Uri.EscapeDataString(changedSince.ToString("o")));

        public async Task GetDataFileAsync(string machineId, Guid dataFileGuid, string destinationPath) => await SaveAsync(await SendAsync(HttpMethod.Get, machineId, "datafiles/" + dataFileGuid, null), destinationPath);

        public async Task GetProductImageAsync(string machineId, ProductImageDTO productImage, string destinationPath) => await SaveAsync(await SendAsync(HttpMethod.Get, machineId, $"productimages/{Uri.EscapeDataString(productImage.ProductCode)}/{Uri.EscapeDataString(productImage.FileName)}", null), destinationPath);

        public async Task<bool> GetStaticFileAsync(string uri, FileInfo destination)
        {
            using (HttpResponseMessage response = await http.GetAsync(uri))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return false;
                }
                await SaveAsync(response, destination.FullName);
                return true;
            }
        }

        public async Task SendEventAsync(string machineId, MessageDTO message) => await PostAsync(machineId, "events", message);

        public async Task SendHeartbeatAsync(string machineId) => await PostAsync(machineId, "heartbeat", null);

        public async Task SendMetadataAsync(string machineId, MetadataDTO metadata) => await PostAsync(machineId, "metadata", metadata);

        public async Task SendSalesAsync(string machineId, List<SaleDTO> sales) => await PostAsync(machineId, "sales", sales);

        public async Task SendPlanogramAsync(string machineId, PlanogramDTO planogram) => await PostAsync(machineId, "planogram", planogram);

        public async Task SendInventoryEmailAsync(string machineId, MessageDTO email) => await PostAsync(machineId, "inventoryemails", email);

        private async Task<T> GetJsonAsync<T>(string machineId, string path) => JsonConvert.DeserializeObject<T>(await GetStringAsync(machineId, path));

        private async Task<string> GetStringAsync(string machineId, string path)
        {
            using (HttpResponseMessage response = await SendAsync(HttpMethod.Get, machineId, path, null))
            {
                return await response.Content.ReadAsStringAsync();
            }
        }

        private async Task<string> PostAsync(string machineId, string path, object body)
        {
            using (HttpResponseMessage response = await SendAsync(HttpMethod.Post, machineId, path, body))
            {
                return await response.Content.ReadAsStringAsync();
            }
        }

        private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string machineId, string path, object body)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, $"{baseUri}/api/v3/equipment/{Uri.EscapeDataString(machineId ?? string.Empty)}/{path}");
            request.Headers.Add("ApiKey", apiKey.ToString());
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            HttpResponseMessage response = await http.SendAsync(request);
            if (!response.IsSuccessStatusCode)
            {
                string reason = await response.Content.ReadAsStringAsync();
                response.Dispose();
                throw new HttpRequestException($"Equipment API {method} {path} failed: {(int)response.StatusCode} {reason}");
            }
            return response;
        }

        private static async Task SaveAsync(HttpResponseMessage response, string destinationPath)
        {
            using (response)
            using (FileStream file = File.Create(destinationPath))
            {
                await response.Content.CopyToAsync(file);
            }
        }
    }
}
