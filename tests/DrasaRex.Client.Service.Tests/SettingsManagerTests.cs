using DrasaRex.Client.Service.Library;
using Microsoft.Data.Sqlite;
using Middleware.DataModel.DTO;
using Middleware.DataModel.DTO.v3;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace DrasaRex.Client.Service.Tests
{
    [Collection("StandIns")]
    public class SettingsManagerTests
    {
        /// <summary>
        /// The database file that the library uses, found next to the test binaries.
        /// </summary>
        private static readonly string DbFile = Path.Combine(StandIns.BinDirectory, "DrasaRex.Client.Service.Library.db");
        private readonly StandIns s;

        public SettingsManagerTests(StandIns standIns)
        {
            s = standIns;
            s.ResetDatabase();
            Directory.CreateDirectory(s.Fms("settings"));
            // The answer file and the marker file are removed, and a test that needs one writes it
            // again.
            File.Delete(s.Fms("settings", s.MachineId + ".json"));
            File.Delete(s.Fms("settings", s.MachineId + ".apikeychange"));
        }

        [Fact]
        public void FreshDatabaseIsMigratedAndSeededWithDefaults()
        {
            // Pooled connections can keep the file open, so the pools are cleared before the file
            // is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(DbFile);

            // Asking for the manager migrates the new, empty database and seeds it with defaults.
            SettingsManager m = s.Settings;

            // Both migrations must be applied, listed in id order.
            Assert.Equal(new[] { "20191210000000_InitialCreate", "20200106151425_RemoveLegacySettings" }, Query("SELECT MigrationId FROM __EFMigrationsHistory ORDER BY MigrationId"));
            // There is one row per default, non-local and local together, and every row is at
            // revision 1.
            Assert.Equal(SettingsManager.DefaultNonLocalSettings.Count + m.DefaultLocalSettings.Count, Query("SELECT Name FROM Settings").Length);
            Assert.Equal(new[] { "1" }, Query("SELECT DISTINCT Revision FROM Settings"));
            Assert.Equal(new[] { "30" }, Query("SELECT Value FROM Settings WHERE Name = 'Ads_ImageDurationSeconds' AND IsLocal = 0"));
            // Ads_ImageDurationSeconds is seeded as non-local, while Alerts_ResendHours is seeded
            // as local.
            Assert.Equal(new[] { "24" }, Query("SELECT Value FROM Settings WHERE Name = 'Alerts_ResendHours' AND IsLocal = 1"));
        }

        [Fact]
        public void GetReturnsStoredValueAndAddsMissingDefault()
        {
            SettingsManager m = s.Settings;
            // Changes one row without going through the manager and deletes another.
            Query("UPDATE Settings SET Value = 'other.swf' WHERE Name = 'Ads_SWF'; DELETE FROM Settings WHERE Name = 'Alerts_ResendHours'");
            int revision = m.Revision;

            Assert.Equal("other.swf", m.Get(SettingNames.Ads_SWF));
            // The missing setting comes back with its default, stored as local.
            Assert.Equal("24", m.Get(SettingNames.Alerts_ResendHours));
            Assert.Equal(new[] { "24" }, Query("SELECT Value FROM Settings WHERE Name = 'Alerts_ResendHours' AND IsLocal = 1"));
            // Re-adding the missing default counts as exactly one revision step.
            Assert.Equal(revision + 1, m.Revision);
        }

        [Fact]
        public void SetMultipleBumpsRevisionOnlyWhenAValueChanges()
        {
            SettingsManager m = s.Settings;
            int revision = m.Revision;
            Dictionary<SettingNames, string> values = new Dictionary<SettingNames, string> { { SettingNames.Ads_SWF, "new.swf" }, { SettingNames.Alerts_ResendHours, "6" } };

            Assert.True(m.SetMultiple(values));
            // Both calls return true, but the second brings equal values, so the revision moves
            // only once.
            Assert.True(m.SetMultiple(values));

            Assert.Equal(new[] { "new.swf", "6" }, Query("SELECT Value FROM Settings WHERE Name IN ('Ads_SWF', 'Alerts_ResendHours') ORDER BY Name"));
            Assert.Equal(revision + 1, m.Revision);
        }

        [Fact]
        public void SetOfAStoredSettingBumpsRevision()
        {
            SettingsManager m = s.Settings;
            int revision = m.Revision;

            Assert.True(m.Set(SettingNames.Ads_SWF, "set.swf"));

            Assert.Equal(new[] { "set.swf" }, Query("SELECT Value FROM Settings WHERE Name = 'Ads_SWF'"));
            Assert.Equal(revision + 1, m.Revision);
        }

        [Fact]
        public void VmfUserConfigOverridesStoredVmfSetting()
        {
            // VMF's own user.config, restored in finally so the other tests read the original.
            string userConfig = Path.Combine(s.VmfRoot, "VmfService", "user.config");
            string original = File.ReadAllText(userConfig);
            try
            {
                File.WriteAllText(userConfig, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<appSettings>\n  <add key=\"LowInventoryThreshold\" value=\"7\" />\n</appSettings>\n");

                Assert.Equal("7", s.Settings.Get(SettingNames.VMF_LowInventoryThreshold));
                // The user.config value wins over the stored one and is written back into the
                // Settings row.
                Assert.Equal(new[] { "7" }, Query("SELECT Value FROM Settings WHERE Name = 'VMF_LowInventoryThreshold'"));
            }
            finally
            {
                File.WriteAllText(userConfig, original);
            }
        }

        [Fact]
        public void FullSyncSendsOnlyNonLocalSettings()
        {
            SettingsManager m = s.Settings;

            SyncSettingsResponse response = m.SyncSettings(new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.RequestingFullSync }, s.MachineId);

            Assert.True(response.Success);
            EquipmentSettingsDTO sent = LastSent();
            // The payload carries the local revision.
            Assert.Equal(m.Revision, sent.Revision);
            // Exactly the non-local defaults are sent, and none of them is marked local.
            Assert.Equal(SettingsManager.DefaultNonLocalSettings.Select(x => x.Name).OrderBy(x => x), sent.Settings.Select(x => x.Name).OrderBy(x => x));
            Assert.All(sent.Settings, x => Assert.False(x.IsLocal));
        }

        [Fact]
        public void FullSyncTakesNewerRevisionThatFmsAnswers()
        {
            // An FMS-side answer at revision 99 with one changed setting.
            File.WriteAllText(s.Fms("settings", s.MachineId + ".json"), JsonConvert.SerializeObject(new EquipmentSettingsDTO
            {
                Revision = 99,
                Settings = new List<EquipmentSettingDTO> { new EquipmentSettingDTO { Name = "Ads_SWF", Value = "fms.swf", Revision = 99 } }
            }));
            SettingsManager m = s.Settings;

            SyncSettingsResponse response = m.SyncSettings(new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.RequestingFullSync }, s.MachineId);

            Assert.True(response.Success);
            Assert.True(response.NonLocalSettingsUpdated);
            Assert.Equal("fms.swf", m.Get(SettingNames.Ads_SWF));
            // The local revision takes FMS's 99.
            Assert.Equal(99, m.Revision);
        }

        [Fact]
        public void FullSyncFailsWhenFmsCannotBeReached()
        {
            SettingsManager m = s.Settings;
            // Port 1 on loopback is used so the FMS call fails.
            m.Set(SettingNames.Equipment_Api_URI, "http://127.0.0.1:1/");
            int sentBefore = s.Received("settings").Length;

            SyncSettingsResponse response = m.SyncSettings(new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.RequestingFullSync }, s.MachineId);

            Assert.False(response.Success);
            // A failed sync leaves no new settings file at FMS.
            Assert.Equal(sentBefore, s.Received("settings").Length);
        }

        [Fact]
        public void NewerFmsRevisionIsAppliedToNonLocalSettings()
        {
            SettingsManager m = s.Settings;
            // Five revisions ahead of the local one, so FMS's values count as newer.
            int revision = m.Revision + 5;

            SyncSettingsResponse response = m.SyncSettings(FromFms(revision), s.MachineId);

            Assert.True(response.Success);
            Assert.True(response.NonLocalSettingsUpdated);
            Assert.Equal("12", m.Get(SettingNames.Ads_ImageDurationSeconds));
            // Stays 24 although FMS sent 1, because Alerts_ResendHours is a local setting.
            Assert.Equal("24", m.Get(SettingNames.Alerts_ResendHours));
            // The local revision jumps to FMS's number.
            Assert.Equal(revision, m.Revision);
        }

        [Fact]
        public void FmsRevisionNotNewerIsIgnored()
        {
            SettingsManager m = s.Settings;
            int revision = m.Revision;

            // An equal revision is not newer, so nothing is applied and the default 30 stays.
            SyncSettingsResponse response = m.SyncSettings(FromFms(revision), s.MachineId);

            Assert.False(response.NonLocalSettingsUpdated);
            Assert.Equal("30", m.Get(SettingNames.Ads_ImageDurationSeconds));
            Assert.Equal(revision, m.Revision);
        }

        [Fact]
        public void ConnectToolsSyncSettingsSendsLocalSettingsOnApiKeyChange()
        {
            // An empty marker file is enough.
            File.WriteAllText(s.Fms("settings", s.MachineId + ".apikeychange"), "");

            using (ConnectTools c = s.Connect())
            {
                c.SyncSettings();
            }

            EquipmentSettingsDTO sent = LastSent();
            // Every row, local ones included, is sent.
            Assert.Equal(Query("SELECT Name FROM Settings").Length, sent.Settings.Count);
            Assert.Contains(sent.Settings, x => x.IsLocal && x.Name == "Equipment_Api_Key" && x.Value == s.ApiKey);
        }

        /// <summary>
        /// An FMS-side payload with one non-local and one local setting, both at the given
        /// revision.
        /// </summary>
        private static EquipmentSettingsDTO FromFms(int revision) => new EquipmentSettingsDTO
        {
            Status = EquipmentSettingsStatus.FailSufficientRevision,
            Revision = revision,
            Settings = new List<EquipmentSettingDTO>
            {
                new EquipmentSettingDTO { Name = "Ads_ImageDurationSeconds", Value = "12", Revision = revision },
                new EquipmentSettingDTO { Name = "Alerts_ResendHours", Value = "1", Revision = revision }
            }
        };

        /// <summary>
        /// The last file that s.Received lists is taken as the latest send.
        /// </summary>
        private EquipmentSettingsDTO LastSent() => JsonConvert.DeserializeObject<EquipmentSettingsDTO>(File.ReadAllText(s.Received("settings").Last()));

        /// <summary>
        /// Runs any SQL on a new connection and returns column 0 of each row as text. For UPDATE or
        /// DELETE statements it still runs them and returns an empty array.
        /// </summary>
        private static string[] Query(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + DbFile))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    List<string> values = new List<string>();
                    while (reader.Read())
                    {
                        // ToString turns integer columns such as Revision into text, so revision 1
                        // comes back as "1".
                        values.Add(reader.GetValue(0).ToString());
                    }
                    return values.ToArray();
                }
            }
        }
    }
}
