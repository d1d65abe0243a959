// Stand-in for VMF, the kiosk's vending software (a host program that cannot be had here).
// This file: the stand-in's state, kept in <root>/vmf-state.json. It is read at every request and written
// after every change, so separate runs of the client (and of the stand-in) see the same VMF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using VmfDataServiceV287Reference;

namespace VmfStandIn
{
    public class VmfState
    {
        public string MachineId { get; set; }
        public string ApiVersion { get; set; } = "2.8.7";
        public List<ComponentVersion> Versions { get; set; } = new List<ComponentVersion>();
        public List<ProductCategoryBase> Categories { get; set; } = new List<ProductCategoryBase>();
        public List<Product> Products { get; set; } = new List<Product>();
        public List<MediaFileEntry> MediaFiles { get; set; } = new List<MediaFileEntry>();
        public int NextMediaFileId { get; set; } = 1;
        public List<PlanogramSlot> Planogram { get; set; } = new List<PlanogramSlot>();
        public List<RequestEntry> Requests { get; set; } = new List<RequestEntry>();
    }

    /// <summary>A product media file, kept with the code of its product.</summary>
    public class MediaFileEntry : CompactMediaFile { public string ProductCode { get; set; } }
    public class RequestEntry { public string Kind { get; set; } public DateTime At { get; set; } }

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
            s.Versions.Add(new ComponentVersion { Name = "VMF", Version = s.ApiVersion });
            s.Versions.Add(new ComponentVersion { Name = "VmfService", Version = s.ApiVersion });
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
