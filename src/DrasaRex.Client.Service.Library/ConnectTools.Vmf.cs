/*
 * Wraps the VMF data service client and the FMS equipment client so the service can manage the
 * machine. It queries and commands VMF, sends events to FMS, pushes FMS products, categories and
 * images into VMF, and cleans, wipes, exports or imports local data. The constructor reads
 * endpoints and paths from settingsMgr once, and those readonly fields and the single vmfClient
 * are shared across the class. VmfGetMachineId gives an empty string when VMF is unreachable;
 * ImportZipFile refuses to run then, and SendEventToFMS retries the lookup. Product media lives
 * under productMediaDirectory in code/filename folders that VMF knows by the same relative name,
 * which links SyncProducts and RemoveUnusedProductMedia.
 */
using ClosedXML.Excel;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Middleware.Common;
using Middleware.DataModel.DTO.v3;
using NLog.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using TALMEMEX.EquipmentAPI.Client.v3_1;
using VmfDataServiceV287Reference;
using VmfProduct = VmfDataServiceV287Reference.Product;

namespace DrasaRex.Client.Service.Library
{
    public partial class ConnectTools
    {
        /// <summary>
        /// RemoveOldVmfLogs deletes log files whose age is strictly more than this many days.
        /// </summary>
        private const int vmfLogDaysToKeep = 30;
        /// <summary>
        /// DoVmfApiCheck expects this prefix at the start of the VMF API version: 2.8.7 passes,
        /// while 2.9 only logs a warning.
        /// </summary>
        private const string supportedVmfApiVersion = "2.8";

        private readonly ILogger<ConnectTools> logger;
        private readonly SettingsManager settingsMgr;
        private readonly EquipmentApiClient equipmentApiClient;
        /// <summary>
        /// One client instance serves every VMF call in this class and is closed in Dispose.
        /// </summary>
        private readonly VmfDataServiceClient vmfClient = new VmfDataServiceClient();
        private readonly DbContextOptions<DrasaRexClientDbContext> serviceDbOptions = new DbContextOptions<DrasaRexClientDbContext>(); // the context configures its own SQLite file
        private readonly string productMediaDirectory;
        /// <summary>
        /// Empty when the location has no directory part. The export and import scratch folders are
        /// built from this path.
        /// </summary>
        private readonly string assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "";
        private readonly bool suppressFMSComms;

        /// <summary>
        /// Settings are read once here, so a changed media directory, API URI or key takes effect
        /// only in a new instance. Guid.Parse throws FormatException when the stored API key is not
        /// a GUID, which makes construction fail.
        /// </summary>
        public ConnectTools(ILogger<ConnectTools> logger, CancellationTokenSource cts, bool suppressMiddlewareComms = false)
        {
            this.logger = logger;
            suppressFMSComms = suppressMiddlewareComms;
            settingsMgr = new SettingsManager(new NLogLoggerFactory().CreateLogger<SettingsManager>());
            productMediaDirectory = settingsMgr.Get(SettingNames.General_ProductMediaDirectory);
            equipmentApiClient = new EquipmentApiClient(settingsMgr.Get(SettingNames.Equipment_Api_URI), Guid.Parse(settingsMgr.Get(SettingNames.Equipment_Api_Key)));
        }

        #region Public methods

        /// <summary>
        /// Close shuts the VMF client down normally; if it throws, Abort tears it down instead so
        /// Dispose itself does not throw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                vmfClient.Close();
            }
            catch (Exception)
            {
                vmfClient.Abort();
            }
        }

        /// <summary>
        /// Only logs. A non-success result, a null version or one without the 2.8 prefix gives a
        /// warning, and an unreachable service gives an error. Nothing is thrown or returned.
        /// </summary>
        public void DoVmfApiCheck()
        {
            try
            {
                GetApiVersionResponse r = vmfClient.GetApiVersionAsync(new GetApiVersionRequest()).Result;
                if (r.Result != GetApiVersionResponseResult.Success || r.ApiVersion == null || !r.ApiVersion.StartsWith(supportedVmfApiVersion))
                {
                    logger.LogWarning($"VMF API version {r.ApiVersion} ({r.Result}) is not the supported version {supportedVmfApiVersion}.x.");
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "VMF API check failed. Is the VMF service running?");
            }
        }

        /// <summary>
        /// Returns the VMF machine ID, or logs and returns an empty string when the call fails.
        /// Callers that need a real ID check for empty.
        /// </summary>
        public string VmfGetMachineId()
        {
            try
            {
                return vmfClient.GetMachineIdAsync(new GetMachineIdRequest()).Result.MachineId;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to get the machine ID from VMF.");
                return string.Empty;
            }
        }

        /// <summary>
        /// This method and VmfUpdateProductCategory have no error handling: a failed call throws,
        /// wrapped in an AggregateException by .Result.
        /// </summary>
        public AddProductCategoryResponse VmfAddProductCategory(ProductCategoryBase productCategory)
        {
            return vmfClient.AddProductCategoryAsync(new AddProductCategoryRequest() { ProductCategory = productCategory }).Result;
        }

        public UpdateProductCategoryResponse VmfUpdateProductCategory(ProductCategoryBase productCategory)
        {
            return vmfClient.UpdateProductCategoryAsync(new UpdateProductCategoryRequest() { ProductCategory = productCategory }).Result;
        }

        /// <summary>
        /// Logs the result VMF reports for the restart request. Failing to reach VMF is logged, not
        /// thrown; the same holds for HardReboot below.
        /// </summary>
        public void VmfInitiateUiRestart()
        {
            try
            {
                logger.LogInformation("Requesting a VMF UI restart: " + vmfClient.InitiateUiRestartAsync(new InitiateUiRestartRequest()).Result.Result);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to request a VMF UI restart.");
            }
        }

        public void HardReboot()
        {
            try
            {
                logger.LogInformation("Requesting a machine reboot from VMF: " + vmfClient.InitiateMachineRebootAsync(new InitiateMachineRebootRequest()).Result.Result);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to request a machine reboot from VMF.");
            }
        }

        /// <summary>
        /// Sends an equipment alert message stamped with the current UTC time. A null or empty
        /// machineId is looked up again from VMF, so callers such as RaiseAlert can pass one they
        /// already hold. Failures are logged and not rethrown.
        /// </summary>
        public void SendEventToFMS(string subject, string body = null, string machineId = null)
        {
            if (string.IsNullOrEmpty(machineId))
            {
                machineId = VmfGetMachineId();
            }

            try
            {
                logger.LogInformation($"Sending event \"{subject}\" to FMS.");
                equipmentApiClient.SendEventAsync(machineId, new MessageDTO() { MessageTime = DateTime.UtcNow, MessageType = (int)Middleware.DataModel.DTO.MessageTypes.EQUIPMENTALERT, Subject = subject, Body = body }).Wait();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Failed to send event \"{subject}\" to FMS.");
            }
        }

        /// <summary>
        /// This and the next two methods fetch FMS lists with no error handling; exceptions reach
        /// the caller wrapped by .Result.
        /// </summary>
        public List<ProductCategoryDTO> GetProductCategoriesFromFMS(string machineId)
        {
            return equipmentApiClient.GetProductCategoriesAsync(machineId).Result;
        }

        public List<ProductDTO> GetProductsFromFMS(string machineId)
        {
            return equipmentApiClient.GetProductsAsync(machineId).Result;
        }

        public List<ProductImageDTO> GetProductImagesFromFMS(string machineId)
        {
            return equipmentApiClient.GetProductImagesAsync(machineId).Result;
        }

        /// <summary>
        /// Makes the VMF product list match productDTOs: existing codes are updated, new codes
        /// added, and VMF products whose code is absent from the list removed, so the list has to
        /// be the full set. Images of listed products are then copied from productImagesDirectory
        /// or, when it is null, downloaded from FMS, and registered with VMF. Each add, update,
        /// removal and image is tried on its own, so one failure is logged and the rest continue.
        /// </summary>
        public void SyncProducts(List<ProductDTO> productDTOs, List<ProductImageDTO> productImageDTOs, List<ProductCategoryDTO> productCategoryDTOs, DirectoryInfo productImagesDirectory, string machineId)
        {
            VmfProduct[] vmfProducts;
            try
            {
                // Fetched once before any change. If this fails nothing is touched, so an
                // unreachable VMF never leads to every product being added or removed.
                vmfProducts = vmfClient.GetProductsAsync(new GetProductsRequest()).Result.Products ?? new VmfProduct[0];
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to get products from VMF. Aborting products sync.");
                return;
            }

            logger.LogInformation($"Synchronizing {productDTOs.Count} products to local machine.");
            foreach (ProductDTO p in productDTOs)
            {
                // Categories match by name or by ID text against CategoryCode. For example,
                // category 7 named Snacks matches Category "Snacks" or CategoryCode "7". A product
                // that matches neither gets an empty CategoryIds array.
                VmfProduct product = new VmfProduct()
                {
                    ProductCode = p.Code,
                    Name = p.Name,
                    Price = p.Price,
                    CategoryIds = productCategoryDTOs.Where(c => c.Name == p.Category || c.Id.ToString() == p.CategoryCode).Select(c => c.Id).ToArray()
                };
                try
                {
                    // Whether a product exists is decided from the snapshot taken above, not
                    // queried again for each product.
                    if (vmfProducts.Any(v => v.ProductCode == p.Code))
                    {
                        UpdateProductResponse r = vmfClient.UpdateProductAsync(new UpdateProductRequest() { Product = product }).Result;
                        logger.LogInformation($"Updated product [Code: {p.Code}] [Name: {p.Name}]: {r.Result} {r.ErrorMessage}");
                    }
                    else
                    {
                        AddProductResponse r = vmfClient.AddProductAsync(new AddProductRequest() { Product = product }).Result;
                        logger.LogInformation($"Added product [Code: {p.Code}] [Name: {p.Name}]: {r.Result} {r.ErrorMessage}");
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, $"Failed to add/update product {p.Code} in VMF.");
                }
            }

            // Removal uses the same snapshot: any VMF product with no DTO of the same code is
            // removed.
            foreach (VmfProduct v in vmfProducts.Where(v => !productDTOs.Any(p => p.Code == v.ProductCode)))
            {
                try
                {
                    RemoveProductResponse r = vmfClient.RemoveProductAsync(new RemoveProductRequest() { ProductCode = v.ProductCode }).Result;
                    logger.LogInformation($"Removed product [Code: {v.ProductCode}] no longer in the product list: {r.Result} {r.ErrorMessage}");
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, $"Failed to remove product {v.ProductCode} from VMF.");
                }
            }

            // Images whose product code is not among productDTOs are skipped.
            foreach (ProductImageDTO image in productImageDTOs.Where(i => productDTOs.Any(p => p.Code == i.ProductCode)))
            {
                // VMF knows the image by this relative name with a forward slash, e.g.
                // A12/front.png, while the file itself goes to productMediaDirectory under A12 and
                // front.png.
                string mediaFilename = image.ProductCode + "/" + image.FileName;
                string destinationPath = Path.Combine(productMediaDirectory, image.ProductCode, image.FileName);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                    // An existing file whose MD5 matches the DTO hash, compared
                    // case-insensitively, is kept. A missing file or a mismatch is replaced.
                    if (File.Exists(destinationPath) && EncryptionTools.GetMd5Hash(File.ReadAllBytes(destinationPath)).Equals(image.MD5Hash, StringComparison.OrdinalIgnoreCase))
                    {
                        logger.LogDebug($"Product image {destinationPath} is up to date.");
                    }
                    else if (productImagesDirectory != null)
                    {
                        logger.LogInformation($"Copying product image {image.FileName} of product {image.ProductCode} to {destinationPath}.");
                        File.Copy(Path.Combine(productImagesDirectory.FullName, image.ProductCode, image.FileName), destinationPath, true);
                    }
                    else
                    {
                        logger.LogInformation($"Downloading product image {image.FileName} of product {image.ProductCode} from FMS to {destinationPath}.");
                        equipmentApiClient.GetProductImageAsync(machineId, image, destinationPath).Wait();
                    }

                    // Registration is checked after every copy, download or skip, so an image
                    // already on disk but not yet known to VMF still gets registered.
                    CompactMediaFile[] mediaFiles = vmfClient.GetProductMediaFilesAsync(new GetProductMediaFilesRequest() { ProductCode = image.ProductCode }).Result.MediaFiles ?? new CompactMediaFile[0];
                    if (!mediaFiles.Any(m => m.Filename == mediaFilename))
                    {
                        AddProductMediaFileResponse r = vmfClient.AddProductMediaFileAsync(new AddProductMediaFileRequest() { ProductCode = image.ProductCode, MediaFile = new CompactMediaFile() { Filename = mediaFilename } }).Result;
                        logger.LogInformation($"Registered product media file {mediaFilename} with VMF: {r.Result} {r.ErrorMessage}");
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, $"Failed to sync product image {image.FileName} of product {image.ProductCode}.");
                }
            }
        }

        /// <summary>
        /// Reports the VMF planogram to FMS as a full snapshot. Each slot's MaxStockLevel becomes
        /// Par, and both timestamps are the current UTC time.
        /// </summary>
        public void SyncPlanogram()
        {
            try
            {
                string machineId = VmfGetMachineId();
                PlanogramSlot[] slots = vmfClient.GetPlanogramAsync(new GetPlanogramRequest()).Result.Slots ?? new PlanogramSlot[0];
                PlanogramDTO planogram = new PlanogramDTO()
                {
                    Created = DateTime.UtcNow,
                    LastUpdated = DateTime.UtcNow,
                    Slots = slots.Select(s => new PlanogramSlotDTO() { SlotNum = s.SlotNumber, ProductCode = s.ProductCode, Par = s.MaxStockLevel }).ToList()
                };
                logger.LogInformation($"Sending planogram with {planogram.Slots.Count} slots to FMS.");
                equipmentApiClient.SendPlanogramAsync(machineId, planogram).Wait();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to sync the planogram to FMS.");
            }
        }

        /// <summary>
        /// Deletes every file under productMediaDirectory that no VMF product lists as a media
        /// file, then removes the folders left empty. Paths on both sides go through GetFullPath,
        /// so differences in separators or relative parts do not make a registered file look
        /// unused. The used set is built before any deletion, so a VMF failure while building it
        /// deletes nothing. A VMF that returns no products, however, leaves every file unlisted.
        /// </summary>
        public void RemoveUnusedProductMedia()
        {
            try
            {
                HashSet<string> usedFiles = new HashSet<string>();
                foreach (VmfProduct product in vmfClient.GetProductsAsync(new GetProductsRequest()).Result.Products ?? new VmfProduct[0])
                {
                    foreach (CompactMediaFile m in vmfClient.GetProductMediaFilesAsync(new GetProductMediaFilesRequest() { ProductCode = product.ProductCode }).Result.MediaFiles ?? new CompactMediaFile[0])
                    {
                        usedFiles.Add(Path.GetFullPath(Path.Combine(productMediaDirectory, m.Filename)));
                    }
                }

                foreach (string file in Directory.GetFiles(productMediaDirectory, "*", SearchOption.AllDirectories).Where(f => !usedFiles.Contains(Path.GetFullPath(f))))
                {
                    logger.LogInformation("Deleting unused product media file " + file + ".");
                    File.Delete(file);
                }

                // Longest paths come first, so children come before their parents, and emptiness
                // is checked as each folder is reached. With a/b where b is empty, b is deleted
                // first, then a, which is empty by then.
                foreach (string directory in Directory.GetDirectories(productMediaDirectory, "*", SearchOption.AllDirectories).OrderByDescending(d => d.Length).Where(d => !Directory.EnumerateFileSystemEntries(d).Any()))
                {
                    logger.LogInformation("Deleting empty product media directory " + directory + ".");
                    Directory.Delete(directory);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to remove unused product media.");
            }
        }

        /// <summary>
        /// Deletes files in the VMF service's Logs folder, three levels above the product media
        /// directory, whose last write was more than 30 days ago in local time.
        /// </summary>
        public void RemoveOldVmfLogs()
        {
            string logDirectory = Path.Combine(productMediaDirectory, "..", "..", "..", "VmfService", "Logs");
            try
            {
                foreach (string file in Directory.GetFiles(logDirectory).Where(f => (DateTime.Now - File.GetLastWriteTime(f)).TotalDays > vmfLogDaysToKeep))
                {
                    logger.LogInformation("Deleting old VMF log file " + file + ".");
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to remove old VMF logs from " + logDirectory + ".");
            }
        }

        /// <summary>
        /// Clears the VMF planogram by setting an empty slot list, removes every VMF product, and
        /// deletes every file in the ps playlist folder, in that order. Nothing is caught, so the
        /// first failure throws to the caller and the later steps are not done.
        /// </summary>
        public void WipeAllVmfData()
        {
            logger.LogWarning("Wiping all VMF planogram, product and playlist data.");
            SetPlanogramResponse planogramResponse = vmfClient.SetPlanogramAsync(new SetPlanogramRequest() { Slots = new PlanogramSlot[0] }).Result;
            logger.LogInformation($"Cleared the VMF planogram: {planogramResponse.Result} {planogramResponse.ErrorMessage}");

            foreach (VmfProduct product in vmfClient.GetProductsAsync(new GetProductsRequest()).Result.Products ?? new VmfProduct[0])
            {
                RemoveProductResponse r = vmfClient.RemoveProductAsync(new RemoveProductRequest() { ProductCode = product.ProductCode }).Result;
                logger.LogInformation($"Removed product {product.ProductCode}: {r.Result} {r.ErrorMessage}");
            }

            foreach (string playlist in Directory.GetFiles(Path.Combine(productMediaDirectory, "..", "..", "ps")))
            {
                logger.LogInformation("Deleting playlist " + playlist + ".");
                File.Delete(playlist);
            }
        }

        /// <summary>
        /// Writes a Products worksheet to Products_{machineId}_{yyyyMMddHHmm}.xlsx in the given
        /// directory. It has a header row, then one row per VMF product starting at row 2. Category
        /// IDs and media filenames are each joined with commas, e.g. 3,7 and
        /// A12/front.png,A12/side.png.
        /// </summary>
        public void ExportProducts(string directory)
        {
            try
            {
                string machineId = VmfGetMachineId();
                string fileName = Path.Combine(directory, $"Products_{machineId}_{DateTime.Now:yyyyMMddHHmm}.xlsx");
                using (XLWorkbook workbook = new XLWorkbook())
                {
                    IXLWorksheet sheet = workbook.Worksheets.Add("Products");
                    string[] headers = { "ProductCode", "Name", "Price", "CategoryIds", "MediaFiles" };
                    for (int c = 0; c < headers.Length; c++)
                    {
                        sheet.Cell(1, c + 1).Value = headers[c];
                    }

                    int row = 2;
                    foreach (VmfProduct product in vmfClient.GetProductsAsync(new GetProductsRequest()).Result.Products ?? new VmfProduct[0])
                    {
                        CompactMediaFile[] mediaFiles = vmfClient.GetProductMediaFilesAsync(new GetProductMediaFilesRequest() { ProductCode = product.ProductCode }).Result.MediaFiles ?? new CompactMediaFile[0];
                        sheet.Cell(row, 1).Value = product.ProductCode;
                        sheet.Cell(row, 2).Value = product.Name;
                        sheet.Cell(row, 3).Value = product.Price;
                        sheet.Cell(row, 4).Value = string.Join(",", product.CategoryIds ?? new int[0]);
                        sheet.Cell(row, 5).Value = string.Join(",", mediaFiles.Select(m => m.Filename));
                        row++;
                    }

                    workbook.SaveAs(fileName);
                }
                logger.LogInformation("Exported products to " + fileName + ".");
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to export products.");
            }
        }

        /// <summary>
        /// Unpacks the zip into a fresh import folder next to the assembly and syncs each section
        /// it finds: categories, products, ads and badges. Returns false when VMF is unavailable,
        /// extraction fails or no section is present. Otherwise returns true, except that ads count
        /// only if reading and syncing them did not throw. minutesBetweenImportAttempts appears
        /// only in the log message.
        /// </summary>
        public bool ImportZipFile(FileInfo zipFile, int minutesBetweenImportAttempts)
        {
            string machineId = VmfGetMachineId();
            // An empty ID means VmfGetMachineId failed, so the import is refused before anything
            // is extracted or changed.
            if (string.IsNullOrEmpty(machineId))
            {
                logger.LogError($"VMF is not available. The import of {zipFile.FullName} can be retried in {minutesBetweenImportAttempts} minutes.");
                return false;
            }

            DirectoryInfo importDirectory = new DirectoryInfo(Path.Combine(assemblyDirectory, "import"));
            try
            {
                if (importDirectory.Exists)
                {
                    // Removing the previous import first keeps its files from being imported
                    // again. ExtractToDirectory would also throw on files that already exist.
                    importDirectory.Delete(true);
                }
                logger.LogInformation($"Extracting {zipFile.FullName} to {importDirectory.FullName}.");
                ZipFile.ExtractToDirectory(zipFile.FullName, importDirectory.FullName);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Failed to extract {zipFile.FullName}.");
                return false;
            }

            bool imported = false;
            FileInfo categoriesFile = new FileInfo(Path.Combine(importDirectory.FullName, "productCategories.json"));
            FileInfo productsFile = new FileInfo(Path.Combine(importDirectory.FullName, "products.json"));
            FileInfo productImagesFile = new FileInfo(Path.Combine(importDirectory.FullName, "productImages.json"));
            FileInfo adsFile = new FileInfo(Path.Combine(importDirectory.FullName, "ads.json"));
            FileInfo badgesFile = new FileInfo(Path.Combine(importDirectory.FullName, "badges.csv"));

            if (categoriesFile.Exists)
            {
                SyncProductCategories(categoriesFile, machineId);
                imported = true;
            }
            // Products are imported only when the categories and images files are also present.
            // The extracted productImages folder is passed as the local image source.
            if (productsFile.Exists && productImagesFile.Exists && categoriesFile.Exists)
            {
                SyncProducts(productsFile, productImagesFile, categoriesFile, new DirectoryInfo(Path.Combine(importDirectory.FullName, "productImages")), machineId);
                imported = true;
            }
            if (adsFile.Exists)
            {
                try
                {
                    // Ads come from ads.json and their files from the extracted ads folder, the
                    // layout ExportAds produces. A malformed file is caught here so the badges
                    // section still runs.
                    SyncAds(Newtonsoft.Json.JsonConvert.DeserializeObject<List<AdvertisementDTO>>(File.ReadAllText(adsFile.FullName)), new DirectoryInfo(Path.Combine(importDirectory.FullName, "ads")), machineId);
                    imported = true;
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Failed to import advertisements from " + adsFile.FullName + ".");
                }
            }
            if (badgesFile.Exists)
            {
                SyncBadges(badgesFile, machineId);
                imported = true;
            }

            // The result reports which sections were found and handed on, not whether each sync
            // fully succeeded.
            logger.LogInformation(imported ? $"Imported {zipFile.FullName}." : $"{zipFile.FullName} holds nothing to import.");
            return imported;
        }

        #endregion Public methods
    }
}
