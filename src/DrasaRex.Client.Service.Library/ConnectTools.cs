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
using System.Xml;
using System.Xml.Serialization;
using DrasaRex.Client.Service.Library;
using TALMEMEX.EquipmentAPI.Client.v3_1;

namespace DrasaRex.Client.Service.Library
{
    /// <summary>
    /// Helper methods to simplify data management tasks with the TALMEMEX core DrasaRex Middleware components (VMF, MSA, etc)
    /// </summary>
    public partial class ConnectTools : IDisposable
    {
        #region Public methods

#pragma warning disable CS1587 // XML comment is not placed on a valid language element

        /// <summary>
        /// <para>
        /// In order to sync with FMS and other machines, this method must be called first.
        /// </para>
        /// <para>
        /// Retrieves currently active advertisments from FMS and creates an advertisement playlist (a specialized type
        /// of an XML file that FlexMedia players can parse and playback) with them based on some things like advertisement display times. Also syncs advertisement media
        /// files to the local machine as well and ensures an up to date image_carousel.swf file is on the machine (that is a FlexMedia requirement).
        /// </para>
        /// </summary>
        /// <param name="advertisements">A hardcoded list of advertisements to use to sync. This is useful if you would
        /// like to bypass a request to FMS which will return the latest ads, but instead you would rather use one you have 
        /// already obtained.</param>
        /// <param name="advertisementMediaSourceDirectory">If you would like to use ad media media from some location other 
        /// than FMS, specify that path here</param>
        /// <param name="machineId">The machine ID to report back to FMS that the sync took place, and the machine ID that will
        /// be used to report problems back to FMS. If null, we'll assume this is being ran from the machine we're syncing.</param>
        public void SyncAds(List<AdvertisementDTO> advertisements, DirectoryInfo advertisementMediaSourceDirectory = null, string machineId = null)
        {
            DoVmfApiCheck();

            // A null or empty machineId is replaced by the ID VMF reports. The resolved ID is used
            // for FMS downloads and for events sent to FMS.
            if (string.IsNullOrEmpty(machineId))
            {
                machineId = VmfGetMachineId();
            }

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops XmlSerializer from adding the
            // xmlns:xsi and xmlns:xsd attributes to the root element.
            ns.Add("", "");
            XmlSerializer s = new XmlSerializer(typeof(Playlist));
            XmlWriterSettings settings = new XmlWriterSettings();
            Playlist runningPlaylist = null;
            Playlist newPlaylist = null;

            string AdsSWFDestPath = string.Empty;
            string PlaylistsPath = string.Empty;
            string playlistFileName = string.Empty;
            string runningPlaylistFileName = string.Empty;
            string newPlaylistFileName = string.Empty;
            string mediaFileDestPath = string.Empty;

            string AdsSWFSourceURI = string.Empty;
            string AdsSWFSourceMachinePath = string.Empty;

            // The playlist is written without an XML declaration line.
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;

            //This is a hardcoded FlexMedia Player name
            //where the swf file is placed, which it runs
            playlistFileName = "999_1D.xml";
            // Both ".." segments climb from productMediaDirectory. For example, if
            // productMediaDirectory is C:\a\b\c, PlaylistsPath resolves to C:\a\ps and
            // mediaFileDestPath resolves to C:\a\b.
            PlaylistsPath = Path.Combine(productMediaDirectory, "..", "..", "ps");
            // The new playlist is built in assemblyDirectory and only moved into PlaylistsPath
            // once it is complete.
            newPlaylistFileName = Path.Combine(assemblyDirectory, playlistFileName);
            runningPlaylistFileName = Path.Combine(PlaylistsPath, playlistFileName);
            mediaFileDestPath = Path.Combine(productMediaDirectory, "..");
            string newPlaylistBackupDirectory = Path.Combine(assemblyDirectory, "backups");


            try
            {
                if (!Directory.Exists(newPlaylistBackupDirectory))
                {
                    logger.LogDebug("Attempting to create missing backup directory " + newPlaylistBackupDirectory + ".");
                    Directory.CreateDirectory(newPlaylistBackupDirectory);
                }

                AdsSWFDestPath = settingsMgr.Get(SettingNames.Ads_SWF);
                AdsSWFSourceURI = settingsMgr.Get(SettingNames.General_DownloadsBaseURI) + "/ConnectUI/" + AdsSWFDestPath;
                // The carousel file sits in the same folder as the ad media files written below:
                // the parent of productMediaDirectory.
                AdsSWFSourceMachinePath = Path.Combine(productMediaDirectory, "..", AdsSWFDestPath); //ex. C:\flexmedia_player\media_backgrounds\image_carousel.swf

                //We ALWAYS need to have the image carousel! (because the ads live inside it)
                if (!File.Exists(AdsSWFSourceMachinePath))
                {
                    // When a source directory is given, there is never a fallback to FMS. A
                    // carousel file missing from that directory aborts the sync before any
                    // playlist file is changed.
                    if (advertisementMediaSourceDirectory != null) //you said you were going to find it yourself, fine, I'll trust you
                    {
                        //Determine whether the file exists already, and if not, go get it
                        logger.LogInformation("Required file " + AdsSWFSourceMachinePath + " is missing. Checking for it in advertisementMediaSourceDirectory " + advertisementMediaSourceDirectory.FullName + ".");
                        if (File.Exists(Path.Combine(advertisementMediaSourceDirectory.FullName, AdsSWFDestPath)))
                        {
                            logger.LogInformation("About to copy file " + Path.Combine(advertisementMediaSourceDirectory.FullName, AdsSWFDestPath) + " to " + AdsSWFSourceMachinePath + ".");
                            File.Copy(Path.Combine(advertisementMediaSourceDirectory.FullName, AdsSWFDestPath), AdsSWFSourceMachinePath, true);
                        }
                        else
                        {
                            logger.LogError("Required file " + AdsSWFDestPath + " could not be found in the advertisementMediaSourceDirectory directory! Aborting advertisement sync.");
                            return;
                        }
                    }
                    else //otherwise, go out and get the backgrounds from FMS)
                    {
                        logger.LogInformation("Required file " + AdsSWFSourceMachinePath + " is missing. Requesting it from " + AdsSWFSourceURI + ".");
                        try
                        {
                            // .Result blocks on the download, and any failure inside it surfaces
                            // as an AggregateException caught below. Both a false result and an
                            // exception abort the sync before the running playlist is touched.
                            if(!equipmentApiClient.GetStaticFileAsync(AdsSWFSourceURI, new FileInfo(AdsSWFSourceMachinePath)).Result)
                            {
                                logger.LogError("Failed to download required file from " + AdsSWFSourceURI + "! Aborting advertisement sync.");
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.LogError(ex, "Failed to download required file from " + AdsSWFSourceURI + "! Aborting advertisement sync.");
                            return;
                        }
                    }
                }

                //Get the currently running playlist
                if (File.Exists(runningPlaylistFileName))
                {
                    using (StreamReader reader = new StreamReader(runningPlaylistFileName))
                    {
                        // The reader only opens the file; deserialization reads the underlying
                        // stream directly.
                        runningPlaylist = (Playlist)s.Deserialize(reader.BaseStream);
                    }
                }
                else
                {
                    runningPlaylist = GetRunningPlaylist();
                }

                int imageDurationSeconds = 0;
                int screensaverIdleTimeoutSeconds = 0;
                // Only a value that is not an integer falls back to the defaults of 30 and 60
                // seconds. Any parsed integer, including zero or a negative number, is passed to
                // the playlist as is.
                if (!Int32.TryParse(settingsMgr.Get(SettingNames.Ads_ImageDurationSeconds), out imageDurationSeconds))
                {
                    logger.LogError(string.Format("Unable to parse {0} value {1} into a usable integer. Using default value: 30.", SettingNames.Ads_ImageDurationSeconds, settingsMgr.Get(SettingNames.Ads_ImageDurationSeconds)));
                    imageDurationSeconds = 30;
                }
                if (!Int32.TryParse(settingsMgr.Get(SettingNames.Ads_ScreensaverTimeoutSeconds), out screensaverIdleTimeoutSeconds))
                {
                    logger.LogError(string.Format("Unable to parse {0} value {1} into a usable integer. Using default value: 60.", SettingNames.Ads_ScreensaverTimeoutSeconds, settingsMgr.Get(SettingNames.Ads_ScreensaverTimeoutSeconds)));
                    screensaverIdleTimeoutSeconds = 60;
                }

                // The playlist always lists every advertisement passed in. A media file that fails
                // to copy or download below is only logged and does not remove that ad from the
                // playlist.
                newPlaylist = new Playlist(AdsSWFDestPath, imageDurationSeconds, screensaverIdleTimeoutSeconds, advertisements);

                foreach (AdvertisementDTO a in advertisements)
                {
                    // An ad without a MIME type, or with one that has no slash, gets no media
                    // sync. The file extension is the MIME subtype: for example, "image/png" with
                    // DataFileGuid G becomes "G.png", and "image/svg+xml" becomes "G.svg+xml".
                    if (!String.IsNullOrEmpty(a.MimeType) && a.MimeType.Contains("/"))
                    {
                        mediaFileDestPath = Path.Combine(productMediaDirectory, "..", string.Format("{0}.{1}", a.DataFileGuid, a.MimeType.Split('/')[1]));

                        // Presence is checked by name only, so an existing media file is never
                        // refreshed.
                        if (!File.Exists(mediaFileDestPath))
                        {
                            if (advertisementMediaSourceDirectory != null)
                            {
                                // The source is looked up by a.Filename, but the copy is named by
                                // GUID and subtype, so the two names usually differ.
                                if (File.Exists(Path.Combine(advertisementMediaSourceDirectory.FullName, a.Filename)))
                                {
                                    logger.LogInformation(string.Format("Copying advertisement ID {0} file ({1} bytes) from {2} to {3}.", a.Id, a.SizeInBytes, Path.Combine(advertisementMediaSourceDirectory.FullName, a.Filename), mediaFileDestPath));
                                    File.Copy(Path.Combine(advertisementMediaSourceDirectory.FullName, a.Filename), mediaFileDestPath, true);
                                }
                                else
                                {
                                    logger.LogError("File " + Path.Combine(advertisementMediaSourceDirectory.FullName, a.Filename) + " does not exist! Skipping copy operation to " + mediaFileDestPath + ".");
                                }
                            }
                            else
                            {
                                logger.LogInformation(string.Format("Downloading advertisement ID {0} file ({1} bytes) from FMS to {2}.", a.Id, a.SizeInBytes, mediaFileDestPath));
                                try
                                {
                                    // A failed download is logged and the loop moves on to the
                                    // next ad. The playlist is still written and installed
                                    // afterwards.
                                    equipmentApiClient.GetDataFileAsync(machineId, a.DataFileGuid, mediaFileDestPath).Wait();
                                }
                                catch (Exception ex)
                                {
                                    logger.LogError(ex, string.Format("Failed to get data file GUID {0} from FMS. Ad will likely not render properly.", a.DataFileGuid));
                                }
                            }
                        }
                    }
                }

                //We write the started new playlist to a temp file then move it once it's complete so flexmedia doesn't try to read it prematurely
                logger.LogDebug("Writing new playlist from FMS to temporary path " + newPlaylistFileName + ".");
                using (StreamWriter writer = new StreamWriter(newPlaylistFileName))
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                    {
                        s.Serialize(xmlWriter, newPlaylist, ns);
                    }
                }

                //Backup any old playlists, then delete them
                string[] playlistFilePaths = Directory.GetFiles(PlaylistsPath);
                // Every top-level file in PlaylistsPath except the one named playlistFileName
                // (compared case-insensitively) is copied into the backups folder, overwriting any
                // backup of the same name, and then deleted. Subdirectories are not touched.
                foreach (string playlistFilePath in playlistFilePaths)
                {
                    if (!playlistFileName.Equals(Path.GetFileName(playlistFilePath), StringComparison.OrdinalIgnoreCase))
                    {
                        logger.LogInformation("Backing up file " + playlistFilePath + " to " + Path.Combine(newPlaylistBackupDirectory, Path.GetFileName(playlistFilePath)) + ".");
                        File.Copy(playlistFilePath, Path.Combine(newPlaylistBackupDirectory, Path.GetFileName(playlistFilePath)), true);

                        logger.LogInformation("Deleting file " + playlistFilePath + ".");
                        File.Delete(playlistFilePath);
                    }
                }
                // The running playlist is deleted before the move because File.Move throws when
                // the destination already exists. When runningPlaylist came from
                // GetRunningPlaylist and no file is there, File.Delete on a missing path does not
                // throw.
                if (runningPlaylist != null)
                {
                    logger.LogInformation("Deleting file " + runningPlaylistFileName + ".");
                    File.Delete(runningPlaylistFileName);
                }
                logger.LogInformation("Moving file " + newPlaylistFileName + " to " + runningPlaylistFileName + ".");
                File.Move(newPlaylistFileName, runningPlaylistFileName);
            }
            catch (AdConfigException aex)
            {
                // Only AdConfigException is reported to FMS, and only when suppressFMSComms is
                // off. Every exception raised inside the try is logged and never rethrown; code
                // before the try can still throw to the caller.
                if (!suppressFMSComms)
                {
                    SendEventToFMS("AdConfigError", aex.Message, machineId);
                }
                logger.LogError(aex, "Ad configuration exception!");
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Fatal exception attempting to sync ads.");
            }
        }

        /// <summary>
        /// <para>
        /// In order to sync badge data with FMS and other machines, this is how it should be done.
        /// </para>
        /// <para>
        /// Requests badge data from FMS that has been updated since either the last time your machine said it could rightfully
        /// request badge updates from FMS, or the default timespan of one year in the past. FMS will return badges that
        /// have been either updated or inserted since that given time.
        /// </para>
        /// </summary>
        /// <param name="badgeDataCsvFileToImport">If null, this method queries the machine's DB for the last time it requested for the current
        /// badge data and uses that value to request an updated list of badge data from FMS. It will then write the updated data to the given machine's
        /// current badge data (the file configured in MSA payment settings file.)</param>
        public void SyncBadges(FileInfo badgeDataCsvFileToImport = null, string machineId = null)
        {
            DoVmfApiCheck();

            if (string.IsNullOrEmpty(machineId))
            {
                machineId = VmfGetMachineId();
            }

            // The default lookback is one year before the local current time. It is used when no
            // LastBadgeCheck job state exists.
            DateTime lastUpdateRequested = (DateTime.Now).AddYears(-1);
            string lastBadgeCheckSettingName = "LastBadgeCheck";
            string backupBadgeDataCsvFileToOverwrite = string.Empty;
            string badgeDataCsvFileToOverwrite = string.Empty;
            string BadgeDataCsvContent = string.Empty;
            int backupMaxDays = 30;

            try
            {
                // A missing or non-integer setting keeps backups for 30 days.
                if (!Int32.TryParse(settingsMgr.Get(SettingNames.MSA_MaxDaysOfBadgeBackupsToKeep), out backupMaxDays))
                {
                    backupMaxDays = 30;
                }

                using (var _context = new DrasaRexClientDbContext(serviceDbOptions))
                {
                    logger.LogDebug("About to check when the last badge check was performed.");
                    // The value stored under this name is written with DateTime.UtcNow.ToString()
                    // and read back with DateTime.TryParse. Both use the current culture, so the
                    // round trip depends on that culture staying the same.
                    string lastUpdateRequestedStr = _context.JobStates.AsQueryable().Where(s => s.Name == lastBadgeCheckSettingName).Select(s => s.Value).FirstOrDefault();

                    if (!String.IsNullOrEmpty(lastUpdateRequestedStr))
                    {
                        logger.LogDebug("Last badge check determined to be " + lastUpdateRequestedStr + " UTC.");
                        DateTime.TryParse(lastUpdateRequestedStr, out lastUpdateRequested);
                    }
                    else
                    {
                        logger.LogDebug(string.Format("A last badge check could not be determined for this machine. Using default value: {0} UTC.", lastUpdateRequested));
                    }
                }

                logger.LogDebug("Retrieving MsaGeneric_File setting from local MSA payment provider configuration file.");
                badgeDataCsvFileToOverwrite = settingsMgr.Get(SettingNames.VMF_MsaGeneric_File);
                // The target badge file must already exist; this method never creates it.
                if (String.IsNullOrEmpty(badgeDataCsvFileToOverwrite))
                {
                    logger.LogError("The MSA authorization file path is not configured or could not be read. Aborting badge sync!");
                    return;
                }
                if (!File.Exists(badgeDataCsvFileToOverwrite))
                {
                    logger.LogError("The configured MSA authorization file (" + badgeDataCsvFileToOverwrite + ") could not be found. Aborting badge sync!");
                    return;
                }

                // With an import file, FMS is not queried and BadgeDataCsvContent stays empty, so
                // the two branches below are mutually exclusive.
                if (badgeDataCsvFileToImport != null) //this means don't look in FMS, use this file, skip all the calls to FMS
                {
                    logger.LogInformation("Importing badge data from file " + badgeDataCsvFileToImport.FullName + ".");
                }
                else
                {
                    logger.LogDebug($"Requesting badge data that has changed since {lastUpdateRequested} from FMS.");
                    try
                    {
                        // If this request fails, the method returns before any backup, write or
                        // timestamp update, so the next run asks for the same window again.
                        BadgeDataCsvContent = equipmentApiClient.GetBadgesAsync(machineId, lastUpdateRequested).Result;
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, "Failed to get badges from FMS. Aborting sync badges operation.");
                        return;
                    }

                    // An empty response skips the backup and the write, but the LastBadgeCheck
                    // timestamp is still advanced further down.
                    if (BadgeDataCsvContent.Length == 0)
                    {
                        logger.LogDebug("FMS returned no updated badge data.");
                    }
                    else
                    {
                        logger.LogDebug($"FMS returned ~{BadgeDataCsvContent.Length} bytes of updated badge data.");
                    }
                }

                //if we are getting new badge data in any way, let's back the old one up first
                if (BadgeDataCsvContent != String.Empty || badgeDataCsvFileToImport != null)
                {
                    if (File.Exists(badgeDataCsvFileToOverwrite))
                    {
                        // The timestamp has minute resolution, so two syncs within the same minute
                        // overwrite the same backup file.
                        backupBadgeDataCsvFileToOverwrite = badgeDataCsvFileToOverwrite + "." + DateTime.Now.ToString("yyyyMMddHHmm") + ".bak";
                        logger.LogDebug("Backing up file " + badgeDataCsvFileToOverwrite + " to " + backupBadgeDataCsvFileToOverwrite + ".");
                        File.Copy(badgeDataCsvFileToOverwrite, backupBadgeDataCsvFileToOverwrite, true);
                        // File.Copy keeps the source's last write time, so the backup is stamped
                        // with the current time here. Otherwise a backup of a badge file untouched
                        // for more than backupMaxDays would be deleted by the cleanup loop at the
                        // end of this same run.
                        File.SetLastWriteTime(backupBadgeDataCsvFileToOverwrite, DateTime.Now);
                    }
                }

                //Now, overwrite the badge data!
                if (BadgeDataCsvContent != String.Empty)
                {
                    logger.LogInformation("Writing updated badge data from FMS to file " + badgeDataCsvFileToOverwrite + ".");
                    File.WriteAllText(badgeDataCsvFileToOverwrite, BadgeDataCsvContent);
                    logger.LogDebug("Sending BadgesRefreshed event to FMS.");
                    // This event is sent regardless of suppressFMSComms. The import branch below
                    // checks that flag.
                    SendEventToFMS("BadgesRefreshed", $"{BadgeDataCsvContent.Length} bytes written to {badgeDataCsvFileToOverwrite}", machineId);
                }
                else if (badgeDataCsvFileToImport != null)
                {
                    logger.LogInformation($"Copying badge data from {badgeDataCsvFileToImport.FullName} to {badgeDataCsvFileToOverwrite}.");
                    File.Copy(badgeDataCsvFileToImport.FullName, badgeDataCsvFileToOverwrite, true);

                    if (!suppressFMSComms)
                    {
                        // The size reported is that of the imported file.
                        SendEventToFMS("BadgesRefreshed", $"{badgeDataCsvFileToImport.Length} bytes written to {badgeDataCsvFileToOverwrite}", machineId);
                    }
                }

                //Update the last badge check
                using (var _context = new DrasaRexClientDbContext(serviceDbOptions))
                {
                    JobState LastBadgeCheckUTC = _context.JobStates.AsQueryable().Where(s => s.Name == lastBadgeCheckSettingName).FirstOrDefault();

                    logger.LogDebug($"Setting last badge check value to: {DateTime.UtcNow} UTC.");

                    if (LastBadgeCheckUTC != null)
                    {
                        LastBadgeCheckUTC.Value = DateTime.UtcNow.ToString();
                        LastBadgeCheckUTC.LastUpdated = DateTime.UtcNow;
                    }
                    else
                    {
                        _context.JobStates.Add(new JobState() { Name = lastBadgeCheckSettingName, Value = DateTime.UtcNow.ToString(), Created = DateTime.UtcNow, LastUpdated = DateTime.UtcNow });
                    }

                    _context.SaveChanges();
                }

                //Delete old badge data backup files
                string[] files = Directory.GetFiles(Path.GetDirectoryName(badgeDataCsvFileToOverwrite), "*.bak");
                foreach (string file in files)
                {
                    if ((DateTime.Now - File.GetLastWriteTime(file)).TotalDays > backupMaxDays)
                    {
                        logger.LogInformation("Deleting old badge backup file " + file);
                        File.Delete(file);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "A fatal exception occurred while attempting a badge sync.");
            }
        }

        /// <summary>
        ///<para> 
        /// In order to sync product categories with FMS and other machines, this is how it should be done.
        /// Orphaned categories left over on the local machine will NOT be removed by this method, but they wont get picked up
        /// by customers anyway since product categories that they check to see if they have products in come from FMS.
        /// </para>
        /// <para>
        /// Requests a list of all products categories in FMS from the Equipment API (EQAPI) and uses that list to update all products categories it can
        /// via VMF's AddProductCategory method.
        /// </para>
        /// </summary>
        /// <param name="productCategoriesJsonFile">If a file [and ONLY a file] is specified, this method uses that file to populate the data in VMF and doesn't request anything from FMS at all. This is useful if a machine cannot connect to FMS.</param>
        ///<param name="machineId">The machine ID to use to report back to FMS that the sync took place, and the machine ID that will
        /// be used to report problems back to FMS. If null, we'll assume this is being ran from the machine we're syncing.</param>
        public void SyncProductCategories(FileInfo productCategoriesJsonFile = null, string machineId = null)
        {
            DoVmfApiCheck();

            if (string.IsNullOrEmpty(machineId))
            {
                machineId = VmfGetMachineId();
            }

            List<ProductCategoryDTO> productCategoryDTOs = new List<ProductCategoryDTO>();

            if (productCategoriesJsonFile != null) //this means don't look in FMS, use this file, skip all the calls to FMS
            {
                logger.LogInformation("Attempting to import product categories from file " + productCategoriesJsonFile.FullName + ".");
                try
                {
                    // A file containing the JSON literal null deserializes to null, which the
                    // check below treats as zero categories.
                    productCategoryDTOs = JsonConvert.DeserializeObject<List<ProductCategoryDTO>>(File.ReadAllText(productCategoriesJsonFile.FullName));
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Fatal exception deserializing file " + productCategoriesJsonFile.FullName + ".");
                    return;
                }
            }
            else
            {
                //Request data from FMS
                logger.LogInformation("Attempting to retrieve product categories from FMS.");
                try
                {
                    productCategoryDTOs = GetProductCategoriesFromFMS(machineId);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Failed to get product categories from FMS. Aborting sync product categories operation.");
                    return;
                }
            }

            //Now, populate the VMF tables with the product category data

            if (productCategoryDTOs != null && productCategoryDTOs.Count > 0)
            {
                logger.LogInformation(string.Format("Synchronizing {0} product categories to local machine", productCategoryDTOs.Count));
                foreach (ProductCategoryDTO productCategory in productCategoryDTOs)
                {
                    // Each category is added first and falls back to an update when VMF reports
                    // ProductCategoryAlreadyExists. Any other result is logged and skipped.
                    // Categories absent from the list are left in VMF. This method has no outer
                    // handler, so exceptions from the VMF calls reach the caller.
                    VmfDataServiceV287Reference.AddProductCategoryResponse r = VmfAddProductCategory(new VmfDataServiceV287Reference.ProductCategoryBase() { Id = productCategory.Id, Name = productCategory.Name });

                    if (r.Result == VmfDataServiceV287Reference.AddProductCategoryResponseResult.Success)
                    {
                        logger.LogInformation(string.Format("Added new product category [ID: {0}] [Name: {1}]", productCategory.Id, productCategory.Name));
                        continue;
                    }

                    if (r.Result == VmfDataServiceV287Reference.AddProductCategoryResponseResult.ProductCategoryAlreadyExists)
                    {
                        VmfDataServiceV287Reference.UpdateProductCategoryResponse u = VmfUpdateProductCategory(new VmfDataServiceV287Reference.ProductCategoryBase() { Id = productCategory.Id, Name = productCategory.Name });

                        if (u.Result == VmfDataServiceV287Reference.UpdateProductCategoryResponseResult.Success)
                        {
                            logger.LogInformation(string.Format("Updated product category [ID: {0}] [Name: {1}]", productCategory.Id, productCategory.Name));
                        }
                        else
                        {
                            logger.LogWarning(string.Format("Product category \"{0}\" not updated.  Reason: {1} ({2})", productCategory.Name, u.ErrorMessage, u.Result));
                        }
                        continue;
                    }
                    else
                    {
                        logger.LogWarning(string.Format("Product category \"{0}\" not added/updated.  Reason: {1} ({2})", productCategory.Name, r.ErrorMessage, r.Result));
                    }
                }
            }
            else
            {
                logger.LogInformation("Synchronizing 0 product categories to local machine");
            }
        }

        /// <summary>
        /// <para>
        /// In order to sync products with FMS and other machines, this is how it should be done.
        /// </para>
        /// <para>
        /// Takes parameters for the locations of product data, product image data, product category data and product images
        /// files, and uses this data to populate the data in VMF and copies product images to where they should live on the machine.
        /// </para>
        /// </summary>
        /// <param name="productsJsonFile">The file containing product data to use to overwrite the production data in VMF.</param>
        /// <param name="productImagesJsonFile">The file containing product image data to use to overwrite the product image data in VMF.</param>
        /// <param name="productCategoriesJsonFile">The file containing product category data to use to overwrite the product category data in VMF.</param>
        /// <param name="productImagesDirectory">The directory containing the product images that this product data points to.</param>
        ///<param name="machineId">The machine ID to use to report back to FMS that the sync took place, and the machine ID that will
        /// be used to report problems back to FMS. If null, we'll assume this is being ran from the machine we're syncing.</param>
        public void SyncProducts(FileInfo productsJsonFile, FileInfo productImagesJsonFile, FileInfo productCategoriesJsonFile, DirectoryInfo productImagesDirectory, string machineId = null)
        {
            DoVmfApiCheck();

            if (string.IsNullOrEmpty(machineId))
            {
                machineId = VmfGetMachineId();
            }

            List<ProductDTO> productDTOs = null;
            List<ProductImageDTO> productImageDTOs = null;
            List<ProductCategoryDTO> productCategoryDTOs = null;
            try
            {
                // A null FileInfo throws here inside the try and is logged like a parse failure. A
                // file that deserializes to null is passed on as null.
                productDTOs = JsonConvert.DeserializeObject<List<ProductDTO>>(File.ReadAllText(productsJsonFile.FullName));
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Fatal exception attempting to deserialize products JSON file. Aborting products sync.");
                return;
            }

            try
            {
                productImageDTOs = JsonConvert.DeserializeObject<List<ProductImageDTO>>(File.ReadAllText(productImagesJsonFile.FullName));
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Fatal exception attempting to deserialize product images JSON file. Aborting products sync.");
                return;
            }

            try
            {
                productCategoryDTOs = JsonConvert.DeserializeObject<List<ProductCategoryDTO>>(File.ReadAllText(productCategoriesJsonFile.FullName));
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Fatal exception attempting to deserialize product categories JSON file. Aborting products sync.");
                return;
            }

            // The three lists and productImagesDirectory are passed on unchanged;
            // productImagesDirectory may be null.
            SyncProducts(productDTOs, productImageDTOs, productCategoryDTOs, productImagesDirectory, machineId);
        }

        /// <summary>
        /// <para>
        /// In order to sync products with FMS and other machines when you want to use the default behavior, use this method.
        /// </para>
        /// <para>
        /// Retrieves product data, product image data, and product category data, then uses that data to populate the data in VMF and copies product images to where they should live on the machine.
        /// </para>
        /// </summary>
        ///<param name="machineId">The machine ID to use to report back to FMS that the sync took place, and the machine ID that will
        /// be used to report problems back to FMS. If null, we'll assume this is being ran from the machine we're syncing.</param>
        public void SyncProducts(string machineId = null)
        {
            DoVmfApiCheck();

            if (string.IsNullOrEmpty(machineId))
            {
                machineId = VmfGetMachineId();
            }

            List<ProductDTO> productDTOs = null;
            List<ProductImageDTO> productImageDTOs = null;
            List<ProductCategoryDTO> productCategoryDTOs = null;

            //Request data from FMS
            try
            {
                // The three requests run in order, and any failure aborts before anything is
                // written to VMF.
                productDTOs = GetProductsFromFMS(machineId);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to get products from FMS. Aborting sync products operation.");
                return;
            }

            try
            {
                productImageDTOs = GetProductImagesFromFMS(machineId);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to get product images from FMS. Aborting sync products operation.");
                return;
            }

            try
            {
                productCategoryDTOs = GetProductCategoriesFromFMS(machineId);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to get product categories from FMS. Aborting sync products operation.");
                return;
            }

            // No image directory is passed when the data comes from FMS.
            SyncProducts(productDTOs, productImageDTOs, productCategoryDTOs, null, machineId);
        }


#pragma warning restore CS1587 // XML comment is not placed on a valid language element

        #endregion Public methods



    }
}
