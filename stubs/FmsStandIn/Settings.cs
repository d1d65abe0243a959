// Stand-in for FMS, the fleet server (a server that commands other machines; it is not rebuilt). This file:
// each machine's settings, kept in settings/{machineId}.json (an EquipmentSettingsDTO: Revision and
// Settings), answered by revision as SettingsManager.SyncSettings expects.
//
// GET settings?revision=N
//   - no settings file                                          -> RequestingFullSync (the kiosk then POSTs its
//     non-local settings);
//   - the flag file settings/{machineId}.apikeychange exists    -> RequestingFullSyncWithApiKeyChange (the
//     kiosk then POSTs its local settings too);
//   - the file's Revision > N                                   -> FailSufficientRevision with Revision and
//     Settings (the kiosk applies them);
//   - otherwise                                                 -> NoChanges with Revision.
// POST settings (what the kiosk sends; a copy goes to received/{machineId}/settings/)
//   - the file's Revision > the sent one -> FailSufficientRevision with the file's Revision and Settings;
//   - otherwise the sent settings are merged by Name over the file's and stored at the sent revision
//     -> Ok with that Revision.
//   Either way the flag file is removed.
using Middleware.DataModel.DTO;
using Middleware.DataModel.DTO.v3;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace FmsStandIn
{
    public class Settings
    {
        private static readonly object gate = new object();
        private readonly DataFolder data;

        public Settings(DataFolder data)
        {
            this.data = data;
        }

        private string FileOf(string machineId) => data.PathOf("settings", machineId + ".json");

        private string FlagOf(string machineId) => data.PathOf("settings", machineId + ".apikeychange");

        public EquipmentSettingsDTO Get(string machineId, int revision)
        {
            lock (gate)
            {
                EquipmentSettingsDTO stored = Read(machineId);
                if (File.Exists(FlagOf(machineId)))
                {
                    return new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.RequestingFullSyncWithApiKeyChange, Revision = stored?.Revision ?? 0 };
                }
                if (stored == null)
                {
                    return new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.RequestingFullSync };
                }
                if (stored.Revision > revision)
                {
                    return new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.FailSufficientRevision, Revision = stored.Revision, Settings = stored.Settings };
                }
                return new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.NoChanges, Revision = stored.Revision };
            }
        }

        public EquipmentSettingsDTO Receive(string machineId, EquipmentSettingsDTO sent)
        {
            lock (gate)
            {
                EquipmentSettingsDTO stored = Read(machineId) ?? new EquipmentSettingsDTO { Settings = new List<EquipmentSettingDTO>() };
                stored.Settings ??= new List<EquipmentSettingDTO>();
                if (File.Exists(FlagOf(machineId)))
                {
                    File.Delete(FlagOf(machineId));
                }

                if (stored.Revision > sent.Revision)
                {
                    Write(machineId, stored);
                    return new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.FailSufficientRevision, Revision = stored.Revision, Settings = stored.Settings };
                }

                DateTime now = DateTime.UtcNow;
                foreach (EquipmentSettingDTO setting in sent.Settings ?? new List<EquipmentSettingDTO>())
                {
                    EquipmentSettingDTO existing = stored.Settings.Find(s => s.Name == setting.Name);
                    if (existing == null)
                    {
                        existing = new EquipmentSettingDTO { Name = setting.Name, Created = now };
                        stored.Settings.Add(existing);
                    }
                    existing.Value = setting.Value;
                    existing.IsLocal = setting.IsLocal;
                    existing.Revision = sent.Revision;
                    existing.LastUpdated = now;
                }
                stored.Revision = sent.Revision;
                Write(machineId, stored);
                return new EquipmentSettingsDTO { Status = EquipmentSettingsStatus.Ok, Revision = stored.Revision, Settings = stored.Settings };
            }
        }

        private EquipmentSettingsDTO Read(string machineId)
        {
            string path = FileOf(machineId);
            return File.Exists(path) ? JsonConvert.DeserializeObject<EquipmentSettingsDTO>(File.ReadAllText(path), DataFolder.Json) : null;
        }

        private void Write(string machineId, EquipmentSettingsDTO settings)
        {
            Directory.CreateDirectory(data.PathOf("settings"));
            File.WriteAllText(FileOf(machineId), DataFolder.ToJson(settings));
        }
    }
}
