using ClosedXML.Excel;
using DrasaRex.Client.Service.Library;
using Middleware.Common;
using Middleware.DataModel.DTO.v3;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using VmfDataServiceV287Reference;
using Xunit;

namespace DrasaRex.Client.Service.Tests
{
    [Collection("StandIns")]
    public class VmfJobTests
    {
        private readonly StandIns s;
        private readonly VmfDataServiceClient vmf;

        public VmfJobTests(StandIns standIns)
        {
            s = standIns;
            s.ResetDatabase();
            vmf = s.Vmf;
        }

        /// <summary>
        /// Adds a product whose name equals its code, then attaches each media filename exactly as
        /// given, a path relative to the media directory; the async calls are blocked on with Wait.
        /// </summary>
        private void AddVmfProduct(string code, params string[] mediaFiles)
        {
            vmf.AddProductAsync(new AddProductRequest() { Product = new VmfDataServiceV287Reference.Product() { ProductCode = code, Name = code } }).Wait();
            foreach (string m in mediaFiles)
            {
                vmf.AddProductMediaFileAsync(new AddProductMediaFileRequest() { ProductCode = code, MediaFile = new CompactMediaFile() { Filename = m } }).Wait();
            }
        }

        /// <summary>
        /// Writes a file under the media directory whose content is its own relative path, creating
        /// any missing folders, and returns the full path.
        /// </summary>
        private string MediaFile(string relativePath)
        {
            string path = Path.Combine(s.MediaDirectory, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, relativePath);
            return path;
        }

        private string[] VmfProductCodes() => vmf.GetProductsAsync(new GetProductsRequest()).Result.Products.Select(p => p.ProductCode).OrderBy(c => c).ToArray();

        /// <summary>
        /// Writes an FMS catalog into directory: two categories, two products that refer to their
        /// category by name, and one image for P1. The listed MD5 is computed from the written
        /// bytes with the same EncryptionTools helper, so the hash and the file agree.
        /// </summary>
        internal static void WriteCatalog(string directory)
        {
            File.WriteAllText(Path.Combine(directory, "productCategories.json"), "[{\"Id\":1,\"Name\":\"Snacks\"},{\"Id\":2,\"Name\":\"Drinks\"}]");
            File.WriteAllText(Path.Combine(directory, "products.json"), "[{\"Code\":\"P1\",\"Name\":\"Chips\",\"Price\":1.5,\"Category\":\"Snacks\"},{\"Code\":\"P2\",\"Name\":\"Cola\",\"Price\":2.0,\"Category\":\"Drinks\"}]");
            byte[] image = { 1, 2, 3, 4 };
            Directory.CreateDirectory(Path.Combine(directory, "productimages", "P1"));
            File.WriteAllBytes(Path.Combine(directory, "productimages", "P1", "p1.png"), image);
            File.WriteAllText(Path.Combine(directory, "productImages.json"), "[{\"ProductCode\":\"P1\",\"FileName\":\"p1.png\",\"MD5Hash\":\"" + EncryptionTools.GetMd5Hash(image) + "\"}]");
        }

        [Fact]
        public void SyncProductCategoriesAddsNewAndUpdatesExisting()
        {
            // Category 1 already exists under another name and must be updated; category 2 exists
            // only in FMS and must be added.
            vmf.AddProductCategoryAsync(new AddProductCategoryRequest() { ProductCategory = new ProductCategoryBase() { Id = 1, Name = "Old name" } }).Wait();
            WriteCatalog(s.FmsData);

            using (ConnectTools c = s.Connect())
            {
                c.SyncProductCategories();
            }

            Assert.Equal("Snacks", vmf.GetProductCategoryAsync(new GetProductCategoryRequest() { ProductCategoryId = 1 }).Result.ProductCategory.Name);
            Assert.Equal("Drinks", vmf.GetProductCategoryAsync(new GetProductCategoryRequest() { ProductCategoryId = 2 }).Result.ProductCategory.Name);
        }

        [Fact]
        public void SyncProductsFromFmsAddsProductsImagesAndRemovesProductsGoneFromFms()
        {
            // GONE exists only in VMF and must be removed, while P1 and P2 come from the catalog.
            AddVmfProduct("GONE");
            WriteCatalog(s.FmsData);

            using (ConnectTools c = s.Connect())
            {
                c.SyncProducts();
            }

            Assert.Equal(new[] { "P1", "P2" }, VmfProductCodes());
            // P1's catalog category is the name Snacks, and the expected id 1 is the Id that name
            // has in productCategories.json.
            Assert.Equal(new[] { 1 }, vmf.GetProductAsync(new GetProductRequest() { ProductCode = "P1" }).Result.Product.CategoryIds);
            Assert.Equal("P1/p1.png", vmf.GetProductMediaFilesAsync(new GetProductMediaFilesRequest() { ProductCode = "P1" }).Result.MediaFiles.Single().Filename);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(Path.Combine(s.MediaDirectory, "P1", "p1.png")));
        }

        [Fact]
        public void SyncPlanogramSendsSlotsWithParToFms()
        {
            AddVmfProduct("P1");
            // StockLevel 2 and MaxStockLevel 9 differ, so the assertion shows which of them
            // becomes the par.
            vmf.SetPlanogramAsync(new SetPlanogramRequest() { Slots = new[] { new PlanogramSlot() { SlotNumber = 4, ProductCode = "P1", StockLevel = 2, MaxStockLevel = 9 } } }).Wait();

            using (ConnectTools c = s.Connect())
            {
                c.SyncPlanogram();
            }

            PlanogramSlotDTO slot = Newtonsoft.Json.JsonConvert.DeserializeObject<PlanogramDTO>(File.ReadAllText(s.Received("planogram").Single())).Slots.Single();
            Assert.Equal((4, "P1", 9), (slot.SlotNum, slot.ProductCode, slot.Par));
        }

        [Fact]
        public void RemoveUnusedProductMediaKeepsMediaStillUsed()
        {
            AddVmfProduct("P1", "P1/used.png");
            // used is referenced by P1, unused sits in P1's folder with no reference, and orphan
            // sits in the folder of a product that does not exist.
            string used = MediaFile("P1/used.png"), unused = MediaFile("P1/unused.png"), orphan = MediaFile("OLD/old.png");

            using (ConnectTools c = s.Connect())
            {
                c.RemoveUnusedProductMedia();
            }

            Assert.True(File.Exists(used));
            Assert.False(File.Exists(unused));
            // The whole folder of the unknown product must be gone, not only its file.
            Assert.False(Directory.Exists(Path.GetDirectoryName(orphan)));
        }

        [Fact]
        public void RemoveOldVmfLogsRemovesOnlyOldLogs()
        {
            string logs = Path.Combine(s.VmfRoot, "VmfService", "Logs"), oldLog = Path.Combine(logs, "old.log"), newLog = Path.Combine(logs, "new.log");
            File.WriteAllText(oldLog, "old");
            File.WriteAllText(newLog, "new");
            // Only the file dated 31 days back counts as old; the other keeps its current write
            // time.
            File.SetLastWriteTime(oldLog, DateTime.Now.AddDays(-31));

            using (ConnectTools c = s.Connect())
            {
                c.RemoveOldVmfLogs();
            }

            Assert.False(File.Exists(oldLog));
            Assert.True(File.Exists(newLog));
        }

        [Fact]
        public void WipeAllVmfDataClearsProductsPlanogramAndPlaylists()
        {
            AddVmfProduct("P1");
            vmf.SetPlanogramAsync(new SetPlanogramRequest() { Slots = new[] { new PlanogramSlot() { SlotNumber = 1, ProductCode = "P1" } } }).Wait();
            // data/ps still exists after ResetDatabase because only files were deleted there.
            string playlist = Path.Combine(s.VmfRoot, "data", "ps", "999_1D.xml");
            File.WriteAllText(playlist, "<playlist />");

            using (ConnectTools c = s.Connect())
            {
                c.WipeAllVmfData();
            }

            Assert.Empty(VmfProductCodes());
            Assert.Empty(vmf.GetPlanogramAsync(new GetPlanogramRequest()).Result.Slots);
            Assert.False(File.Exists(playlist));
        }

        [Fact]
        public void ExportProductsWritesTheVmfProductsToAnExcelFile()
        {
            AddVmfProduct("P1", "P1/p1.png");
            // A fresh temp folder, so the single .xlsx found in it is the export.
            string directory = Directory.CreateTempSubdirectory().FullName;

            using (ConnectTools c = s.Connect())
            {
                c.ExportProducts(directory);
            }

            using (XLWorkbook workbook = new XLWorkbook(Directory.GetFiles(directory, "*.xlsx").Single()))
            {
                IXLWorksheet sheet = workbook.Worksheet("Products");
                // Row 1 holds the headers, so row 2 is the first product, and column 5 holds its
                // media filename.
                Assert.Equal("P1", sheet.Cell(2, 1).GetString());
                Assert.Equal("P1/p1.png", sheet.Cell(2, 5).GetString());
            }
        }

        [Fact]
        public void ImportZipFileWithNothingToImportReturnsFalse()
        {
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            // Zipping an empty folder gives an archive with no entries.
            ZipFile.CreateFromDirectory(Directory.CreateTempSubdirectory().FullName, zip);

            using (ConnectTools c = s.Connect(true))
            {
                Assert.False(c.ImportZipFile(new FileInfo(zip), 5));
            }
        }
    }
}
