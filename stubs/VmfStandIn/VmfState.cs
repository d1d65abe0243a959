// Stand-in for VMF, the kiosk's vending software (a host program that cannot be had here).
// This file: the stand-in's state, kept in <root>/vmf-state.json. It is read at every request and written
// after every change, so separate runs of the client (and of the stand-in) see the same VMF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace VmfStandIn
{
    public class VmfState
    {
        public string MachineId { get; set; }
        public string ApiVersion { get; set; } = "2.8.7";
        public List<VersionEntry> Versions { get; set; } = new List<VersionEntry>();
        public List<CategoryEntry> Categories { get; set; } = new List<CategoryEntry>();
        public List<ProductEntry> Products { get; set; } = new List<ProductEntry>();
        public List<MediaFileEntry> MediaFiles { get; set; } = new List<MediaFileEntry>();
        public int NextMediaFileId { get; set; } = 1;
        public List<SlotEntry> Planogram { get; set; } = new List<SlotEntry>();
        public List<RequestEntry> Requests { get; set; } = new List<RequestEntry>();
    }

    public class VersionEntry { public string Name { get; set; } public string Version { get; set; } }
    public class CategoryEntry { public int Id { get; set; } public string Name { get; set; } }
    public class ProductEntry
    {
        public string ProductCode { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public List<int> CategoryIds { get; set; } = new List<int>();
    }
    public class MediaFileEntry
    {
        public int Id { get; set; }
        public string ProductCode { get; set; }
        public string Filename { get; set; }
        public int Type { get; set; }
    }
    public class SlotEntry
    {
        public int SlotNumber { get; set; }
        public string ProductCode { get; set; }
        public int StockLevel { get; set; }
        public int MaxStockLevel { get; set; }
    }
    /// <summary>A UI restart or machine reboot that a client asked for (Kind "UiRestart" or "MachineReboot").</summary>
    public class RequestEntry { public string Kind { get; set; } public DateTime At { get; set; } }

    /// <summary>Reads and writes vmf-state.json. Callers lock on the store around a load-change-save.</summary>
    public class StateStore
    {
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { WriteIndented = true };
        public string Path { get; }

        public StateStore(string root) { Path = System.IO.Path.Combine(root, "vmf-state.json"); }

        public VmfState Load()
        {
            if (File.Exists(Path))
                return JsonSerializer.Deserialize<VmfState>(File.ReadAllText(Path), Json) ?? new VmfState();
            var s = new VmfState
            {
                MachineId = "VMF-" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant(),
            };
            s.Versions.Add(new VersionEntry { Name = "VMF", Version = s.ApiVersion });
            s.Versions.Add(new VersionEntry { Name = "VmfService", Version = s.ApiVersion });
            Save(s);
            return s;
        }

        public void Save(VmfState s)
        {
            string tmp = Path + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(s, Json));
            File.Move(tmp, Path, true);
        }
    }
}
