using DrasaRex.Client.Service.Library;
using Middleware.DataModel.DTO.v3;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using VmfDataServiceV287Reference;
using Xunit;

namespace DrasaRex.Client.Service.Tests
{
    /// <summary>
    /// Tests in the "StandIns" collection are not run in parallel by xUnit, which matters here
    /// because they all share one database and one set of folders.
    /// </summary>
    [Collection("StandIns")]
    public class FmsJobTests
    {
        private readonly StandIns s;

        public FmsJobTests(StandIns standIns)
        {
            s = standIns;
            // xUnit builds a new instance for each test, so resetting here keeps rows and settings
            // from an earlier test from leaking into this one.
            s.ResetDatabase();
        }

        private string AdsMedia(string file) => Path.Combine(s.VmfRoot, "data", "media", file);

        private string Playlist => Path.Combine(s.VmfRoot, "data", "ps", "999_1D.xml");

        /// <summary>
        /// Reads each received events file as a MessageDTO and keeps its Subject, in the order
        /// s.Received returns the files, so a test can compare sequences such as LowInventory then
        /// Misvend.
        /// </summary>
        private string[] EventSubjects() => s.Received("events").Select(f => JsonConvert.DeserializeObject<MessageDTO>(File.ReadAllText(f)).Subject).ToArray();

        /// <summary>
        /// Publishes two ads on the FMS side: an image, and a screen-saver video whose MIME type
        /// can be swapped for one the player rejects. Each data file is stored as DataFileGuid plus
        /// the extension of Filename, for example "&lt;guid&gt;.png". Its content is the ad title,
        /// so later asserts can tell the files apart. A loader SWF is placed under ConnectUI as
        /// well.
        /// </summary>
        private List<AdvertisementDTO> PublishAds(string videoMimeType = "video/mp4")
        {
            List<AdvertisementDTO> ads = new List<AdvertisementDTO>()
            {
                new AdvertisementDTO() { Id = 1, Title = "Carousel", DataFileGuid = Guid.NewGuid(), MimeType = "image/png", Filename = "carousel.png" },
                new AdvertisementDTO() { Id = 2, Title = "Idle", DataFileGuid = Guid.NewGuid(), MimeType = videoMimeType, Filename = "idle.mp4", ScreenSaver = true }
            };
            s.WriteFms("ads.json", ads);
            Directory.CreateDirectory(s.Fms("datafiles"));
            Directory.CreateDirectory(s.Fms("ConnectUI"));
            ads.ForEach(a => File.WriteAllText(s.Fms("datafiles", a.DataFileGuid + Path.GetExtension(a.Filename)), a.Title));
            File.WriteAllText(s.Fms("ConnectUI", "ItvmLoader2_4_0_6_0.swf"), "swf");
            return ads;
        }

        private static Playlist ReadPlaylist(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (Playlist)new XmlSerializer(typeof(Playlist)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Builds a purchase paid through an MSA provider, with one vending per status.
        /// ProductIndex counts up from 10, so ("Success", "Failed") gives indices 10 and 11, both
        /// for product P1.
        /// </summary>
        private static Purchase Purchase(string number, params string[] vendStatuses)
        {
            return new Purchase()
            {
                PurchaseNumber = number,
                EndTime = DateTime.UtcNow,
                Providers = new List<Provider>() { new Provider() { ProviderName = "MSA", PppCanPay = true } },
                Vendings = vendStatuses.Select((status, i) => new Vending() { Status = status, ProductIndex = 10 + i, ProductName = "Chips", ProductDeliveryPrice = 1.5m, ProductOriginalPrice = 2m, Product = new Library.Product() { ProductCode = "P1" } }).ToList()
            };
        }

        [Fact]
        public void SyncAdsDownloadsMediaAndWritesAPlaylistHoldingEachAd()
        {
            List<AdvertisementDTO> ads = PublishAds();

            using (ConnectTools c = s.Connect())
            {
                c.SyncAds();
            }

            Playlist playlist = ReadPlaylist(Playlist);
            // The expected name is the guid plus the MIME subtype: "image/png" gives "<guid>.png"
            // and "video/mp4" gives "<guid>.mp4". The media files across all spots must also come
            // in the same order as the published ads.
            Assert.Equal(ads.Select(a => $"{a.DataFileGuid}.{a.MimeType.Split('/')[1]}"), playlist.Spots.SelectMany(spot => spot.MediaFiles).Select(m => m.Filename));
            // The screen-saver ad (Id 2) must sit in a spot whose trigger is the idle event.
            Assert.Equal(TriggerType.IdleEvent, playlist.Spots.Single(spot => spot.MediaFiles.Any(m => m.AdvertisementId == 2)).Trigger.Type);
            Assert.Equal("Carousel", File.ReadAllText(AdsMedia(ads[0].DataFileGuid + ".png")));
            // Besides the ad media, the loader SWF is copied into the same media folder.
            Assert.True(File.Exists(AdsMedia("ItvmLoader2_4_0_6_0.swf")));
        }

        [Fact]
        public void SyncAdsWithAnAdThePlayerCannotPlayReportsAdConfigError()
        {
            PublishAds("application/pdf");

            using (ConnectTools c = s.Connect())
            {
                c.SyncAds();
            }

            // With an unplayable MIME type no playlist file is written at all, and the failure
            // shows up as an AdConfigError event instead.
            Assert.False(File.Exists(Playlist));
            Assert.Contains("AdConfigError", EventSubjects());
        }

        [Fact]
        public void ExportedAdsImportOfflineIntoAPlaylist()
        {
            List<AdvertisementDTO> ads = PublishAds();
            string directory = Directory.CreateTempSubdirectory().FullName;
            using (ConnectTools c = s.Connect())
            {
                c.ExportAds(directory);
            }
            // The export is expected to leave exactly one zip in the directory.
            string zip = Directory.GetFiles(directory, "*.zip").Single();
            // With the FMS data files gone, the import below can only succeed if the media
            // travelled inside the zip.
            Directory.Delete(s.Fms("datafiles"), true);

            using (ConnectTools c = s.Connect(true))
            {
                // The import runs on a connection opened with true and must report success.
                Assert.True(c.ImportZipFile(new FileInfo(zip), 5));
            }

            Assert.Equal(2, ReadPlaylist(Playlist).Spots.Sum(spot => spot.MediaFiles.Count));
            // The content "Idle" shows that the video came out of the zip under its guid name.
            Assert.Equal("Idle", File.ReadAllText(AdsMedia(ads[1].DataFileGuid + ".mp4")));
        }

        [Fact]
        public void SyncBadgesWritesChangedBadgesKeepsABackupAndPrunesOldBackups()
        {
            // oldBackup carries a timestamped .bak suffix. It is dated 31 days back, past the 30
            // days of backups kept, so the job must prune it.
            string msaFile = Path.Combine(s.VmfRoot, "MSA", "authorization.csv"), oldBackup = msaFile + ".201901010000.bak";
            File.WriteAllText(oldBackup, "old");
            File.SetLastWriteTime(oldBackup, DateTime.Now.AddDays(-31));
            File.SetLastWriteTime(msaFile, DateTime.Now.AddDays(-31)); // its backup is new all the same
            // The FMS badge list has a Changed column: one row changed a day ago, the other two
            // years ago.
            File.WriteAllText(s.Fms("badges.csv"), "BadgeNum,Email,Changed\n42,a@b.example," + DateTime.UtcNow.AddDays(-1).ToString("o")
                + "\n7,old@b.example," + DateTime.UtcNow.AddYears(-2).ToString("o") + "\n");

            using (ConnectTools c = s.Connect())
            {
                c.SyncBadges();
            }

            // Both rows land in the MSA file whatever their Changed date, and the Changed column
            // is dropped.
            Assert.Equal("BadgeNum,Email\n42,a@b.example\n7,old@b.example\n", File.ReadAllText(msaFile));
            // Exactly one backup remains, the new one, holding the previous content, which is just
            // the header. The 31-day-old backup is gone.
            Assert.Equal("BadgeNum,Email\n", File.ReadAllText(Directory.GetFiles(Path.GetDirectoryName(msaFile), "*.bak").Single()));
            Assert.Contains("BadgesRefreshed", EventSubjects());
        }

        [Fact]
        public void SyncSalesSendsUnprocessedPurchasesOnce()
        {
            using (DrasaRexClientDbContext db = new DrasaRexClientDbContext())
            {
                db.Purchases.Add(Purchase("T-1", "Success", "Failed"));
                db.SaveChanges();
            }

            using (ConnectTools c = s.Connect())
            {
                c.SyncSales();
                // The second call must send nothing, so exactly one sales file arrives.
                c.SyncSales();
            }

            SaleDTO sale = JsonConvert.DeserializeObject<List<SaleDTO>>(File.ReadAllText(s.Received("sales").Single())).Single();
            // The MSA provider becomes the payment type of the sale.
            Assert.Equal(("T-1", "MSA"), (sale.TransactionId, sale.PaymentType));
            // There is a single item because the failed vending is left out of SaleItems.
            Assert.Equal("P1", sale.SaleItems.Single().ProductCode);
        }

        [Fact]
        public void HeartbeatIsSentAndMetadataOnlyWhenItChanged()
        {
            using (ConnectTools c = s.Connect())
            {
                c.SendHeartbeatToFMS();
                c.SendMetadataToFMS();
                // Two metadata calls still yield one metadata file; the job skips a send when
                // nothing changed and keeps a value in General_LastMetadataMD5Hash.
                c.SendMetadataToFMS();
            }

            Assert.Single(s.Received("heartbeat"));
            Assert.Single(s.Received("metadata"));
            Assert.NotEmpty(s.Settings.Get(SettingNames.General_LastMetadataMD5Hash));
        }

        [Fact]
        public void TheNewestInventoryEmailIsSentOnce()
        {
            string emails = Path.Combine(s.VmfRoot, "VmfService", "InventoryEmails");
            File.WriteAllText(Path.Combine(emails, "older.eml"), "older");
            // Back-dating older.eml by an hour makes newest.eml the latest by write time.
            File.SetLastWriteTime(Path.Combine(emails, "older.eml"), DateTime.Now.AddHours(-1));
            File.WriteAllText(Path.Combine(emails, "newest.eml"), "newest");

            using (ConnectTools c = s.Connect())
            {
                c.SendMostRecentInventoryEmail();
                // The second call sends nothing, since General_LastInventoryFilenameSent already
                // names newest.eml.
                c.SendMostRecentInventoryEmail();
            }

            Assert.Equal("newest", JsonConvert.DeserializeObject<MessageDTO>(File.ReadAllText(s.Received("inventoryemails").Single())).Body);
            Assert.Equal("newest.eml", s.Settings.Get(SettingNames.General_LastInventoryFilenameSent));
        }

        [Fact]
        public void StatusChecksRaiseLowInventoryAndMisvendAlertsNotAgainWithinTheResendWindow()
        {
            VmfDataServiceClient vmf = s.Vmf;
            vmf.AddProductAsync(new AddProductRequest() { Product = new VmfDataServiceV287Reference.Product() { ProductCode = "P1" } }).Wait();
            // P1 is stocked in two slots, with 3 and 4 items, and the status check is expected to
            // report low inventory for it.
            vmf.SetPlanogramAsync(new SetPlanogramRequest() { Slots = new[] { new PlanogramSlot() { SlotNumber = 1, ProductCode = "P1", StockLevel = 3 }, new PlanogramSlot() { SlotNumber = 2, ProductCode = "P1", StockLevel = 4 } } }).Wait();
            using (DrasaRexClientDbContext db = new DrasaRexClientDbContext())
            {
                // A failed vending, which is what the Misvend alert comes from.
                db.Purchases.Add(Purchase("T-2", "Failed"));
                db.SaveChanges();
            }

            using (ConnectTools c = s.Connect())
            {
                c.DoStatusChecks();
                // The second run falls within the resend window, so it adds no events.
                c.DoStatusChecks();
                Assert.Equal(new[] { "LowInventory", "Misvend" }, EventSubjects());

                using (DrasaRexClientDbContext db = new DrasaRexClientDbContext())
                {
                    // Moving every alert's LastSent 25 hours back puts it past the 24-hour
                    // Alerts_ResendHours default, so the next run may send again.
                    db.Alerts.ToList().ForEach(a => a.LastSent = DateTime.UtcNow.AddHours(-25));
                    db.SaveChanges();
                }
                c.DoStatusChecks();
            }

            // Only LowInventory is raised again; Misvend does not reappear.
            Assert.Equal(new[] { "LowInventory", "Misvend", "LowInventory" }, EventSubjects());
        }
    }
}
