/*
 * Keeps the client's named settings in a SQLite file beside the executing assembly and keeps them
 * in step with a remote equipment API. The constructor builds the connection options and then runs
 * InitDatabase, which migrates the schema, deletes a fixed list of retired names, and seeds or
 * tops up rows from the two built-in default lists. Get and Set read and write single rows,
 * falling back to those lists when a row is missing, and VMF_ settings are re-read from XML config
 * files on every Get. Each change is followed by IncrementRevision, which raises the revision on
 * every row, and SyncSettings compares that revision with the remote one to decide whether to send
 * local values or overwrite them through ApplySettingsToLocalDatabase. Every operation opens its
 * own short-lived DbContext, so no tracked entities survive between calls.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using TALMEMEX.EquipmentAPI.Client.v3_1;
using System.IO;
using Middleware.DataModel.DTO;
using Middleware.DataModel.DTO.v3;

namespace DrasaRex.Client.Service.Library
{
    /// <summary>
    /// Holds no cached setting values: each read or write opens a new DrasaRexClientDbContext from
    /// settingsDbOptions, so callers see whatever is stored at the moment of the call.
    /// </summary>
    public class SettingsManager
    {        
        #region Public Properties        
        /// <summary>
        /// Reads the Revision column of the first row the query returns; IncrementRevision and
        /// ApplySettingsToLocalDatabase update every row together, so that row stands for the
        /// table. On an empty table FirstOrDefault yields 0, so the -1 start value is overwritten
        /// rather than returned, and database errors propagate to the caller.
        /// </summary>
        public int Revision
        {
            get
            {
                int revision = -1;

                using (DrasaRexClientDbContext context = new DrasaRexClientDbContext(settingsDbOptions))
                {
                    revision = context.Settings.AsQueryable().Select(s => s.Revision).FirstOrDefault();
                }

                return revision;
            }
        }
        #endregion

        #region Public Static Properties
        /// <summary>
        /// Rebuilt on each access, so every call returns new DTOs stamped with the current UTC time
        /// and defaultRevisionNumber, and callers may change the list without affecting later
        /// reads. All three entries have IsLocal false, which is the group SyncSettings sends on a
        /// full sync. It can be static because, unlike DefaultLocalSettings, it reads no files and
        /// logs nothing.
        /// </summary>
        public static List<EquipmentSettingDTO> DefaultNonLocalSettings
        {
            get
            {
                List<EquipmentSettingDTO> settings = new List<EquipmentSettingDTO>();

                // One timestamp for the whole list, so Created and LastUpdated are equal on every
                // default built in this call.
                DateTime now = DateTime.UtcNow;

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = false,
                    LastUpdated = now,
                    Name = SettingNames.Ads_ImageDurationSeconds.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "30"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = false,
                    LastUpdated = now,
                    Name = SettingNames.Ads_ScreensaverTimeoutSeconds.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "60"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = false,
                    LastUpdated = now,
                    Name = SettingNames.Ads_SWF.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "ItvmLoader2_4_0_6_0.swf"
                });

                return settings;
            }
        }

        /// <summary>
        /// Returns the IsLocal defaults, rebuilt on every access like DefaultNonLocalSettings. It
        /// has to be an instance property because the six VMF_ entries call GetVmfSetting, so every
        /// access reads the VMF config files from disk and logs through this instance. Get, Set,
        /// SetMultiple and InitDatabase all evaluate it, in some paths more than once per call, so
        /// each evaluation repeats those file reads.
        /// </summary>
        public List<EquipmentSettingDTO> DefaultLocalSettings
        {
            get
            {
                // Serves both as the stored default for General_ProductMediaDirectory and as the
                // base from which GetVmfSetting finds the VMF config files for the defaults below,
                // so a fresh database starts with the two consistent.
                string productMediaDirectory = "C:\\FenleNix\\data\\media\\Products\\";

                List<EquipmentSettingDTO> settings = new List<EquipmentSettingDTO>();

                DateTime now = DateTime.UtcNow;

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.Alerts_ResendHours.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "24"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_Heartbeat.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "3"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_NewInventoryEmailChecks.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "15"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_StatusChecks.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "5"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_SyncAds.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "1440"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_SyncBadges.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "0"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_SyncProducts.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "1440"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_SyncSales.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "2"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.DurationMin_SyncSettings.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "1440"
                });

                // Stored in GUID text form because SyncSettings reads this setting back through
                // Guid.Parse.
                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.Equipment_Api_Key.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = Guid.Empty.ToString()
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.Equipment_Api_URI.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "https://equipment-api.service.example/"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.General_DownloadsBaseURI.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "https://downloads.service.example"
                });

                // The empty strings here and below are seeded as real rows, so Get returns
                // string.Empty for them from the database rather than through the missing-row
                // fallback.
                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.General_LastInventoryFilenameSent.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = string.Empty
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.General_LastMetadataMD5Hash.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = string.Empty
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.General_ProductMediaDirectory.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = productMediaDirectory
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_BadgeNumIndex.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "0"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_DateIndex.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "0"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_Delimiter.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = string.Empty
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_HasHeaderRow.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "false"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_MaxDaysOfBadgeBackupsToKeep.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "30"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_ReceiptEmail1Index.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "-1"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_ReceiptEmail2Index.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "-1"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_ReceiptEmailCopy.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = string.Empty
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.MSA_TimeIndex.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "0"
                });

                // The VMF_ defaults take the value currently found in the VMF config file when
                // there is one, and the literal third argument otherwise, so a newly seeded table
                // already agrees with those files.
                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.VMF_LowInventoryThreshold.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = GetVmfSetting(VmfSettingNames.LowInventoryThreshold, productMediaDirectory, "3")
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.VMF_MsaGeneric_File.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = GetVmfSetting(VmfSettingNames.MsaGeneric_File, productMediaDirectory, string.Empty)
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.VMF_MsaGeneric_OutputFile.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = GetVmfSetting(VmfSettingNames.MsaGeneric_OutputFile, productMediaDirectory, string.Empty)
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.VMF_SupportProductCount.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = GetVmfSetting(VmfSettingNames.SupportProductCount, productMediaDirectory, "False")
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.VMF_MsaGeneric_LineFormat.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = GetVmfSetting(VmfSettingNames.MsaGeneric_LineFormat, productMediaDirectory, string.Empty)
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.VMF_SendInventoryEmail.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = GetVmfSetting(VmfSettingNames.SendInventoryEmail, productMediaDirectory, "False")
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.ServiceAsNonSystemAccount.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "false"
                });

                settings.Add(new EquipmentSettingDTO()
                {
                    Created = now,
                    IsLocal = true,
                    LastUpdated = now,
                    Name = SettingNames.SendAllReceiptsToSecondaryEmail.ToString(),
                    Revision = defaultRevisionNumber,
                    Value = "false"
                });

                return settings;
            }
        }
        #endregion
        #region Private Fields
        /// <summary>
        /// Directory of the executing assembly, where the SQLite file is placed; when
        /// GetDirectoryName returns null it is empty, and the file name alone then resolves against
        /// the process working directory.
        /// </summary>
        string assemblyDirectory = string.Empty;

        /// <summary>
        /// Built once in the constructor and shared by every context this class creates, so all
        /// methods work on the same database file.
        /// </summary>
        DbContextOptions<DrasaRexClientDbContext> settingsDbOptions;

        private ILogger<SettingsManager> logger;

        /// <summary>
        /// Revision stamped on every default DTO, and therefore the revision of every row seeded
        /// into an empty table.
        /// </summary>
        private static int defaultRevisionNumber = 1;
        #endregion
        #region Constructors
        /// <summary>
        /// Runs InitDatabase before returning, so a constructed manager has a migrated and
        /// populated database unless InitDatabase logged an error; that method catches its own
        /// exceptions, so database problems do not make construction fail.
        /// </summary>
        public SettingsManager(ILogger<SettingsManager> logger)
        {
            this.logger = logger;

            assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "";

            DbContextOptionsBuilder<DrasaRexClientDbContext> optionsBuilder = new DbContextOptionsBuilder<DrasaRexClientDbContext>();

            // Foreign Keys=False turns off SQLite foreign key enforcement for these connections,
            // and Data Source names the .db file beside the assembly, which Migrate creates if it
            // does not exist.
            string sqliteDbPath = "Foreign Keys=False;Data Source=" + Path.Combine(assemblyDirectory, "DrasaRex.Client.Service.Library.db");

            settingsDbOptions = optionsBuilder.UseSqlite(sqliteDbPath).Options;

            InitDatabase();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the stored value, or string.Empty when neither a row nor a default exists or
        /// when an exception is caught. A missing row is created from the defaults and the revision
        /// raised, and an existing VMF_ row is compared with its config file and rewritten when
        /// they differ, so a read can write to the database and change Revision.
        /// </summary>
        public string Get(SettingNames settingName)
        {
            string value = string.Empty;
            Setting? setting = null;

            try
            {
                logger.LogDebug($"Attempting to retrieve setting {settingName}.");

                using (var context = new DrasaRexClientDbContext(settingsDbOptions))
                {
                    // AsNoTracking keeps the plain read path free of change tracking; the VMF
                    // branch below attaches the row explicitly when it has to save a change.
                    setting = context.Settings.AsQueryable().Where(s => s.Name == settingName.ToString()).AsNoTracking().FirstOrDefault();

                    if (setting != null)
                    {
                        // VMF_ rows mirror entries in external config files that can change
                        // outside this program, so each read checks the file and brings the stored
                        // copy up to date.
                        if(settingName.ToString().StartsWith("VMF_"))
                        {
                            // Substring(4) drops the four-character VMF_ prefix, e.g.
                            // VMF_SendInventoryEmail becomes SendInventoryEmail, which Enum.Parse
                            // must find in VmfSettingNames; an unmatched name throws into the
                            // outer catch and Get returns string.Empty.
                            string vmfSettingName = settingName.ToString().Substring(4);                       

                            // General_ProductMediaDirectory has no VMF_ prefix, so this nested Get
                            // cannot recurse further; it opens its own context while this one is
                            // still open.
                            string productMediaDirectory = Get(SettingNames.General_ProductMediaDirectory);                           

                            string defaultValue = string.Empty;

                            // Passing the seeded default means a missing file or key resolves to
                            // the value the row would have been created with, so the comparison
                            // below does not report a change in that case.
                            EquipmentSettingDTO? defaultLocalSetting = DefaultLocalSettings.Where(x => x.Name == settingName.ToString()).FirstOrDefault();

                            if (defaultLocalSetting != null)
                            {
                                defaultValue = defaultLocalSetting.Value;
                            }                            

                            string currentVmfSetting = GetVmfSetting((VmfSettingNames)Enum.Parse(typeof(VmfSettingNames), vmfSettingName), productMediaDirectory, defaultValue);

                            if (currentVmfSetting != setting.Value)
                            {
                                logger.LogInformation("VMF setting " + vmfSettingName + " has changed [Was: " + setting.Value + "] [Now: " + currentVmfSetting + "].");

                                // The row came from a no-tracking query, so it is attached first;
                                // the change tracker then detects the Value and LastUpdated edits
                                // and SaveChanges writes them.
                                context.Attach(setting);

                                setting.Value = currentVmfSetting;
                                setting.LastUpdated = DateTime.UtcNow;

                                context.SaveChanges();

                                // Runs after SaveChanges because IncrementRevision loads the rows
                                // through its own context and sees only saved data; it raises
                                // every row's revision by one.
                                IncrementRevision();
                            }
                        }

                        // Names that contain password in any letter case, and the API key, have
                        // their values kept out of the debug log.
                        if (settingName.ToString().IndexOf("password", StringComparison.OrdinalIgnoreCase) > -1 || settingName == SettingNames.Equipment_Api_Key)
                        {
                            logger.LogDebug($"Value <not_logged_for_security> was found for setting {settingName}.");
                        }
                        else
                        {
                            logger.LogDebug($"Value \"{setting.Value}\" was found for setting {settingName}.");
                        }

                        value = setting.Value;
                    }
                    else
                    {
                        logger.LogDebug($"Setting named {settingName} was not found.  Attempting to retrieve a default value.");

                        // These default lookups ignore case, while Set and SetMultiple match
                        // default names exactly. Both lists are built, and the non-local match
                        // wins when a name is in both.
                        EquipmentSettingDTO? nonLocalSetting = DefaultNonLocalSettings.Where(x => x.Name.Equals(settingName.ToString(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        EquipmentSettingDTO? localSetting = DefaultLocalSettings.Where(x => x.Name.Equals(settingName.ToString(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                        if (nonLocalSetting != null)
                        {
                            logger.LogDebug($"Default value \"{nonLocalSetting.Value}\" was found for setting {settingName}.");

                            value = nonLocalSetting.Value;

                            // The new row takes the table's current revision and is then raised
                            // with every other row, e.g. with the table at 4 the row is added at 4
                            // and all rows end at 5.
                            context.Settings.Add(new Setting()
                            {
                                Created = DateTime.UtcNow,
                                IsLocal = false,
                                LastUpdated = DateTime.UtcNow,
                                Name = settingName.ToString(),
                                Revision = Revision,
                                Value = value
                            });

                            context.SaveChanges();

                            IncrementRevision();
                        }
                        else if (localSetting != null)
                        {
                            logger.LogDebug($"Default value \"{localSetting.Value}\" was found for setting {settingName}.");

                            value = localSetting.Value;

                            context.Settings.Add(new Setting()
                            {
                                Created = DateTime.UtcNow,
                                IsLocal = true,
                                LastUpdated = DateTime.UtcNow,
                                Name = settingName.ToString(),
                                Revision = Revision,
                                Value = value
                            });

                            context.SaveChanges();

                            IncrementRevision();
                        }
                        else
                        {
                            // value stays string.Empty and nothing is written.
                            logger.LogDebug($"No default value value could be found for setting {settingName}.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the caller gets whatever value held at the
                // time, which is string.Empty or a default assigned just before a save that
                // failed.
                logger.LogError(ex, $"Fatal exception retrieving setting {settingName}.");
            }

            return value;
        }

        /// <summary>
        /// Reads one key from the XML config file that belongs to vmfSettingName and returns its
        /// value attribute. defaultValue is returned when the name has no file mapping, the file is
        /// missing, the key is absent, or reading fails. It writes nothing, so storing any
        /// difference is left to Get.
        /// </summary>
        public string GetVmfSetting(VmfSettingNames vmfSettingName, string productMediaDirectory, string defaultValue)
        {
            string value = string.Empty;

            string settingsFilePath = string.Empty;

            value = defaultValue;

            try
            {
                // A trailing separator makes the relative .. segments below start from the media
                // directory itself.
                if(!productMediaDirectory.EndsWith(Path.DirectorySeparatorChar))
                {
                    productMediaDirectory += Path.DirectorySeparatorChar;
                }

                // A name outside these six cases leaves settingsFilePath empty; File.Exists then
                // returns false and defaultValue is returned.
                switch (vmfSettingName)
                {
                    case VmfSettingNames.LowInventoryThreshold:
                    case VmfSettingNames.SupportProductCount:
                    case VmfSettingNames.SendInventoryEmail:
                        // Three .. segments climb from the media directory to three levels above
                        // it, e.g. from X\data\media\Products up to X, whose VmfService folder is
                        // expected to hold user.config.
                        settingsFilePath = Path.Combine(productMediaDirectory, "..", "..", "..", "VmfService", "user.config");
                        break;
                    case VmfSettingNames.MsaGeneric_File:
                    case VmfSettingNames.MsaGeneric_OutputFile:
                    case VmfSettingNames.MsaGeneric_LineFormat:
                        // The three MsaGeneric_ settings come from a provider-specific file under
                        // VmfService\PaymentProviders instead of user.config.
                        settingsFilePath = Path.Combine(productMediaDirectory, "..", "..", "..", "VmfService", "PaymentProviders", "VMF2.MsaProvider.user.config");
                        break;
                }

                logger.LogDebug($"Attempting to read setting \"{vmfSettingName}\" from file {settingsFilePath}.");

                if (File.Exists(settingsFilePath))
                {
                    XmlDocument doc = new XmlDocument();

                    doc.Load(settingsFilePath);

                    // Expects a document whose root element is appSettings, holding add elements
                    // whose key attribute equals the enum member's name.
                    XmlNode node = doc.SelectSingleNode($"/appSettings/add[@key='{vmfSettingName}']");

                    if (node != null)
                    {
                        // An add element without a value attribute makes this line throw; the
                        // catch below logs it and the default is returned.
                        value = node.Attributes["value"].InnerText;
                    }
                    else
                    {
                        logger.LogDebug($"Setting \"{vmfSettingName}\" was not found in file {settingsFilePath}");
                    }
                }
                else
                {
                    logger.LogDebug($"File {settingsFilePath} does not exist. Skipping check for {vmfSettingName} override.");
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Failed to get setting {vmfSettingName} in file {settingsFilePath}.");
            }

            return value;
        }

        /// <summary>
        /// Loads every row, adds one to each Revision and gives all of them one shared LastUpdated,
        /// then saves in a single SaveChanges. Rows at different revisions keep their gap, and an
        /// empty table saves nothing. It has no catch of its own, so database errors reach the
        /// caller after that caller's own save has already completed.
        /// </summary>
        public void IncrementRevision()
        {
            using (DrasaRexClientDbContext context = new DrasaRexClientDbContext(settingsDbOptions))
            {
                var allSettings = context.Settings.AsQueryable().Select(s => s).ToList();

                DateTime now = DateTime.UtcNow;

                foreach (Setting setting in allSettings)
                {
                    setting.Revision++;
                    setting.LastUpdated = now;
                }

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Applies pending migrations, removes retired names, then either seeds all 35 defaults
        /// into an empty table or adds each default missing from a populated one. Seeding leaves
        /// rows at defaultRevisionNumber without an increment, while topping up raises the revision
        /// once at the end if anything was added. Errors are logged and swallowed.
        /// </summary>
        public void InitDatabase()
        {
            try
            {
                // Rows with any of these names are deleted on every start-up.
                string[] deprecatedSettingNames = new string[] { "Middleware_URI", "Middleware_Username", "Middleware_Password", "Equipment_Api_Version" };

                logger.LogDebug("Initializing settings in database.");

                using (DrasaRexClientDbContext context = new DrasaRexClientDbContext(settingsDbOptions))
                {
                    // Migrate creates the database file if needed and applies pending EF Core
                    // migrations, so the Settings table exists before the queries below.
                    context.Database.Migrate();

                    List<Setting> deprecatedSettings = context.Settings.AsQueryable().Where(setting => (deprecatedSettingNames.Contains(setting.Name))).ToList();

                    if (deprecatedSettings.Count > 0)
                    {
                        foreach (var setting in deprecatedSettings)
                        {
                            logger.LogInformation("Deprecated setting " + setting.Name + " was found and is being removed from the local database.");
                        }

                        context.Settings.RemoveRange(deprecatedSettings);
                        context.SaveChanges();
                    }

                    // Counts after the retired rows are removed, so a table that held only retired
                    // names is treated as empty and fully reseeded.
                    if (context.Settings.Count() == 0)
                    {
                        logger.LogInformation("Setting table contains zero entries. About to populate entries with default values.");

                        // The seeded rows copy each DTO field as is, including Revision, so they
                        // start at defaultRevisionNumber and share the DTO timestamps.
                        context.Settings.AddRange(
                            DefaultNonLocalSettings.Select(x => new Setting()
                            {
                                Created = x.Created,
                                IsLocal = x.IsLocal,
                                LastUpdated = x.LastUpdated,
                                Name = x.Name,
                                Revision = x.Revision,
                                Value = x.Value
                            }));

                        context.Settings.AddRange(
                            DefaultLocalSettings.Select(x => new Setting()
                            {
                                Created = x.Created,
                                IsLocal = x.IsLocal,
                                LastUpdated = x.LastUpdated,
                                Name = x.Name,
                                Revision = x.Revision,
                                Value = x.Value
                            }));

                        context.SaveChanges();
                    }
                    else
                    {
                        logger.LogDebug("Setting table contains entries. About to verify that all required entries are present.");

                        bool anySettingsAddedSinceLastQuery = false;

                        // A row counts as present only when both Name and IsLocal match the
                        // default; a row with the same name but the other IsLocal flag does not
                        // count, and a second row is added beside it.
                        foreach (EquipmentSettingDTO settingToFind in DefaultLocalSettings)
                        {
                            if (context.Settings.AsQueryable().Where(s => s.Name == settingToFind.Name && s.IsLocal == true).FirstOrDefault() == null)
                            {
                                logger.LogInformation("Local setting " + settingToFind.Name + " was not found in the database. Adding default value \"" + settingToFind.Value + "\" now.");

                                // Revision is read through a separate context for each addition;
                                // every add is saved straight away, so later lookups in this loop
                                // see it.
                                context.Settings.Add(new Setting()
                                {
                                    Created = settingToFind.Created,
                                    IsLocal = settingToFind.IsLocal,
                                    LastUpdated = settingToFind.LastUpdated,
                                    Name = settingToFind.Name,
                                    Revision = Revision,
                                    Value = settingToFind.Value
                                });

                                context.SaveChanges();

                                anySettingsAddedSinceLastQuery = true;
                            }
                            else
                            {
                                logger.LogDebug("Local setting " + settingToFind.Name + " exists.");
                            }
                        }

                        foreach (EquipmentSettingDTO settingToFind in DefaultNonLocalSettings)
                        {
                            if (context.Settings.AsQueryable().Where(s => s.Name == settingToFind.Name && s.IsLocal == false).FirstOrDefault() == null)
                            {
                                logger.LogInformation("Non-local setting " + settingToFind.Name + " was not found in the database. Adding default value " + settingToFind.Value + " now.");

                                context.Settings.Add(new Setting()
                                {
                                    Created = settingToFind.Created,
                                    IsLocal = settingToFind.IsLocal,
                                    LastUpdated = settingToFind.LastUpdated,
                                    Name = settingToFind.Name,
                                    Revision = Revision,
                                    Value = settingToFind.Value
                                });

                                context.SaveChanges();

                                anySettingsAddedSinceLastQuery = true;
                            }
                            else
                            {
                                logger.LogDebug("Non-local setting " + settingToFind.Name + " exists.");
                            }
                        }

                        // One increment for the whole pass, e.g. three rows added to a table at
                        // revision 6 leave every row at 7.
                        if (anySettingsAddedSinceLastQuery)
                        {
                            IncrementRevision();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Unhandled exception initializing local database.");
            }
        }

        /// <summary>
        /// Writes value to the row named settingName, creating the row when absent if the name
        /// appears in either default list. An existing row is saved and the revision raised even
        /// when the value is unchanged. Unknown names and caught exceptions return false, and
        /// success is set before IncrementRevision, so a failure there is logged but true is still
        /// returned.
        /// </summary>
        public bool Set(SettingNames settingName, string value)
        {
            EquipmentSettingDTO? settingToSet = null;

            bool success = false;

            // Same masking rule as Get: password names and the API key never reach the log with
            // their values.
            string loggedValue = settingName.ToString().IndexOf("password", StringComparison.OrdinalIgnoreCase) > -1 || settingName == SettingNames.Equipment_Api_Key ? "<not_logged_for_security>" : value;

            try
            {
                logger.LogDebug($"About to set setting named {settingName} to value \"{loggedValue}\".");

                using (DrasaRexClientDbContext context = new DrasaRexClientDbContext(settingsDbOptions))
                {
                    // Matches by exact name without regard to IsLocal, so whichever matching row
                    // the query returns first is updated.
                    var settingToUpdate = context.Settings.AsQueryable().Where(s => s.Name == settingName.ToString()).FirstOrDefault();

                    if (settingToUpdate != null)
                    {
                        settingToUpdate.Value = value;
                        settingToUpdate.LastUpdated = DateTime.UtcNow;

                        context.SaveChanges();

                        success = true;

                        IncrementRevision();

                        logger.LogDebug($"Successfully set setting named {settingName} to value \"{loggedValue}\".");
                    }
                    else
                    {
                        // The default list is used only to decide IsLocal for the new row,
                        // checking local defaults first; the stored value is always the caller's
                        // value.
                        settingToSet = DefaultLocalSettings.Where(x => x.Name == settingName.ToString()).FirstOrDefault();

                        if (settingToSet == null)
                        {
                            settingToSet = DefaultNonLocalSettings.Where(x => x.Name == settingName.ToString()).FirstOrDefault();
                        }

                        if (settingToSet != null)
                        {
                            context.Settings.Add(new Setting()
                            {
                                Created = DateTime.UtcNow,
                                IsLocal = settingToSet.IsLocal,
                                LastUpdated = DateTime.UtcNow,
                                Name = settingName.ToString(),
                                Revision = Revision,
                                Value = value
                            });

                            context.SaveChanges();

                            success = true;

                            IncrementRevision();
                        }
                        else
                        {
                            logger.LogError("Set setting failed! Setting named " + settingName.ToString() + " does not appear to be a valid setting name.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Fatal exception updating value for setting {settingName}.");
            }

            return success;
        }

        /// <summary>
        /// Applies all pairs through one context and a single SaveChanges, so the batch is written
        /// together, and raises the revision once only if a value changed or a row was added. Rows
        /// whose stored value already equals the new one are left untouched. Invalid names are
        /// logged and skipped; the result is true whenever the save and any increment complete.
        /// </summary>
        public bool SetMultiple(Dictionary<SettingNames, string> settingsWithValues)
        {
            EquipmentSettingDTO? settingToSet = null;

            bool success = false;

            bool anyValChanges = false;

            try
            {
                using (DrasaRexClientDbContext context = new DrasaRexClientDbContext(settingsDbOptions))
                {
                    foreach (var settingWithValue in settingsWithValues)
                    {
                        var settingToUpdate = context.Settings.AsQueryable().Where(s => s.Name == settingWithValue.Key.ToString()).FirstOrDefault();

                        // When the row exists with the same value the else branch is entered, but
                        // settingToUpdate is not null there, so that pair does nothing.
                        if (settingToUpdate != null && settingToUpdate.Value != settingWithValue.Value)
                        {
                            settingToUpdate.Value = settingWithValue.Value;
                            settingToUpdate.LastUpdated = DateTime.UtcNow;

                            anyValChanges = true;
                        }
                        else
                        {
                            if (settingToUpdate == null)
                            {
                                settingToSet = DefaultLocalSettings.Where(x => x.Name == settingWithValue.Key.ToString()).FirstOrDefault();

                                if (settingToSet == null)
                                {
                                    settingToSet = DefaultNonLocalSettings.Where(x => x.Name == settingWithValue.Key.ToString()).FirstOrDefault();
                                }

                                if (settingToSet != null)
                                {
                                    // The added row is not visible to later queries in this loop
                                    // until SaveChanges; dictionary keys are unique, so no later
                                    // pair looks for it.
                                    context.Settings.Add(new Setting()
                                    {
                                        Created = DateTime.UtcNow,
                                        IsLocal = settingToSet.IsLocal,
                                        LastUpdated = DateTime.UtcNow,
                                        Name = settingWithValue.Key.ToString(),
                                        Revision = Revision,
                                        Value = settingWithValue.Value
                                    });

                                    anyValChanges = true;
                                }
                                else
                                {
                                    logger.LogError("Set setting failed! Setting named " + settingWithValue.Key.ToString() + " does not appear to be a valid setting name.");
                                }
                            }
                        }
                    }

                    // Runs even when nothing changed, in which case it writes nothing and no
                    // increment follows.
                    context.SaveChanges();

                    if (anyValChanges)
                    {
                        IncrementRevision();
                    }

                    success = true;
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Fatal exception updating multiple settings.");
            }

            return success;
        }

        /// <summary>
        /// Acts on the status carried by settingsFromFms. A full-sync request sends the non-local
        /// rows, plus the local rows for the API key change variant, and applies the reply only if
        /// it reports a failure status with a higher revision. A failure status with a higher
        /// revision is applied directly. Other statuses, an equal or lower revision, or a null
        /// input return the response as constructed.
        /// </summary>
        public SyncSettingsResponse SyncSettings(EquipmentSettingsDTO? settingsFromFms, string machineId)
        {
            logger.LogDebug("Entered SyncSettings(" + machineId + ")");

            SyncSettingsResponse response = new SyncSettingsResponse();

            EquipmentSettingsDTO settingsToSend = new EquipmentSettingsDTO();
            // The local revision is captured once; both the payload and every later revision
            // comparison use this value.
            settingsToSend.Revision = Revision;

            if (settingsFromFms != null)
            {
                logger.LogDebug($"Response from FMS for settings was [Status: {settingsFromFms.Status}] [Count: {settingsFromFms.Settings?.Count ?? 0}] [Revision: {settingsFromFms.Revision}]");

                using (DrasaRexClientDbContext context = new DrasaRexClientDbContext(settingsDbOptions))
                {
                    if (settingsFromFms.Status == EquipmentSettingsStatus.RequestingFullSync || settingsFromFms.Status == EquipmentSettingsStatus.RequestingFullSyncWithApiKeyChange)
                    {
                        // AsNoTracking because these rows are only read to build the payload.
                        var currentSettings = context.Settings.AsQueryable().Select(s => s).AsNoTracking().ToList();

                        settingsToSend.Settings = new List<EquipmentSettingDTO>();

                        foreach (var currentSetting in currentSettings.Where(x => x.IsLocal == false))
                        {
                            // Only Name, Value and IsLocal are sent; timestamps and per-row
                            // revisions stay local, and the payload carries the table revision
                            // instead.
                            settingsToSend.Settings.Add(new EquipmentSettingDTO()
                            {
                                Name = currentSetting.Name,
                                Value = currentSetting.Value,
                                IsLocal = currentSetting.IsLocal
                            });
                        }        

                        if(settingsFromFms.Status == EquipmentSettingsStatus.RequestingFullSyncWithApiKeyChange)
                        {                            
                            foreach (var currentSetting in currentSettings.Where(x => x.IsLocal == true))
                            {
                                settingsToSend.Settings.Add(new EquipmentSettingDTO()
                                {
                                    Name = currentSetting.Name,
                                    Value = currentSetting.Value,
                                    IsLocal = currentSetting.IsLocal
                                });
                            }
                        }

                        logger.LogInformation($"FMS requested settings be sent. Sending {settingsToSend.Settings.Count} settings at revision {settingsToSend.Revision} to FMS.");

                        // Guid.Parse sits outside the try below, so a stored key that is not a
                        // GUID throws out of SyncSettings instead of being reported through the
                        // response.
                        EquipmentApiClient client = new EquipmentApiClient(Get(SettingNames.Equipment_Api_URI), Guid.Parse(Get(SettingNames.Equipment_Api_Key)));

                        try
                        {
                            // Result blocks until the call completes; a faulted call surfaces as
                            // an exception that the catch below turns into a failed response.
                            settingsFromFms = client.SendSettingsAsync(machineId, settingsToSend).Result;
                        }
                        catch (Exception ex)
                        {
                            logger.LogError(ex, "Failed to send/receive settings to FMS. Aborting sync settings operation.");

                            response.Success = false;
                            response.NonLocalSettingsUpdated = false;

                            return response;
                        }

                        logger.LogInformation($"FMS response to updated settings: {settingsFromFms.Status}.");

                        // The reply has replaced settingsFromFms; it is applied only for a failure
                        // status with a revision newer than the one just sent, e.g. sent 5 and
                        // reply 8 means non-local rows take the remote values and every row moves
                        // to 8. Any other reply counts as success with no local change.
                        if ((settingsFromFms.Status == EquipmentSettingsStatus.FailSufficientRevision || settingsFromFms.Status == EquipmentSettingsStatus.FailApiKeyChange) && settingsFromFms.Revision > settingsToSend.Revision)
                        {
                            response = ApplySettingsToLocalDatabase(settingsFromFms);
                        }
						else
                        {
                            response.Success = true;
                        }
                    }
                    else if (settingsFromFms.Status == EquipmentSettingsStatus.FailSufficientRevision || settingsFromFms.Status == EquipmentSettingsStatus.FailApiKeyChange)
                    {
                        // An equal or lower remote revision leaves local data alone.
                        if (settingsFromFms.Revision > settingsToSend.Revision)
                        {
                            logger.LogInformation($"FMS responded with settings revision {settingsFromFms.Revision} (local revision is {settingsToSend.Revision}). Updating local settings.");

                            response = ApplySettingsToLocalDatabase(settingsFromFms);
                        }
                    }
                }
            }
            else
            {
                // No remote call is made and the untouched response is returned.
                logger.LogError("Response from FMS for settings was NULL!");
            }

            logger.LogDebug("Exiting SyncSettings(" + machineId + ")");

            return response;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Overwrites non-local rows with same-named entries from settingsFromFms and sets every
        /// row to the remote Revision, all in one SaveChanges. Local rows keep their values because
        /// the match requires localSetting.IsLocal to be false. NonLocalSettingsUpdated becomes
        /// true only when a value actually differs, remote entries without a local row are ignored,
        /// and exceptions propagate to the caller.
        /// </summary>
        public SyncSettingsResponse ApplySettingsToLocalDatabase(EquipmentSettingsDTO settingsFromFms)
        {
            logger.LogDebug($"Entered ApplySettings()");

            SyncSettingsResponse response = new SyncSettingsResponse();
            response.NonLocalSettingsUpdated = false;
            response.Success = false;

            using (DrasaRexClientDbContext context = new DrasaRexClientDbContext(settingsDbOptions))
            {
                // Rows are loaded with tracking, so the edits in the loop are written by the
                // single SaveChanges below.
                var localSettings = context.Settings.AsQueryable().Select(s => s).ToList();

                logger.LogDebug($"Found {localSettings.Count} local/non-local settings in local database.");

                foreach (var localSetting in localSettings)
                {
                    // The first remote entry with the row's name is used; the IsLocal test is on
                    // the stored row, so a local row never matches.
                    EquipmentSettingDTO? settingToUpdate = settingsFromFms.Settings.Where(x => x.Name == localSetting.Name && localSetting.IsLocal == false).FirstOrDefault();

                    if (settingToUpdate != null)
                    {
                        logger.LogDebug($"Updating setting {localSetting.Name} to: [Value: {settingToUpdate.Value} Revision: {settingsFromFms.Revision}] in local database.");

                        if (localSetting.Value != settingToUpdate.Value)
                        {
                            response.NonLocalSettingsUpdated = true;
                        }

                        localSetting.Value = settingToUpdate.Value;
                        // Every row takes the same remote revision, so Revision returns
                        // settingsFromFms.Revision after this save.
                        localSetting.Revision = settingsFromFms.Revision;
                        // LastUpdated comes from the remote entry rather than the clock, while
                        // rows without a remote match take the current UTC time below.
                        localSetting.LastUpdated = settingToUpdate.LastUpdated;
                    }
                    else
                    {   
                        logger.LogDebug($"Updating setting {localSetting.Name} to: [Revision: {settingsFromFms.Revision}] in local database.");

                        localSetting.Revision = settingsFromFms.Revision;
                        localSetting.LastUpdated = DateTime.UtcNow;
                    }
                }

                context.SaveChanges();

                response.Success = true;
            }

            logger.LogDebug($"Exiting ApplySettings() with result [NonLocalSettingsUpdated: {response.NonLocalSettingsUpdated} Success: {response.Success}]");

            return response;
        }
        #endregion
    }
}
