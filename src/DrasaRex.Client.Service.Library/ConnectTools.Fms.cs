/*
 * Moves data between this machine and FMS through equipmentApiClient, with VMF (vmfClient) and the
 * local SQLite context as the other ends. Every public method except GetRunningPlaylist first
 * resolves the machine ID from VMF and then does one job: pull settings or ads, push unsent sales,
 * a heartbeat, metadata or the newest inventory email, run a low-stock and misvend alert pass, or
 * build an ads export zip. Sync state lives in three places: Processed flags on purchases and
 * vendings, an Alerts table of last-sent times, and last-sent markers kept by settingsMgr. These
 * are updated only after the FMS call returns without error, so a failed send is tried again on
 * the next call.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Middleware.Common;
using Middleware.DataModel.DTO.v3;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Xml.Serialization;
using VmfDataServiceV287Reference;

namespace DrasaRex.Client.Service.Library
{
    public partial class ConnectTools
    {
        /// <summary>
        /// Vending status that counts as a delivered item. SyncSales bills only vendings with
        /// exactly this status, and DoStatusChecks treats any other status as a misvend.
        /// </summary>
        private const string vendSuccessStatus = "Success";

        #region Public methods

        /// <summary>
        /// Sends the locally stored settings revision with the request, then hands the FMS result
        /// to settingsMgr to merge. The revision logged afterwards is the one settingsMgr holds
        /// after the merge. Any failure is logged and swallowed.
        /// </summary>
        public void SyncSettings()
        {
            try
            {
                string machineId = VmfGetMachineId();
                // .Result blocks until the request finishes, and a failed request surfaces as an
                // exception that the catch below logs.
                EquipmentSettingsDTO settingsFromFms = equipmentApiClient.GetSettingsAsync(machineId, settingsMgr.Revision).Result;
                SyncSettingsResponse response = settingsMgr.SyncSettings(settingsFromFms, machineId);
                logger.LogInformation($"Settings sync finished [Success: {response.Success}] [NonLocalSettingsUpdated: {response.NonLocalSettingsUpdated}] [Revision: {settingsMgr.Revision}].");
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to sync settings with FMS.");
            }
        }

        /// <summary>
        /// Fetches the full advertisement list from FMS and passes it to the list-based SyncAds.
        /// Null goes where ImportZipFile passes the extracted ads folder. If the fetch fails, the
        /// sync is abandoned before anything is changed.
        /// </summary>
        public void SyncAds()
        {
            string machineId = VmfGetMachineId();
            List<AdvertisementDTO> advertisements;
            try
            {
                advertisements = equipmentApiClient.GetAdvertisementsAsync(machineId).Result;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to get advertisements from FMS. Aborting advertisement sync.");
                return;
            }

            logger.LogInformation($"FMS returned {advertisements.Count} advertisements.");
            SyncAds(advertisements, null, machineId);
        }

        /// <summary>
        /// Returns the most recently written XML playlist from the ps folder two levels above the
        /// product media directory. Returns null if there is none or it cannot be deserialized.
        /// Only the read is guarded: listing a ps folder that does not exist throws to the caller.
        /// </summary>
        public Playlist GetRunningPlaylist()
        {
            string newest = Directory.GetFiles(Path.Combine(productMediaDirectory, "..", "..", "ps"), "*.xml").OrderByDescending(File.GetLastWriteTime).FirstOrDefault();
            if (newest == null)
            {
                return null;
            }

            try
            {
                using (FileStream stream = File.OpenRead(newest))
                {
                    return (Playlist)new XmlSerializer(typeof(Playlist)).Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Running playlist " + newest + " could not be read.");
                return null;
            }
        }

        /// <summary>
        /// Sends every unprocessed purchase to FMS in one batch and marks them processed only after
        /// the send succeeds. If the send fails, they stay unprocessed and are sent again on the
        /// next call. The loading query runs outside the try, so database errors reach the caller.
        /// </summary>
        public void SyncSales()
        {
            string machineId = VmfGetMachineId();
            using (var _context = new DrasaRexClientDbContext(serviceDbOptions))
            {
                // Vendings, their products and providers are loaded eagerly because the mapping
                // below reads them after the query has run.
                List<Purchase> purchases = _context.Purchases.Include(p => p.Vendings).ThenInclude(v => v.Product).Include(p => p.Providers).Where(p => !p.Processed).ToList();
                if (purchases.Count == 0)
                {
                    logger.LogDebug("No unprocessed sales to send to FMS.");
                    return;
                }

                // Each purchase becomes one sale. TransactionId falls back to the database ID when
                // PurchaseNumber is empty, and PaymentType is the first provider flagged
                // PppCanPay, or null if none is. Only successful vendings become items, one unit
                // each; e.g. original price 2.50 delivered at 2.00 gives Price 2.00 and Discount
                // 0.50. A purchase whose vendings all failed is still sent, with an empty item
                // list.
                List<SaleDTO> sales = purchases.Select(p => new SaleDTO()
                {
                    TransactionId = string.IsNullOrEmpty(p.PurchaseNumber) ? p.ID.ToString() : p.PurchaseNumber,
                    TransactionDate = p.EndTime,
                    BadgeNum = p.BadgeNum,
                    PaymentType = p.Providers.Where(pr => pr.PppCanPay).Select(pr => pr.ProviderName).FirstOrDefault(),
                    SaleItems = p.Vendings.Where(v => v.Status == vendSuccessStatus).Select(v => new SaleItemDTO()
                    {
                        ProductCode = v.Product?.ProductCode,
                        ProductName = v.ProductName,
                        Quantity = 1,
                        Price = v.ProductDeliveryPrice,
                        Discount = v.ProductOriginalPrice - v.ProductDeliveryPrice
                    }).ToList()
                }).ToList();

                try
                {
                    logger.LogInformation($"Sending {sales.Count} sales to FMS.");
                    equipmentApiClient.SendSalesAsync(machineId, sales).Wait();
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Failed to send sales to FMS. They will be sent again next time.");
                    return;
                }

                // Flags the whole batch and saves it in one SaveChanges. The context that loaded
                // the purchases is still tracking them, so no second query is needed.
                purchases.ForEach(p => p.Processed = true);
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Sends a heartbeat for this machine; a failure is only logged.
        /// </summary>
        public void SendHeartbeatToFMS()
        {
            try
            {
                logger.LogInformation("Sending heartbeat to FMS.");
                equipmentApiClient.SendHeartbeatAsync(VmfGetMachineId()).Wait();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to send heartbeat to FMS.");
            }
        }

        /// <summary>
        /// Gathers this assembly's version, the VMF API version, the VMF component versions and a
        /// MAC address. It sends them only when their MD5 hash differs from the one stored after
        /// the last successful send.
        /// </summary>
        public void SendMetadataToFMS()
        {
            try
            {
                string machineId = VmfGetMachineId();
                // A null component list becomes empty, so Version3 is then an empty string instead
                // of the Select throwing.
                ComponentVersion[] versions = vmfClient.GetVersionsAsync(new GetVersionsRequest()).Result.Versions ?? new ComponentVersion[0];
                // Version3 joins components as Name=Version separated by semicolons, e.g.
                // "Core=1.2;UI=3.0". MacAddress is the PhysicalAddress string of the first
                // non-loopback interface in enumeration order, or null when there is none.
                MetadataDTO metadata = new MetadataDTO()
                {
                    Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                    Version2 = vmfClient.GetApiVersionAsync(new GetApiVersionRequest()).Result.ApiVersion,
                    Version3 = string.Join(";", versions.Select(v => v.Name + "=" + v.Version)),
                    MacAddress = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault()
                };

                // The hash covers the whole serialized object, so a change in any field counts as
                // changed metadata. This includes a different interface being listed first.
                string hash = EncryptionTools.GetMd5Hash(JsonConvert.SerializeObject(metadata));
                if (hash == settingsMgr.Get(SettingNames.General_LastMetadataMD5Hash))
                {
                    logger.LogDebug("Metadata has not changed since it was last sent to FMS.");
                    return;
                }

                logger.LogInformation("Sending changed metadata to FMS.");
                equipmentApiClient.SendMetadataAsync(machineId, metadata).Wait();
                // Stored only after the send completes, so a failed send leaves the old hash in
                // place and is retried on the next call.
                settingsMgr.Set(SettingNames.General_LastMetadataMD5Hash, hash);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to send metadata to FMS.");
            }
        }

        /// <summary>
        /// Forwards the newest file in the VMF service's InventoryEmails folder to FMS as an email
        /// message, once per file name. It runs only when the VMF_SendInventoryEmail setting parses
        /// as true.
        /// </summary>
        public void SendMostRecentInventoryEmail()
        {
            try
            {
                bool sendInventoryEmail = false;
                // A missing or unparsable setting is treated the same as false.
                if (!Boolean.TryParse(settingsMgr.Get(SettingNames.VMF_SendInventoryEmail), out sendInventoryEmail) || !sendInventoryEmail)
                {
                    logger.LogDebug("VMF is not configured to send inventory emails.");
                    return;
                }

                FileInfo newest = new DirectoryInfo(Path.Combine(productMediaDirectory, "..", "..", "..", "VmfService", "InventoryEmails")).GetFiles().OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                // Only the name is compared, so a newer file that reuses the last-sent name is not
                // sent again. An empty folder yields null and also ends here.
                if (newest == null || newest.Name == settingsMgr.Get(SettingNames.General_LastInventoryFilenameSent))
                {
                    logger.LogDebug("No unsent inventory email was found.");
                    return;
                }

                logger.LogInformation("Sending inventory email " + newest.FullName + " to FMS.");
                equipmentApiClient.SendInventoryEmailAsync(VmfGetMachineId(), new MessageDTO()
                {
                    MessageTime = newest.LastWriteTimeUtc,
                    MessageType = (int)Middleware.DataModel.DTO.MessageTypes.EMAIL,
                    Subject = newest.Name,
                    Body = File.ReadAllText(newest.FullName)
                }).Wait();
                // Recorded after the send, so a failure leaves the file eligible for the next
                // call.
                settingsMgr.Set(SettingNames.General_LastInventoryFilenameSent, newest.Name);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to send the most recent inventory email.");
            }
        }

        /// <summary>
        /// Runs two independent alert passes: low stock from the VMF planogram, and failed vendings
        /// from the database. Missing or unparsable settings leave threshold and resendHours at 0.
        /// Then only slots at zero or below alert, and RaiseAlert resends on every call. A failed
        /// planogram pass does not stop the misvend pass.
        /// </summary>
        public void DoStatusChecks()
        {
            string machineId = VmfGetMachineId();
            int threshold = 0;
            int resendHours = 0;
            Int32.TryParse(settingsMgr.Get(SettingNames.VMF_LowInventoryThreshold), out threshold);
            Int32.TryParse(settingsMgr.Get(SettingNames.Alerts_ResendHours), out resendHours);

            try
            {
                // Slots without a product code are ignored. With threshold 2, a slot holding 2
                // items alerts and one holding 3 does not.
                foreach (PlanogramSlot slot in (vmfClient.GetPlanogramAsync(new GetPlanogramRequest()).Result.Slots ?? new PlanogramSlot[0]).Where(s => !string.IsNullOrEmpty(s.ProductCode) && s.StockLevel <= threshold))
                {
                    RaiseAlert("LowInventory", slot.SlotNumber, $"Slot {slot.SlotNumber} ({slot.ProductCode}) has {slot.StockLevel} items left (threshold {threshold}).", resendHours, machineId);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to check inventory levels.");
            }

            using (var _context = new DrasaRexClientDbContext(serviceDbOptions))
            {
                // ToList ends the query before the loop, while RaiseAlert opens its own context
                // for each alert. Each failed vending is marked processed whether or not its alert
                // was sent. A second misvend at the same selection within the resend window is
                // therefore marked without a new event. All flags are saved together after the
                // loop.
                foreach (Vending misvend in _context.Vendings.Where(v => !v.Processed && v.Status != vendSuccessStatus).ToList())
                {
                    RaiseAlert("Misvend", misvend.ProductIndex, $"Vend of {misvend.ProductName} from selection {misvend.ProductIndex} at {misvend.VendedOn} failed with status {misvend.Status}.", resendHours, machineId);
                    misvend.Processed = true;
                }
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Builds a zip of the current FMS ads in the given directory. A scratch export folder next
        /// to the assembly is recreated, and ads.json, each ad's data file and the file named by
        /// the Ads_SWF setting are written into it. The folder is then zipped as
        /// Ads_{machineId}_{yyyyMMddHHmm}.zip. That layout, with ads.json at the root and files
        /// under ads, is the one ImportZipFile reads back.
        /// </summary>
        public void ExportAds(string directory)
        {
            string machineId = VmfGetMachineId();
            string workDirectory = Path.Combine(assemblyDirectory, "export");
            string adsDirectory = Path.Combine(workDirectory, "ads");
            try
            {
                if (Directory.Exists(workDirectory))
                {
                    // Clearing the leftovers first keeps files from an earlier export out of this
                    // zip.
                    Directory.Delete(workDirectory, true);
                }
                Directory.CreateDirectory(adsDirectory);

                List<AdvertisementDTO> advertisements = equipmentApiClient.GetAdvertisementsAsync(machineId).Result;
                File.WriteAllText(Path.Combine(workDirectory, "ads.json"), JsonConvert.SerializeObject(advertisements, Formatting.Indented));
                foreach (AdvertisementDTO a in advertisements)
                {
                    logger.LogInformation($"Downloading advertisement ID {a.Id} file {a.Filename} from FMS.");
                    equipmentApiClient.GetDataFileAsync(machineId, a.DataFileGuid, Path.Combine(adsDirectory, a.Filename)).Wait();
                }

                string swf = settingsMgr.Get(SettingNames.Ads_SWF);
                // The file is fetched from the downloads base URI under ConnectUI. A false result
                // only logs a warning, and the zip is still made without the file.
                if (!equipmentApiClient.GetStaticFileAsync(settingsMgr.Get(SettingNames.General_DownloadsBaseURI) + "/ConnectUI/" + swf, new FileInfo(Path.Combine(adsDirectory, swf))).Result)
                {
                    logger.LogWarning($"Required file {swf} could not be downloaded; the export will not hold it.");
                }

                string zipFileName = Path.Combine(directory, $"Ads_{machineId}_{DateTime.Now:yyyyMMddHHmm}.zip");
                // CreateFromDirectory throws if the zip already exists, e.g. for a second export
                // in the same minute; the catch below logs that.
                ZipFile.CreateFromDirectory(workDirectory, zipFileName);
                logger.LogInformation($"Exported {advertisements.Count} advertisements to {zipFileName}.");
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to export advertisements.");
            }
        }

        #endregion Public methods

        /// <summary>
        /// Sends an event through SendEventToFMS unless an alert with the same subject and
        /// selection number was sent within the last resendHours, then records the send time in the
        /// Alerts table. Example: with resendHours 24, an alert last sent 10 hours ago is skipped
        /// and one sent 30 hours ago is resent. Both sides of the comparison are UTC.
        /// </summary>
        private void RaiseAlert(string subject, int selectionNumber, string body, int resendHours, string machineId)
        {
            using (var _context = new DrasaRexClientDbContext(serviceDbOptions))
            {
                Alert alert = _context.Alerts.FirstOrDefault(a => a.Subject == subject && a.SelectionNumber == selectionNumber);
                if (alert != null && alert.LastSent > DateTime.UtcNow.AddHours(-resendHours))
                {
                    logger.LogDebug($"Alert {subject} for selection {selectionNumber} was already sent at {alert.LastSent} UTC.");
                    return;
                }

                SendEventToFMS(subject, body, machineId);
                if (alert == null)
                {
                    _context.Alerts.Add(alert = new Alert() { Subject = subject, SelectionNumber = selectionNumber });
                }
                alert.LastSent = DateTime.UtcNow;
                _context.SaveChanges();
            }
        }
    }
}
