// Stand-in for FMS, the fleet server (a server that commands other machines; it is not rebuilt). It serves
// what an operator put in its data folder and stores what machines send there. This file: the folder itself
// (where things are, reading and writing JSON, the received/ store).
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Threading;

namespace FmsStandIn
{
    public class DataFolder
    {
        private static int counter;

        public static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            Converters = { new StringEnumConverter() }
        };

        public DataFolder(string root)
        {
            Root = Path.GetFullPath(root);
        }

        public string Root { get; }

        public string PathOf(params string[] parts) => Path.Combine(Root, Path.Combine(parts));

        // The file as the type T (the type checks what the operator wrote), or a new T when the file is missing.
        public T ReadJson<T>(string fileName) where T : new()
        {
            string path = PathOf(fileName);
            if (!File.Exists(path))
            {
                return new T();
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), Json) ?? new T();
        }

        public static string ToJson(object value) => JsonConvert.SerializeObject(value, Json);

        // Stores what a machine sent as received/{machineId}/{kind}/{yyyyMMddHHmmssfff}-{n}.json and answers its
        // path relative to the data folder. The body must be JSON; it is stored indented.
        public string StoreReceived(string machineId, string kind, string json)
        {
            string text = JToken.Parse(json).ToString(Formatting.Indented);
            string folder = PathOf("received", machineId, kind);
            Directory.CreateDirectory(folder);
            string path;
            do
            {
                path = Path.Combine(folder, $"{DateTime.UtcNow:yyyyMMddHHmmssfff}-{Interlocked.Increment(ref counter)}.json");
            }
            while (File.Exists(path));
            File.WriteAllText(path, text);
            string relative = Path.GetRelativePath(Root, path);
            Console.WriteLine($"stored {relative}");
            return relative;
        }
    }
}
