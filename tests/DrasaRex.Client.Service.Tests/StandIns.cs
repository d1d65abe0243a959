using DrasaRex.Client.Service.Library;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using VmfDataServiceV287Reference;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrasaRex.Client.Service.Tests
{
    /// <summary>
    /// Starts the VMF stand-in (on the client's fixed endpoint, localhost:9092) and the FMS stand-in on a free
    /// loopback port, each on a fresh folder, and points the client's settings database at them.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public static readonly string BinDirectory = AppContext.BaseDirectory;
        public static readonly string RepoRoot = FindRepoRoot();
        public readonly string ApiKey = Guid.NewGuid().ToString();
        public readonly string Root = Directory.CreateTempSubdirectory("drasarex-").FullName;
        public string VmfRoot => Path.Combine(Root, "vmf");
        public string FmsData => Path.Combine(Root, "fms");
        public string MediaDirectory => Path.Combine(VmfRoot, "data", "media", "Products") + Path.DirectorySeparatorChar;
        public string FmsUrl { get; }
        public string MachineId { get; }
        private readonly List<Process> processes = new List<Process>();

        public StandIns()
        {
            Directory.CreateDirectory(FmsData);
            try
            {
                // The ready line has the form "machine id: <id>", so the text after the first
                // colon, trimmed, is the id.
                MachineId = Start("VmfStandIn", $"--root {VmfRoot} --urls http://localhost:9092", "machine id:").Split(':')[1].Trim();
                FmsUrl = Start("FmsStandIn", $"--data {FmsData} --apikey {ApiKey} --urls http://127.0.0.1:0", "FMS stand-in listening on").Split(' ')[4];
                ResetDatabase();
            }
            catch
            {
                // xUnit gets no instance to dispose when the constructor throws, so processes
                // already started and the temp folder are cleaned up here before rethrowing.
                Dispose();
                throw;
            }
        }

        public SettingsManager Settings => new SettingsManager(new NLogLoggerFactory().CreateLogger<SettingsManager>());

        public ConnectTools Connect(bool suppressFms = false) => new ConnectTools(new NLogLoggerFactory().CreateLogger<ConnectTools>(), new CancellationTokenSource(), suppressFms);

        public string Fms(params string[] path) => Path.Combine(new[] { FmsData }.Concat(path).ToArray());

        public void WriteFms(string name, object value) => File.WriteAllText(Fms(name), JsonConvert.SerializeObject(value));

        public VmfDataServiceClient Vmf => new VmfDataServiceClient();

        public string[] Received(string kind) => Directory.Exists(Fms("received", MachineId, kind)) ? Directory.GetFiles(Fms("received", MachineId, kind)).OrderBy(f => f).ToArray() : new string[0];

        /// <summary>A fresh client database whose settings point at the stand-ins, an empty VMF (same machine id) and FMS data folder.</summary>
        public void ResetDatabase()
        {
            File.WriteAllText(Path.Combine(VmfRoot, "vmf-state.json"), "{\"MachineId\":\"" + MachineId + "\"}");
            // Deletes files recursively but keeps the folders, so paths such as VmfService/Logs
            // and data/ps still exist for tests that write into them.
            foreach (string file in new[] { "data", "MSA", "VmfService/Logs", "VmfService/InventoryEmails" }.SelectMany(d => Directory.GetFiles(Path.Combine(VmfRoot, d), "*", SearchOption.AllDirectories)))
            {
                File.Delete(file);
            }
            File.WriteAllText(Path.Combine(VmfRoot, "MSA", "authorization.csv"), "BadgeNum,Email\n");
            Directory.Delete(FmsData, true);
            Directory.CreateDirectory(FmsData);
            // Pooled SQLite connections can keep the database file open, so they are cleared
            // before the delete below.
            SqliteConnection.ClearAllPools();
            File.Delete(Path.Combine(BinDirectory, "DrasaRex.Client.Service.Library.db"));
            Settings.SetMultiple(new Dictionary<SettingNames, string>
            {
                { SettingNames.General_ProductMediaDirectory, MediaDirectory },
                { SettingNames.Equipment_Api_URI, FmsUrl },
                { SettingNames.Equipment_Api_Key, ApiKey },
                { SettingNames.General_DownloadsBaseURI, FmsUrl }
            });
        }

        private string Start(string project, string arguments, string readyLine)
        {
            string dll = Path.Combine(RepoRoot, "stubs", project, "bin", new DirectoryInfo(BinDirectory).Parent.Name, "net10.0", project + ".dll");
            Process process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {arguments}") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
            processes.Add(process);
            for (string line = process.StandardOutput.ReadLine(); line != null; line = process.StandardOutput.ReadLine())
            {
                if (line.StartsWith(readyLine))
                {
                    // Keeps draining both pipes in the background so the child never blocks on a
                    // full buffer; the tasks are deliberately not awaited.
                    process.StandardOutput.ReadToEndAsync();
                    process.StandardError.ReadToEndAsync();
                    return line;
                }
            }
            throw new InvalidOperationException(project + " did not start: " + process.StandardError.ReadToEnd());
        }

        private static string FindRepoRoot()
        {
            DirectoryInfo d = new DirectoryInfo(BinDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "Backend.slnx")))
            {
                d = d.Parent;
            }
            return d.FullName;
        }

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                // Kill(true) ends the whole process tree; waiting lets the files be released
                // before the folder is deleted.
                process.Kill(true);
                process.WaitForExit();
            }
            Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition("StandIns")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
