/*
 * Runs the built program as a separate dotnet process for each test and checks its console output,
 * together with the VMF state, settings and FMS files that the StandIns fixture exposes. Run
 * starts the program with the given switches and waits for it to exit. Start sets the temp working
 * directory and redirects all three streams. Collect drains stdout and stderr into one
 * StringBuilder, which Text reads under the same lock. The MSA wizard runs under util-linux script
 * so it gets a terminal, and each answer is typed only once its prompt appears. Every wait is
 * bounded by Timeout, and a process still alive afterwards is killed together with its children.
 */
using DrasaRex.Client.Service.Library;
using Middleware.DataModel.DTO.v3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace DrasaRex.Client.Service.Tests
{
    /// <summary>The program run as a process from the test bin directory (same database, nlog.config beside it).</summary>
    [Collection("StandIns")]
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// The program built into the test bin directory, launched through dotnet.
        /// </summary>
        private static readonly string Dll = Path.Combine(StandIns.BinDirectory, "DrasaRex.Client.Service.dll");
        /// <summary>
        /// Upper bound for every wait on a child process: its exit, draining its output, a prompt
        /// or a heartbeat.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(90);
        /// <summary>
        /// Each test instance gets its own working directory, and relative paths such as the import
        /// zip name resolve there.
        /// </summary>
        private readonly string work = Directory.CreateTempSubdirectory("drasarex-run-").FullName;
        private readonly StandIns s;

        public ProgramTests(StandIns standIns)
        {
            s = standIns;
            s.ResetDatabase();
        }

        /// <summary>
        /// Removes the working directory with whatever the run left in it, such as the renamed
        /// import zip.
        /// </summary>
        public void Dispose() => Directory.Delete(work, true);

        [Fact]
        public void NoSwitchPrintsHelp()
        {
            string output = Run();

            Assert.Contains("/ConfigureMSA       Launches a wizard to configure MSA transaction settings", output);
            // The absence of "Starting" shows that no job ran.
            Assert.DoesNotContain("Starting", output);
        }

        [Fact]
        public void ServiceWithAnotherSwitchLogsConflictAndDoesNoWork()
        {
            // /Service combined with any other switch must abort before a job starts.
            string output = Run("/Service", "/SyncAds");

            Assert.Contains("ERROR Program /Service switch cannot be used in conjunction with other switches. Aborting.", output);
            Assert.DoesNotContain("Starting", output);
        }

        [Theory]
        [InlineData("missing.zip", "does not exist. Import request ignored.")]
        [InlineData("stick.txt", "does not have a zip extension. Import request ignored.")]
        public void BadImportFileIsLoggedAndIgnored(string file, string error)
        {
            // stick.txt exists in both cases, so "stick.txt" fails on its extension while
            // "missing.zip" fails because no such file exists.
            File.WriteAllText(Path.Combine(work, "stick.txt"), "not a zip");

            string output = Run("/Import:" + file);

            Assert.Contains($"ERROR Program File {file} {error}", output);
            // The help text, including the /Import usage line, is printed along with the error.
            Assert.Contains("/Import:<ZipFile>", output);
        }

        [Fact]
        public void ImportLoadsTheZipIntoVmfRenamesItAndRequestsAReboot()
        {
            string source = Directory.CreateDirectory(Path.Combine(work, "kiosk")).FullName, zip = Path.Combine(work, "kiosk.zip");
            // The catalog written by VmfJobTests.WriteCatalog serves as the product part of the
            // kiosk folder.
            VmfJobTests.WriteCatalog(source);
            // On a case-sensitive file system productimages and productImages are different
            // folders, and the zip carries the second spelling.
            Directory.Move(Path.Combine(source, "productimages"), Path.Combine(source, "productImages"));
            AdvertisementDTO ad = new AdvertisementDTO() { Id = 1, Title = "Carousel", DataFileGuid = Guid.NewGuid(), MimeType = "image/png", Filename = "carousel.png" };
            File.WriteAllText(Path.Combine(source, "ads.json"), JsonConvert.SerializeObject(new[] { ad }));
            Directory.CreateDirectory(Path.Combine(source, "ads"));
            File.WriteAllText(Path.Combine(source, "ads", "carousel.png"), "Carousel");
            // The loader file takes its name from the Ads_SWF setting.
            File.WriteAllText(Path.Combine(source, "ads", s.Settings.Get(SettingNames.Ads_SWF)), "swf");
            File.WriteAllText(Path.Combine(source, "badges.csv"), "BadgeNum,Email\n42,a@b.example\n");
            // CreateFromDirectory stores the folder's contents at the zip root, without the kiosk
            // folder itself.
            ZipFile.CreateFromDirectory(source, zip);

            // The zip is given relative to the working directory.
            Run("/Import:kiosk.zip");

            JObject vmf = JObject.Parse(File.ReadAllText(Path.Combine(s.VmfRoot, "vmf-state.json")));
            Assert.Equal(new[] { "P1", "P2" }, vmf["Products"].Select(p => (string)p["ProductCode"]).OrderBy(c => c));
            Assert.Equal(new[] { "Drinks", "Snacks" }, vmf["Categories"].Select(c => (string)c["Name"]).OrderBy(n => n));
            // A single media file, named by product code folder plus file name.
            Assert.Equal("P1/p1.png", (string)vmf["MediaFiles"].Single()["Filename"]);
            Assert.True(File.Exists(Path.Combine(s.MediaDirectory, "P1", "p1.png")));
            Assert.Equal("Carousel", File.ReadAllText(Path.Combine(s.VmfRoot, "data", "media", ad.DataFileGuid + ".png")));
            // The playlist refers to the ad by guid plus extension.
            Assert.Contains(ad.DataFileGuid + ".png", File.ReadAllText(Path.Combine(s.VmfRoot, "data", "ps", "999_1D.xml")));
            Assert.Equal("BadgeNum,Email\n42,a@b.example\n", File.ReadAllText(Path.Combine(s.VmfRoot, "MSA", "authorization.csv")));
            Assert.False(File.Exists(zip));
            // After the import the zip is gone, and the only file left in work is that zip renamed
            // with a 12-digit suffix.
            Assert.Matches(@"kiosk\.zip\.\d{12}$", Directory.GetFiles(work).Single());
            // The import ends by recording a MachineReboot request in VMF.
            Assert.Contains("MachineReboot", vmf["Requests"].Select(r => (string)r["Kind"]));
        }

        [Fact]
        public void StartupImportsIniSettingsAndWritesInstallerIni()
        {
            // Both ini files sit beside the DLL, not in the working directory.
            string importIni = Path.Combine(StandIns.BinDirectory, "import.ini");
            string installerIni = Path.Combine(StandIns.BinDirectory, "installer.ini");
            // Deleting installer.ini first shows that this run writes it.
            File.Delete(installerIni);
            // One known setting and one unknown one, after a blank line.
            File.WriteAllText(importIni, "[Settings]\n\nAlerts_ResendHours=12\nNoSuchSetting=5\n");

            // /RemoveOldVmfLogs is used as a switch that gets the program through startup, where
            // import.ini is read.
            string output = Run("/RemoveOldVmfLogs");

            // import.ini is consumed: the known value 12 is applied and the unknown name is only
            // logged.
            Assert.False(File.Exists(importIni));
            Assert.Equal("12", s.Settings.Get(SettingNames.Alerts_ResendHours));
            Assert.Contains("Unknown setting name NoSuchSetting could not be set to value 5 from import.ini.", output);
            string[] installer = File.ReadAllLines(installerIni);
            // installer.ini holds the machine id, FMS URL and API key as key=value lines.
            Assert.Contains("BoxId=" + s.MachineId, installer);
            Assert.Contains("Equipment_Api_URI=" + s.FmsUrl, installer);
            Assert.Contains("Equipment_Api_Key=" + s.ApiKey, installer);
        }

        [Fact]
        public void ConfigureMsaStoresAnswersOnYes()
        {
            string output = ConfigureMsa('y');

            Assert.Contains("Your responses were stored successfully!", output);
            SettingsManager m = s.Settings;
            Assert.Equal(",", m.Get(SettingNames.MSA_Delimiter));
            // A secondary email answered with Enter is stored as -1.
            Assert.Equal(new[] { "0", "1", "2", "3", "-1" }, new[] { SettingNames.MSA_BadgeNumIndex, SettingNames.MSA_DateIndex, SettingNames.MSA_TimeIndex, SettingNames.MSA_ReceiptEmail1Index, SettingNames.MSA_ReceiptEmail2Index }.Select(m.Get));
            Assert.Equal("copy@example.com", m.Get(SettingNames.MSA_ReceiptEmailCopy));
            // Giving a copy address sets SendAllReceiptsToSecondaryEmail to "true".
            Assert.Equal("true", m.Get(SettingNames.SendAllReceiptsToSecondaryEmail));
            Assert.Equal("14", m.Get(SettingNames.MSA_MaxDaysOfBadgeBackupsToKeep));
            // The wizard also stores 1440 for DurationMin_SyncBadges, though no prompt asks for
            // it.
            Assert.Equal("1440", m.Get(SettingNames.DurationMin_SyncBadges));
        }

        [Fact]
        public void ConfigureMsaDiscardsAnswersOnNo()
        {
            string output = ConfigureMsa('n');

            Assert.Contains("Your responses have been discarded.", output);
            // On "n" nothing is saved: the delimiter stays empty and the backup days keep 30.
            Assert.Equal("", s.Settings.Get(SettingNames.MSA_Delimiter));
            Assert.Equal("30", s.Settings.Get(SettingNames.MSA_MaxDaysOfBadgeBackupsToKeep));
        }

        [Fact]
        public void ConfigureMsaChecksAnswersAgainstTheTransactionsFile()
        {
            // The sample has a header and one ";"-separated row of five fields, so indices 0 to 4
            // are valid. Three answers are wrong and come just before a valid one: -1 for the
            // badge number, 9 past the last field, and 5 for the secondary email. Each of those
            // prompts therefore appears twice, and ConfigureMsa moves its search start past each
            // match so the repeat is found anew.
            string output = ConfigureMsa("MSA transactions\nBadgeNum;Date;Time;Email;Email2\n12345;2026-12-01;10:15:00;a@b.example;c@d.example\n", new[] {
                ("separate fields in the data above? ", ";"),
                ("as the delimiter (Y/N)? ", "y"),
                ("contains the badge number? ", "-1\r"),
                ("contains the badge number? ", "0\r"),
                ("contains the transaction date? ", "1\r"),
                ("contains the transaction time? ", "2\r"),
                ("badge owner email address? [Enter=Not Present] ", "9\r"),
                ("badge owner email address? [Enter=Not Present] ", "3\r"),
                ("secondary receipt email address? [Enter=Not Present] ", "5\r"),
                ("secondary receipt email address? [Enter=Not Present] ", "\r"),
                ("copy of all receipts? [Enter=None] ", "\r"),
                ("old badge data be kept? [Enter=30] ", "\r"),
                ("Does the data above appear correct (Y/N)? ", "y"),
                ("Press any key to exit.", " ") });

            // The summary shows the email read from field 3 of the sample row.
            Assert.Contains("Badge Email    : a@b.example", output);
            SettingsManager m = s.Settings;
            Assert.Equal(";", m.Get(SettingNames.MSA_Delimiter));
            Assert.Equal(new[] { "0", "1", "2", "3", "-1" }, new[] { SettingNames.MSA_BadgeNumIndex, SettingNames.MSA_DateIndex, SettingNames.MSA_TimeIndex, SettingNames.MSA_ReceiptEmail1Index, SettingNames.MSA_ReceiptEmail2Index }.Select(m.Get));
        }

        [Fact]
        public void ServiceSendsHeartbeatsAndStopsOnSigint()
        {
            // Every listed job duration is set to 0, and the heartbeat alone gets 1 minute below.
            Dictionary<SettingNames, string> durations = new[] { SettingNames.DurationMin_SyncAds, SettingNames.DurationMin_SyncBadges, SettingNames.DurationMin_SyncProducts,
                SettingNames.DurationMin_SyncSales, SettingNames.DurationMin_SyncSettings, SettingNames.DurationMin_StatusChecks, SettingNames.DurationMin_NewInventoryEmailChecks }.ToDictionary(n => n, n => "0");
            durations[SettingNames.DurationMin_Heartbeat] = "1";
            s.Settings.SetMultiple(durations);
            // Counts and file lists are taken before the start, so only files from this run count.
            int heartbeats = s.Received("heartbeat").Length;
            string[] events = s.Received("events");

            // Started directly, not through Run, since the service only ends when signalled.
            using (Process p = Start("dotnet", $"\"{Dll}\" /Service"))
            {
                StringBuilder output = new StringBuilder();
                Task reading = Collect(p, output);
                try
                {
                    // Waits until FMS holds one more heartbeat file than before the start.
                    Assert.True(SpinWait.SpinUntil(() => s.Received("heartbeat").Length > heartbeats, Timeout), "no heartbeat reached FMS:\n" + Text(output));
                    // kill -INT sends SIGINT, as Ctrl+C would, and the service must then exit on
                    // its own.
                    Process.Start("kill", $"-INT {p.Id}").WaitForExit();
                    Assert.True(p.WaitForExit(Timeout), "the service did not stop on SIGINT:\n" + Text(output));
                }
                finally
                {
                    // Kills only if still running, such as after a failed assert, so the service
                    // does not outlive the test.
                    if (!p.HasExited)
                    {
                        p.Kill(true);
                    }
                }
                // Waits for both readers to reach end of stream, so the output is complete before
                // the asserts.
                reading.Wait(Timeout);
                Assert.Contains("Console_CancelKeyPress event raised", Text(output));
                Assert.Contains("VE Connect Client Service stopped", Text(output));
                // The inventory-email job, whose duration is 0, must not have run.
                Assert.DoesNotContain("SendMostRecentInventoryEmail(0) entered.", Text(output));
            }
            // Only the event files that arrived during this run, joined as text.
            string sent = string.Concat(s.Received("events").Except(events).Select(File.ReadAllText));
            Assert.Contains("ApplicationStartup", sent);
            Assert.Contains("ApplicationExit", sent);
        }

        /// <summary>
        /// Runs the wizard in a pseudo-terminal (util-linux script), answering each prompt as it appears, with the
        /// VMF line format "BadgeNum,Date,Time,Email,Email2" (no transactions file written yet).
        /// </summary>
        private string ConfigureMsa(char confirm) => ConfigureMsa(null, new[] {
            ("separate fields in the data above? ", ","),
            ("as the delimiter (Y/N)? ", "y"),
            ("contains the badge number? ", "0\r"),
            ("contains the transaction date? ", "1\r"),
            ("contains the transaction time? ", "2\r"),
            ("badge owner email address? [Enter=Not Present] ", "3\r"),
            ("secondary receipt email address? [Enter=Not Present] ", "\r"),
            ("copy of all receipts? [Enter=None] ", "copy@example.com\r"),
            ("old badge data be kept? [Enter=30] ", "14\r"),
            ("Does the data above appear correct (Y/N)? ", confirm.ToString()),
            ("Press any key to exit.", " ") });

        /// <summary>The same with the given MSA transactions file (none when null) and answers.</summary>
        private string ConfigureMsa(string transactions, (string prompt, string keys)[] answers)
        {
            // The wizard shows sample data from the file that VMF_MsaGeneric_OutputFile names. The
            // file is deleted first, so a file from an earlier test is never shown.
            string transactionsFile = s.Settings.Get(SettingNames.VMF_MsaGeneric_OutputFile);
            File.Delete(transactionsFile);
            if (transactions != null)
            {
                File.WriteAllText(transactionsFile, transactions);
            }
            // script -q keeps quiet, -e returns the child's exit code, and -c runs the command in
            // a pseudo-terminal, with the typescript thrown away into /dev/null. The wizard thus
            // sees a terminal instead of redirected input.
            using (Process p = Start("script", $"-qec \"dotnet '{Dll}' /ConfigureMSA\" /dev/null"))
            {
                StringBuilder output = new StringBuilder();
                Task reading = Collect(p, output);
                // from marks where the last matched prompt ended, so a prompt asked twice in a row
                // is matched at its second appearance, not the first.
                int from = 0;
                try
                {
                    foreach ((string prompt, string keys) in answers)
                    {
                        int at = -1;
                        // Polls until the prompt appears after from, or until the process exits.
                        // The lambda stores the match in at, and the check at >= 0 then tells a
                        // found prompt from an early exit.
                        Assert.True(SpinWait.SpinUntil(() => (at = Text(output).IndexOf(prompt, from, StringComparison.Ordinal)) >= 0 || p.HasExited, Timeout) && at >= 0,
                            $"no prompt \"{prompt}\":\n" + Text(output));
                        from = at + prompt.Length;
                        // Answers ending in "\r" are Enter-terminated lines in the terminal; the
                        // others are single keys.
                        p.StandardInput.Write(keys);
                        p.StandardInput.Flush();
                    }
                    Assert.True(p.WaitForExit(Timeout), "the wizard did not exit:\n" + Text(output));
                }
                finally
                {
                    if (!p.HasExited)
                    {
                        p.Kill(true);
                    }
                }
                // Waits for the readers to finish, so the returned text holds everything printed
                // before exit.
                reading.Wait(Timeout);
                return Text(output);
            }
        }

        /// <summary>
        /// The switches are joined with spaces and not quoted, so a single switch must not contain
        /// a space.
        /// </summary>
        private string Run(params string[] switches)
        {
            using (Process p = Start("dotnet", $"\"{Dll}\" {string.Join(" ", switches)}"))
            {
                StringBuilder output = new StringBuilder();
                Task reading = Collect(p, output);
                // On timeout the whole process tree is killed, then the test fails with the output
                // so far.
                if (!p.WaitForExit(Timeout))
                {
                    p.Kill(true);
                    Assert.Fail("the program did not exit:\n" + Text(output));
                }
                reading.Wait(Timeout);
                return Text(output);
            }
        }

        /// <summary>
        /// Redirecting the streams requires UseShellExecute to be false.
        /// </summary>
        private Process Start(string fileName, string arguments) => Process.Start(new ProcessStartInfo(fileName, arguments)
        {
            WorkingDirectory = work,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        });

        /// <summary>Collects stdout and stderr as they come (the wizard's prompts end without a newline).</summary>
        private static Task Collect(Process p, StringBuilder output) => Task.WhenAll(new[] { p.StandardOutput, p.StandardError }.Select(reader => Task.Run(() =>
        {
            char[] buffer = new char[4096];
            // Reads raw chunks of up to 4096 chars until end of stream, so partial lines appear in
            // output as soon as they arrive.
            for (int n; (n = reader.Read(buffer, 0, buffer.Length)) > 0;)
            {
                // Two reader tasks append to one builder, so appends are taken one at a time.
                lock (output)
                {
                    output.Append(buffer, 0, n);
                }
            }
        })));

        private static string Text(StringBuilder output)
        {
            // Takes the same lock as the appends, so a reader never sees a half-written chunk.
            lock (output)
            {
                return output.ToString();
            }
        }
    }
}
