/*
 * Runs the client either as a long-lived service or as a one-shot command-line tool, depending on
 * switches such as /Service, /SyncAds or /Import:<zip>. Main first validates the switches. It then
 * loads the NLog configuration chosen by NETCORE_ENVIRONMENT, moves a legacy SQLite file into
 * place and applies import.ini through DoIniWork, all before any real work starts. In service mode
 * it reads a minute interval for each task from SettingsManager and supervises long-running tasks;
 * each task loops over a ConnectTools call until the shared cancellation source is signalled by
 * Ctrl-C. In one-shot mode each requested operation builds its own logger factory and
 * ConnectTools, runs once and disposes both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NLog;
using NLog.Config;
using NLog.Extensions.Logging;
using DrasaRex.Client.Service.Library;
namespace DrasaRex.Client.Service
{
    /// <summary>
    /// Has only static members: the cancellation source, scheduler and logger below are shared by
    /// Main, the Ctrl-C handler and every worker loop, so they must stay static.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Builds the NLog configuration file name from NETCORE_ENVIRONMENT. It is evaluated on
        /// every read, so Main's two reads see the same value only while the variable is unchanged.
        /// </summary>
        private static string nlogConfigFilename
        {
            get
            {
                string ENV = Environment.GetEnvironmentVariable("NETCORE_ENVIRONMENT");
                // A missing, empty or "localhost" value (in any letter case) selects the base
                // file, e.g. "LocalHost" gives "nlog.config".
                if (string.IsNullOrEmpty(ENV) || ENV.Equals("localhost", StringComparison.OrdinalIgnoreCase)) 
                {
                    ENV = string.Empty;
                }
                else
                {
                    // Any other value becomes a dotted infix, e.g. "Staging" turns into
                    // ".Staging", and the return below then yields "nlog.Staging.config".
                    ENV = "." + ENV;
                }

                return "nlog" + ENV + ".config";
                
            }
        }
        /// <summary>
        /// The one cancellation source for the whole process. The Ctrl-C handler cancels it, which
        /// ends the supervisor loop in Main and makes every worker's WaitOne return early so its
        /// loop can exit. It is also handed to each ConnectTools instance.
        /// </summary>
        private static CancellationTokenSource cts = new CancellationTokenSource();
        /// <summary>
        /// Worker tasks are queued on the default thread-pool scheduler. Combined with
        /// TaskCreationOptions.LongRunning at each StartNew, each worker can get its own thread
        /// instead of holding a pool thread for its whole life.
        /// </summary>
        private static TaskScheduler scheduler = TaskScheduler.Default;
        /// <summary>
        /// Created before LogManager.LoadConfiguration runs in Main, so messages logged during
        /// switch validation go through whatever NLog configuration is active at that moment.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Minutes WatchForImportFiles waits after a failed import before it scans drives again.
        /// The same value is passed to ConnectTools.ImportZipFile, while the one-shot /Import path
        /// passes 0 instead.
        /// </summary>
        private const int minutesBetweenImportAttempts = 5;
        /// <summary>
        /// Parses switches, enforces which switches must stand alone, prepares files and settings,
        /// and then either supervises worker tasks until Ctrl-C or runs each requested one-shot
        /// operation in a fixed order.
        /// </summary>
        private static void Main(string[] args)
        {
            // Stays empty unless an /Import: argument carries a path; it is only used when
            // blnImport ends up true.
            string importFromPath = string.Empty;
            bool blnDoMediaCleanup = false;
            bool blnDoOldVmfLogRemoval = false;
            bool blnExportAds = false;
            bool blnExportProducts = false;
            bool blnSendHeartbeat = false;
            bool blnSendInvEmail = false;
            bool blnStatusChecks = false;
            bool blnSyncPlanogram = false;
            bool blnSyncSales = false;
            bool blnSyncAds = false;
            bool blnSyncBadges = false;
            bool blnSyncSettings = false;
            bool blnService = false;
            bool blnImport = false;
            bool blnConfigMsa = false;
            bool blnWipeVmfData = false;
            // Interval minutes for the service workers. Each stays 0 unless a positive setting is
            // parsed in service mode, and 0 means that worker is never started.
            int newInventoryEmailChecksDuration = 0;
            int statusChecksDuration = 0;
            int syncAdsDuration = 0;
            int syncBadgesDuration = 0;
            int syncProductsDuration = 0;
            int syncSalesDuration = 0;
            int syncSettingsDuration = 0;
            int heartbeatDuration = 0;

            // Each switch is matched as a whole argument, ignoring letter case, so "/service" and
            // "/SERVICE" both count. Arguments that match nothing here are silently ignored.
            blnService = args.Contains("/Service",StringComparer.OrdinalIgnoreCase);
            blnSyncPlanogram = args.Contains("/SyncPlanogram", StringComparer.OrdinalIgnoreCase);
            blnSyncSales = args.Contains("/SyncSales", StringComparer.OrdinalIgnoreCase);
            blnSyncAds = args.Contains("/SyncAds", StringComparer.OrdinalIgnoreCase);
            blnSyncBadges = args.Contains("/SyncBadges", StringComparer.OrdinalIgnoreCase);
            blnSyncSettings = args.Contains("/SyncSettings", StringComparer.OrdinalIgnoreCase);
            blnExportProducts = args.Contains("/ExportProducts", StringComparer.OrdinalIgnoreCase);
            blnExportAds = args.Contains("/ExportAds",StringComparer.OrdinalIgnoreCase);
            blnDoMediaCleanup = args.Contains("/RemoveUnusedMedia", StringComparer.OrdinalIgnoreCase);
            blnDoOldVmfLogRemoval = args.Contains("/RemoveOldVmfLogs", StringComparer.OrdinalIgnoreCase);
            blnSendHeartbeat = args.Contains("/SendHeartbeat", StringComparer.OrdinalIgnoreCase);
            blnSendInvEmail = args.Contains("/SendInvEmail", StringComparer.OrdinalIgnoreCase);
            blnStatusChecks = args.Contains("/StatusCheck", StringComparer.OrdinalIgnoreCase);
            blnConfigMsa = args.Contains("/ConfigureMSA", StringComparer.OrdinalIgnoreCase);
            blnWipeVmfData = args.Contains("/WipeVMF", StringComparer.OrdinalIgnoreCase);

            // /Import carries its value after a colon, so it cannot be found with Contains like
            // the other switches and is scanned for by prefix instead.
            foreach (String arg in args)
            {
                if (arg.StartsWith("/Import:", StringComparison.OrdinalIgnoreCase))
                {
                    // The prefix "/Import:" is 8 characters, so only a longer argument carries a
                    // path; "/Import:" alone falls to the error below.
                    if (arg.Length > 8)
                    {
                        // Example: "/Import:D:\data\VEOffline.zip" gives "D:\data\VEOffline.zip".
                        importFromPath = arg.Substring(8);
                        // The import is enabled only if the file exists and its extension equals
                        // ".zip" exactly. The comparison is case-sensitive, so "pack.ZIP" is
                        // rejected. A rejected file only logs an error; Main carries on with any
                        // other switches.
                        if (!File.Exists(importFromPath))
                        {
                            logger.Error($"File {importFromPath} does not exist. Import request ignored.");
                        }
                        else if (!Path.GetExtension(importFromPath).Equals(".zip"))
                        {
                            logger.Error($"File {importFromPath} does not have a zip extension. Import request ignored.");
                        }
                        else
                        {
                            blnImport = true;
                        }
                    }
                    else
                    {
                        // Only this argument is ignored; other switches still take effect.
                        logger.Error($"/Import switch specified without zip filename. Import request ignored.");
                    }
                }
            }

            // With no recognised switch at all, including an /Import: whose file failed
            // validation, the help text is printed and the program ends without touching logging
            // configuration, files or settings.
            if (!blnService 
                && !blnSyncPlanogram 
                && !blnSyncSales 
                && !blnSyncAds 
                && !blnSyncBadges 
                && !blnSyncSettings 
                && !blnExportAds 
                && !blnExportProducts 
                && !blnDoMediaCleanup 
                && !blnDoOldVmfLogRemoval 
                && !blnSendHeartbeat 
                && !blnSendInvEmail 
                && !blnStatusChecks 
                && !blnConfigMsa 
                && !blnImport 
                && !blnWipeVmfData)
            {
                ShowHelp();
                return;
            }

            // /Service must be the only switch; e.g. "/Service /SyncAds" logs this error and exits
            // before any setup.
            if (blnService && (blnSyncPlanogram || blnSyncSales || blnSyncAds || blnSyncBadges || blnSyncSettings || blnExportAds || blnExportProducts || blnDoMediaCleanup || blnDoOldVmfLogRemoval || blnSendHeartbeat || blnSendInvEmail || blnStatusChecks || blnConfigMsa || blnImport || blnWipeVmfData))
            {
                logger.Error("/Service switch cannot be used in conjunction with other switches. Aborting.");
                return;
            }

            // /ConfigureMSA is an interactive wizard and is rejected when combined with any other
            // switch.
            if (blnConfigMsa && (blnService || blnSyncPlanogram || blnSyncSales || blnSyncAds || blnSyncBadges || blnSyncSettings || blnExportAds || blnExportProducts || blnDoMediaCleanup || blnDoOldVmfLogRemoval || blnSendHeartbeat || blnSendInvEmail || blnStatusChecks || blnImport || blnWipeVmfData))
            {
                logger.Error("/ConfigureMSA switch cannot be used in conjunction with other switches. Aborting.");
                return;
            }

            // /Import ends with a hard reboot when it succeeds, which is one reason it must run
            // alone.
            if (blnImport && (blnConfigMsa || blnService || blnSyncPlanogram || blnSyncSales || blnSyncAds || blnSyncBadges || blnSyncSettings || blnExportAds || blnExportProducts || blnDoMediaCleanup || blnDoOldVmfLogRemoval || blnSendHeartbeat || blnSendInvEmail || blnStatusChecks || blnWipeVmfData))
            {
                logger.Error("/Import switch cannot be used in conjunction with other switches. Aborting.");
                return;
            }
            // /WipeVMF must also stand alone; together with the three checks above, none of the
            // four exclusive switches can be combined with anything else.
            if (blnWipeVmfData && (blnConfigMsa || blnService || blnSyncPlanogram || blnSyncSales || blnSyncAds || blnSyncBadges || blnSyncSettings || blnExportAds || blnExportProducts || blnDoMediaCleanup || blnDoOldVmfLogRemoval || blnSendHeartbeat || blnSendInvEmail || blnStatusChecks || blnImport))
            {
                logger.Error("/WipeVMF switch cannot be used in conjunction with other switches. Aborting.");
                return;
            }
            
            string ENV = Environment.GetEnvironmentVariable("NETCORE_ENVIRONMENT");                     
            // The environment-specific NLog file is loaded only after validation passes. From here
            // on, every log message, including those from the legacy database rename and
            // DoIniWork, uses that configuration.
            LogManager.LoadConfiguration(nlogConfigFilename);
            
            logger.Info("VE Connect Client Service (version {0}) Starting", Assembly.GetExecutingAssembly().GetName().Version);            
            logger.Info("Environment: " + ENV + " NLog Config File " + nlogConfigFilename);

            Console.WriteLine("Press [Ctrl-C] key to stop program");
            // Registers the handler that turns Ctrl-C into a cancellation of cts instead of
            // killing the process, so the service branch can reach its shutdown waits.
            Console.CancelKeyPress += new ConsoleCancelEventHandler(Console_CancelKeyPress);
            
            // Statuses that count as alive: a task that has just been scheduled is WaitingToRun,
            // so including that status stops the supervisor from starting a second copy of it. Any
            // other status, such as RanToCompletion, Faulted or Canceled, leads to a restart.
            List<TaskStatus> runningStatuses = new List<TaskStatus>() { TaskStatus.Running, TaskStatus.WaitingToRun };
            // Stays null until the supervisor first starts the matching worker; null is treated
            // the same as a stopped task.
            Task worker_StatusChecks = null,
                worker_Heartbeats = null,
                worker_sendInvEmails = null,
                worker_SyncAds = null,
                worker_SyncBadges = null,
                worker_SyncProducts = null,
                worker_SyncSales = null,
                worker_SyncSettings = null,
                worker_watchForImport = null;

            //Check for the legacy database file and rename it to DrasaRex.Client.Service.Library.db if found
            string OldDB = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "", "DrasaRex.Client.Service.db");
            // Both paths sit next to the executing assembly; if the directory cannot be
            // determined, the empty fallback makes them relative to the working directory.
            string NewDB = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "", "DrasaRex.Client.Service.Library.db");


            // Read from settings only in service mode; bool.TryParse leaves it false for a missing
            // or non-boolean value.
            bool serviceAsNonSystemAccount = false;
            // The rename runs before DoIniWork creates the first SettingsManager in this process,
            // so the file name is settled before any settings are read or written.
            if (File.Exists(OldDB))
            {
                logger.Warn("Legacy SQLite database file detected at path \"" + OldDB + "\".");
                // An existing file under the new name is moved aside to "<name>.old" first,
                // because File.Move throws when the target already exists.
                if (File.Exists(NewDB))
                {
                    logger.Warn("SQLite database file detected at path \"" + NewDB + "\". Renaming it to \"" + NewDB + ".old\".");
                    try
                    {
                        File.Move(NewDB, NewDB + ".old");
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Unable to rename file \"" + NewDB + "\" to \"" + NewDB + ".old\".");
                    }
                }
                logger.Warn("Renaming file \"" + OldDB + "\" to \"" + NewDB + "\".");
                try
                {
                    // If the earlier move to ".old" failed, this move meets an existing target and
                    // throws; the catch only logs, and startup continues with whatever files are
                    // in place.
                    File.Move(OldDB, NewDB);
                }
                catch (Exception e)
                {
                    logger.Error(e, "Unable to rename file \"" + OldDB + "\" to \"" + NewDB + ".old\".");
                }
            }
            // Runs for every mode that passed validation, one-shot or service, so import.ini is
            // consumed and installer.ini rewritten on each start.
            DoIniWork();
            if (blnService)
            {
                // The factory, and with it the SettingsManager, lives only while the intervals are
                // read; the workers later create their own.
                using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                {
                    SettingsManager settingsManager = new SettingsManager(loggerFactory.CreateLogger<SettingsManager>());
                    // Each TryParse leaves 0 when the setting is missing, empty or not a number,
                    // which disables that worker. Example: "15" gives a 15-minute interval, while
                    // "abc" gives 0. A negative value is also never started, because of the > 0
                    // checks below.
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_Heartbeat), out heartbeatDuration);
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_SyncAds), out syncAdsDuration);
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_SyncBadges), out syncBadgesDuration);                    
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_SyncProducts), out syncProductsDuration);
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_SyncSales), out syncSalesDuration);
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_SyncSettings), out syncSettingsDuration);
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_StatusChecks), out statusChecksDuration);
                    Int32.TryParse(settingsManager.Get(SettingNames.DurationMin_NewInventoryEmailChecks), out newInventoryEmailChecksDuration);
                    bool.TryParse(settingsManager.Get(SettingNames.ServiceAsNonSystemAccount), out serviceAsNonSystemAccount);
                }
                

                // A positive heartbeat interval also acts as the switch for the startup and exit
                // events; 0 is the value WatchForImportFiles treats as offline mode.
                if (heartbeatDuration > 0)
                {
                    SendEventToFMS("ApplicationStartup", null, null);
                }




                // Supervisor loop: every pass starts each enabled worker that is missing or no
                // longer alive, then sleeps up to five minutes. A worker that dies may therefore
                // stay down for up to five minutes before it is restarted.
                while (!cts.IsCancellationRequested)
                {


                    if (heartbeatDuration > 0)
                    {
                        // The same pattern repeats for each worker: the first pass sees null and
                        // starts it, and later passes restart it only if its status is outside
                        // runningStatuses.
                        if (worker_Heartbeats == null || !runningStatuses.Contains(worker_Heartbeats.Status))
                        {
                            logger.Info("SendHeartbeatsWorker Task is not running, Status:{0}, Restarting Task...", worker_Heartbeats == null ? "NULL" : worker_Heartbeats.Status.ToString());
                            // The interval is read by the lambda at run time from the local, which
                            // never changes after the settings were read, so each restart uses the
                            // same interval. Passing cts.Token means a start requested after
                            // cancellation produces an already-cancelled task.
                            worker_Heartbeats = Task.Factory.StartNew(() => SendHeartbeats(heartbeatDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                        }
                    }

                    if (syncAdsDuration > 0)
                    {
                        if (worker_SyncAds == null || !runningStatuses.Contains(worker_SyncAds.Status))
                        {
                            logger.Info("SyncAdsWorker Task is not running, Status:{0}, Restarting Task...", worker_SyncAds == null ? "NULL" : worker_SyncAds.Status.ToString());
                            worker_SyncAds = Task.Factory.StartNew(() => SyncAds(syncAdsDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                        }
                    }

                    if (syncBadgesDuration > 0)
                    {
                        if (worker_SyncBadges == null || !runningStatuses.Contains(worker_SyncBadges.Status))
                        {
                            logger.Info("SyncBadgesWorker Task is not running, Status:{0}, Restarting Task...", worker_SyncBadges == null ? "NULL" : worker_SyncBadges.Status.ToString());
                            worker_SyncBadges = Task.Factory.StartNew(() => SyncBadges(syncBadgesDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                        }
                    }

                    if (syncProductsDuration > 0)
                    {
                        if (worker_SyncProducts == null || !runningStatuses.Contains(worker_SyncProducts.Status))
                        {
                            logger.Info("SyncProductsWorker Task is not running, Status:{0}, Restarting Task...", worker_SyncProducts == null ? "NULL" : worker_SyncProducts.Status.ToString());
                            worker_SyncProducts = Task.Factory.StartNew(() => SyncProducts(syncProductsDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                        }
                    }

                    if (syncSalesDuration > 0)
                    {
                        if (worker_SyncSales == null || !runningStatuses.Contains(worker_SyncSales.Status))
                        {
                            logger.Info("SyncSalesWorker Task is not running, Status:{0}, Restarting Task...", worker_SyncSales == null ? "NULL" : worker_SyncSales.Status.ToString());
                            worker_SyncSales = Task.Factory.StartNew(() => SyncSales(syncSalesDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                        }
                    }

                    if (syncSettingsDuration > 0)
                    {
                        if (worker_SyncSettings == null || !runningStatuses.Contains(worker_SyncSettings.Status))
                        {
                            logger.Info("SyncSettingsWorker Task is not running, Status:{0}, Restarting Task...", worker_SyncSettings == null ? "NULL" : worker_SyncSettings.Status.ToString());
                            worker_SyncSettings = Task.Factory.StartNew(() => SyncSettings(syncSettingsDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                        }
                    }

                    if (statusChecksDuration > 0)
                    {
                        if (worker_StatusChecks == null || !runningStatuses.Contains(worker_StatusChecks.Status))
                        {
                            logger.Info("StatusChecksWorker Task is not running, Status:{0}, Restarting Task...", worker_StatusChecks == null ? "NULL" : worker_StatusChecks.Status.ToString());
                            worker_StatusChecks = Task.Factory.StartNew(() => DoStatusChecks(statusChecksDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                        }
                    }

                    // The import watcher has no interval setting and is kept alive in service mode
                    // regardless of any configuration.
                    if (worker_watchForImport == null || !runningStatuses.Contains(worker_watchForImport.Status))
                    {
                        logger.Info("UsbImportWorker Task is not running, Status:{0}, Restarting Task...", worker_watchForImport == null ? "NULL" : worker_watchForImport.Status.ToString());
                        worker_watchForImport = Task.Factory.StartNew(() => WatchForImportFiles(), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                    }

                    // The inventory email worker is started only when its interval is positive.
                    if (newInventoryEmailChecksDuration > 0 && (worker_sendInvEmails == null || !runningStatuses.Contains(worker_sendInvEmails.Status) && serviceAsNonSystemAccount))
                    {
                        logger.Info("SendInventoryEmailsWorker Task is not running, Status:{0}, Restarting Task...", worker_sendInvEmails == null ? "NULL" : worker_sendInvEmails.Status.ToString());
                        worker_sendInvEmails = Task.Factory.StartNew(() => SendMostRecentInventoryEmail(newInventoryEmailChecksDuration), cts.Token, TaskCreationOptions.LongRunning, scheduler);
                    }

                    // Blocks for five minutes, or returns as soon as Ctrl-C cancels cts, after
                    // which the loop condition ends supervision.
                    cts.Token.WaitHandle.WaitOne(new TimeSpan(0, 5, 0));
                }

                //Wait for the worker tasks to spin down
                if (worker_Heartbeats != null)
                {
                    // Shutdown waits on each started worker in turn. The one-second sleep lets the
                    // worker observe the cancellation first; after that it spins while the task
                    // still reports Running. A worker still blocked inside a ConnectTools call
                    // keeps this loop spinning until that call returns.
                    Thread.Sleep(1000);
                    logger.Info("Waiting for HeartbeatsWorker() task to spin down...");
                    while (worker_Heartbeats.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                if (worker_SyncAds != null)
                {
                    Thread.Sleep(1000);
                    logger.Info("Waiting for SyncAdsWorker() task to spin down...");
                    while (worker_SyncAds.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                if (worker_SyncBadges != null)
                {
                    Thread.Sleep(1000);
                    logger.Info("Waiting for SyncBadgesWorker() task to spin down...");
                    while (worker_SyncBadges.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                if (worker_SyncProducts != null)
                {
                    Thread.Sleep(1000);
                    logger.Info("Waiting for SyncProductsWorker() task to spin down...");
                    while (worker_SyncProducts.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                if (worker_SyncSales != null)
                {
                    Thread.Sleep(1000);
                    logger.Info("Waiting for SyncSalesWorker() task to spin down...");
                    while (worker_SyncSales.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                if (worker_SyncSettings != null)
                {
                    Thread.Sleep(1000);
                    logger.Info("Waiting for SyncSettingsWorker() task to spin down...");
                    while (worker_SyncSettings.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                if (worker_StatusChecks != null)
                {
                    Thread.Sleep(1000);
                    logger.Info("Waiting for StatusChecksWorker() task to spin down...");
                    while (worker_StatusChecks.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                if (worker_watchForImport != null)
                {
                    Thread.Sleep(1000);
                    logger.Info("Waiting for UsbImportWorker() task to spin down...");
                    while (worker_watchForImport.Status == TaskStatus.Running)
                    {
                        Thread.SpinWait(2000000);
                    }
                }
                // The exit event is sent only after the workers listed above have stopped running,
                // and only when the heartbeat interval enabled the startup event.
                if (heartbeatDuration > 0)
                {
                    SendEventToFMS("ApplicationExit",null,null);
                }
                
                Thread.Sleep(1000);
            }
            else
            {
                // One-shot operations run in this fixed order, regardless of the order of the
                // arguments; e.g. "/SyncSales /SyncSettings" syncs settings before sales. Import,
                // WipeVMF and ConfigureMSA always run alone because of the checks above.
                if (blnImport)
                {
                    // Passes 0 minutes between attempts and keeps middleware communication
                    // enabled, unlike the watcher path, which passes 5 minutes and an offline
                    // flag.
                    Import(new FileInfo(importFromPath),0);
                }
                if (blnWipeVmfData)
                {
                    WipeAllVmfData();
                }
                if (blnConfigMsa)
                {
                    ConfigureMsa();
                }
                if (blnExportAds)
                {
                    ExportAds();
                }
                if (blnExportProducts)
                {
                    ExportProducts();
                }
                if (blnDoMediaCleanup)
                {
                    RemoveUnusedMedia();
                }
                if (blnDoOldVmfLogRemoval)
                {
                    RemoveOldVmfLogs();
                }
                if (blnSyncSettings)
                {
                    SyncSettings();
                }
                if (blnSyncPlanogram)
                {
                    SyncPlanogram();
                }
                if (blnSyncSales)
                {
                    SyncSales();
                }
                if (blnSyncAds)
                {
                    SyncAds();
                }
                if (blnSyncBadges)
                {
                    SyncBadges();
                }
                if (blnSendHeartbeat)
                {
                    SendHeartbeat();
                }
                if (blnSendInvEmail)
                {
                    SendMostRecentInventoryEmail();
                }
                if (blnStatusChecks)
                {
                    DoStatusCheck();
                }
            }

            logger.Info("VE Connect Client Service stopped");
        }
        /// <summary>
        /// Handles Ctrl-C for both modes. In one-shot mode, cancelling cts reaches running
        /// operations only through the ConnectTools instances that were given it.
        /// </summary>
        private static void Console_CancelKeyPress(object sender, ConsoleCancelEventArgs e)
        {
            logger.Info("Console_CancelKeyPress event raised");
            // Wakes every WaitOne on cts.Token at once, so all worker loops and the supervisor
            // loop notice the stop without waiting out their intervals.
            cts.Cancel();
            // Setting Cancel keeps the process alive after Ctrl-C; without it, the runtime would
            // end the process and skip the shutdown waits and the exit event.
            e.Cancel = true;
        }
        /// <summary>
        /// Interactive console wizard that shows sample MSA transaction data, asks which delimiter
        /// and field positions hold the badge number, date, time and email addresses, and stores
        /// the answers as settings only after a final Y. Any exception, including bad setting
        /// values, is reported on the console instead of the log.
        /// </summary>
        private static void ConfigureMsa()
        {
            // Both letter cases are accepted for every yes/no prompt below.
            char[] yesChars = {'Y','y'};
            char[] noChars = {'n','N'};
            string msaLinesPath = string.Empty;
            string msaLineFormat = string.Empty;
            string secondaryReceiptAddr = string.Empty;
            string msaLine = string.Empty;
            string tempLine = string.Empty;
            string[] msaLineSplit = null;
            bool blnLineReadFromFile = false;
            bool blnSeparatorFound = false;
            bool blnFieldFound = false;
            // 'Q' is outside both answer sets, so each confirmation loop below runs at least once
            // before it can exit.
            char confirmChar = 'Q';
            char correctChar = 'Q';
            char msaLineSeparator = ',';
            // The default shown by the retention prompt. It is overwritten by the stored setting,
            // so 30 only remains if that read never happens.
            int settingValue = 30;
            int badgeFieldIndx = 0;
            int dateFieldIndx = 0;
            int timeFieldIndx = 0;
            // Up to three lines are read from the output file, and the last line read becomes the
            // sample; a file with two lines yields its second line.
            int headerLinesToSkip = 3;
            int headerLinesSkipedSoFar = 0;
            // -1 marks an email field as not present, and that value is also what gets stored for
            // it.
            int badgeEmailFieldIndx = -1;
            int secondaryEmailFieldIndx = -1;

            try
            {
                Console.Clear();
                Console.WriteLine("Loading. Please wait...");

                using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                {
                    SettingsManager settingsManager = new SettingsManager(loggerFactory.CreateLogger<SettingsManager>());
                    msaLineFormat = settingsManager.Get(SettingNames.VMF_MsaGeneric_LineFormat);
                    msaLinesPath = settingsManager.Get(SettingNames.VMF_MsaGeneric_OutputFile);
                    // Convert.ToInt32 throws a FormatException for a non-numeric stored value,
                    // which jumps straight to the catch at the end and ends the wizard.
                    settingValue = Convert.ToInt32(settingsManager.Get(SettingNames.MSA_MaxDaysOfBadgeBackupsToKeep));
                }

                // Without a line format there is nothing to fall back on when the output file is
                // missing, so the wizard stops here.
                if (string.IsNullOrEmpty(msaLineFormat))
                {
                    Console.WriteLine("The MSA line format setting could not be read. Aborting.");
                    return;
                }
                Console.Clear();
                Console.WriteLine("VE Connect Client Service MSA Configuration Tool");
                Console.WriteLine("");
                Console.WriteLine("MSA transaction line format");
                Console.WriteLine("---------------------------");

                // Real transaction data is preferred as the sample. Only a sample read from the
                // file is later checked for dates, times and "@", because the format string cannot
                // hold real values.
                if (File.Exists(msaLinesPath))
                {
                    using (StreamReader sr = new StreamReader(msaLinesPath))
                    {
                        // Every line read is echoed, so the user sees up to three lines while
                        // msaLine keeps only the last one.
                        while (!sr.EndOfStream && headerLinesSkipedSoFar < headerLinesToSkip)
                        {
                            headerLinesSkipedSoFar++;
                            msaLine = sr.ReadLine();
                            Console.WriteLine(msaLine);
                            blnLineReadFromFile = true;
                        }
                    }
                }
                else
                {
                    // Without an output file, the stored line format itself is split and shown as
                    // the sample.
                    blnLineReadFromFile = false;
                    msaLine = msaLineFormat;
                    Console.WriteLine(msaLine);
                }

                // Repeats until a confirmed delimiter splits the sample into at least two fields.
                // Answering N, or a delimiter that yields one field, asks again for a delimiter.
                while (!blnSeparatorFound)
                {
                    Console.WriteLine("");
                    Console.Write("What character is being used to separate fields in the data above? ");
                    // ReadKey(false) echoes the key; any single character, including a space or
                    // tab, can be chosen as the delimiter.
                    msaLineSeparator = Console.ReadKey(false).KeyChar;
                    confirmChar = 'Q';
                    Console.WriteLine("");
                    Console.Write($"Are you sure you want to use \"{msaLineSeparator}\" as the delimiter (Y/N)? ");

                    // Keys other than Y, y, N and n are read and echoed but otherwise ignored
                    // until one of those four arrives.
                    while (!yesChars.Contains(confirmChar) && !noChars.Contains(confirmChar))
                    {
                        confirmChar = Console.ReadKey(true).KeyChar;
                        Console.Write(confirmChar);
                        if (confirmChar == 'Y' || confirmChar == 'y')
                        {
                            // Example: "12345,2024-01-05,08:30" split on ',' yields three fields,
                            // which passes the two-field minimum.
                            msaLineSplit = msaLine.Split(msaLineSeparator, StringSplitOptions.None);
                            if (msaLineSplit.Length < 2)
                            {
                                Console.WriteLine($"\r\nUsing the \"{msaLineSeparator}\" character as field separator resulted in no usable results!");
                            }
                            else
                            {
                                blnSeparatorFound = true;
                            }
                        }
                    }
                }

                Console.WriteLine("");
                Console.WriteLine("");

                // The confirmed delimiter is applied once more, so the index list below matches
                // exactly what was validated.
                msaLineSplit = msaLine.Split(msaLineSeparator, StringSplitOptions.None);


                Console.WriteLine("Line #\tSample Data");
                // Each field is listed with its zero-based index, and every later prompt expects
                // one of these numbers.
                for (int y = 0; y < msaLineSplit.Length; y++)
                {
                    Console.WriteLine($"{y}\t{msaLineSplit[y]}");
                }
                Console.WriteLine("");
                while (!blnFieldFound)
                {
                    Console.Write("Which line # above contains the badge number? ");
                    tempLine = Console.ReadLine();
                    // Non-numeric or out-of-range input simply prompts again; the loop has no
                    // other exit.
                    if (int.TryParse(tempLine, out badgeFieldIndx))
                    {
                        if (badgeFieldIndx >= 0 && badgeFieldIndx < msaLineSplit.Length)
                        {
                            blnFieldFound = true;
                        }
                    }
                }
                blnFieldFound = false;
                while (!blnFieldFound)
                {
                    Console.Write("Which line # above contains the transaction date? ");
                    tempLine = Console.ReadLine();
                    if (int.TryParse(tempLine, out dateFieldIndx))
                    {
                        if (dateFieldIndx >= 0 && dateFieldIndx < msaLineSplit.Length)
                        {
                            // Only a sample from the file is checked with DateTime.TryParse, using
                            // the current culture; a template sample accepts any in-range index.
                            if (blnLineReadFromFile)
                            {
                                if (DateTime.TryParse(msaLineSplit[dateFieldIndx], out DateTime tempValue))
                                {
                                    blnFieldFound = true;
                                }
                                else
                                {
                                    Console.WriteLine($"Sample value \"{msaLineSplit[dateFieldIndx]}\" does not appear to contain a date. Try another line #.");
                                }
                            }
                            else
                            {
                                blnFieldFound = true;
                            }
                        }
                    }

                }
                blnFieldFound = false;
                while (!blnFieldFound)
                {
                    Console.Write("Which line # above contains the transaction time? ");
                    tempLine = Console.ReadLine();
                    if (int.TryParse(tempLine, out timeFieldIndx))
                    {
                        if (timeFieldIndx >= 0 && timeFieldIndx < msaLineSplit.Length)
                        {
                            if (blnLineReadFromFile)
                            {
                                // Time fields are validated with DateTime.TryParse as well; a
                                // value such as "08:30" parses as a time of day on today's date.
                                if (DateTime.TryParse(msaLineSplit[timeFieldIndx], out DateTime tempValue))
                                {
                                    blnFieldFound = true;
                                }
                                else
                                {
                                    Console.WriteLine($"Sample value \"{msaLineSplit[timeFieldIndx]}\" does not appear to contain a time. Try another line #.");
                                }
                            }
                            else
                            {
                                blnFieldFound = true;
                            }
                        }
                    }
                }
                blnFieldFound = false;
                while (!blnFieldFound)
                {
                    Console.Write("Which line # above contains the badge owner email address? [Enter=Not Present] ");
                    tempLine = Console.ReadLine();
                    // An empty answer records the email field as absent (-1); otherwise the index
                    // must be in range and, for file samples, the sample value must contain "@".
                    if (string.IsNullOrEmpty(tempLine))
                    {
                        badgeEmailFieldIndx = -1;
                        blnFieldFound = true;
                    }
                    else
                    {
                        if (int.TryParse(tempLine, out badgeEmailFieldIndx) && badgeEmailFieldIndx >= 0 && badgeEmailFieldIndx < msaLineSplit.Length)
                        {
                            if (blnLineReadFromFile)
                            {
                                // The only email check is the presence of "@", so "a@" passes
                                // while "name.example" is rejected.
                                if (msaLineSplit[badgeEmailFieldIndx].Contains("@"))
                                {
                                    blnFieldFound = true;
                                }
                                else
                                {
                                    Console.WriteLine($"Sample value \"{msaLineSplit[badgeEmailFieldIndx]}\" does not appear to contain an email address. Try another line #.");
                                }
                            }
                            else
                            {
                                blnFieldFound = true;
                            }
                        }
                    }
                }
                blnFieldFound = false;
                while (!blnFieldFound)
                {
                    Console.Write("Which line # above contains a secondary receipt email address? [Enter=Not Present] ");
                    tempLine = Console.ReadLine();
                    if (string.IsNullOrEmpty(tempLine))
                    {
                        secondaryEmailFieldIndx = -1;
                        blnFieldFound = true;
                    }
                    else
                    {
                        if (int.TryParse(tempLine, out secondaryEmailFieldIndx) && secondaryEmailFieldIndx >= 0 && secondaryEmailFieldIndx < msaLineSplit.Length)
                        {
                            if (blnLineReadFromFile)
                            {
                                if (msaLineSplit[secondaryEmailFieldIndx].Contains("@"))
                                {
                                    blnFieldFound = true;
                                }
                                else
                                {
                                    Console.WriteLine($"Sample value \"{msaLineSplit[secondaryEmailFieldIndx]}\" does not appear to contain an email address. Try another line #.");
                                }
                            }
                            else
                            {
                                blnFieldFound = true;
                            }
                        }
                    }
                }
                blnFieldFound = false;
                while (!blnFieldFound)
                {
                    Console.Write("Email address to receive a copy of all receipts? [Enter=None] ");
                    secondaryReceiptAddr = Console.ReadLine();
                    // An empty answer means no copy address; otherwise the same "@" presence check
                    // applies.
                    if (string.IsNullOrEmpty(secondaryReceiptAddr) || secondaryReceiptAddr.Contains("@"))
                    {
                        blnFieldFound = true;;
                    }
                    else
                    {
                        Console.WriteLine("Value \"" + secondaryReceiptAddr + "\" does not appear to be a valid email address.");
                    }
                }
                blnFieldFound = false;
                while (!blnFieldFound)
                {
                    Console.Write("How many days should old badge data be kept? [Enter=" + settingValue +"] ");
                    tempLine = Console.ReadLine();
                    // Enter keeps the currently shown number of days; a typed value must parse and
                    // be greater than 0.
                    if (string.IsNullOrEmpty(tempLine))
                    {
                        blnFieldFound = true;
                    }
                    else
                    {
                        if (int.TryParse(tempLine, out settingValue))
                        {
                            if (settingValue > 0)
                            {
                                blnFieldFound = true;
                            }                            
                        }
                    }
                }
                Console.WriteLine("");

                headerLinesSkipedSoFar = 0;
                // The sample is read again from the same source, using the same three-line rule,
                // so the summary below shows the fields taken from that sample line.
                if (File.Exists(msaLinesPath))
                {
                    using (StreamReader sr = new StreamReader(msaLinesPath))
                    {
                        while (!sr.EndOfStream && headerLinesSkipedSoFar < headerLinesToSkip)
                        {
                            headerLinesSkipedSoFar++;
                            msaLine = sr.ReadLine();
                        }
                    }
                }
                else
                {
                    msaLine = msaLineFormat;
                }

                // Uses the confirmed delimiter; the saved indexes were checked against the earlier
                // split of this same sample line.
                msaLineSplit = msaLine.Split(msaLineSeparator, StringSplitOptions.None);

                string tranDate = msaLineSplit[dateFieldIndx];
                string tranTime = msaLineSplit[timeFieldIndx];

                Console.WriteLine("Tran Date      : " + tranDate);
                Console.WriteLine("Tran Time      : " + tranTime);
                Console.WriteLine("Badge Num      : " + msaLineSplit[badgeFieldIndx]);
                // Optional fields are printed only when an index was chosen, since -1 would be an
                // invalid array index.
                if (badgeEmailFieldIndx > -1)
                {
                    Console.WriteLine("Badge Email    : " + msaLineSplit[badgeEmailFieldIndx]);
                }
                if (secondaryEmailFieldIndx > -1)
                {
                    Console.WriteLine("Secondary Email: " + msaLineSplit[secondaryEmailFieldIndx]);
                }
                if (!string.IsNullOrEmpty(secondaryReceiptAddr))
                {
                    Console.WriteLine("All Receipts To: " + secondaryReceiptAddr);
                }
                Console.WriteLine($"Old Badges Kept: {settingValue} Days");
                Console.WriteLine("");
                Console.Write("Does the data above appear correct (Y/N)? ");
                // Reads keys without echoing them until a yes or no letter arrives, then echoes
                // only that final answer.
                while (!yesChars.Contains(correctChar) && !noChars.Contains(correctChar))
                {
                    correctChar = Console.ReadKey(true).KeyChar;
                }
                Console.Write(correctChar);

                // Settings are written only after this confirmation; answering N leaves every
                // stored value unchanged.
                if (yesChars.Contains(correctChar))
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        SettingsManager settingsManager2 = new SettingsManager(loggerFactory.CreateLogger<SettingsManager>());
                        // Saving also sets the badge sync interval to 1440 minutes, which is 24
                        // hours, so the service picks up badge sync on its next start.
                        settingsManager2.SetMultiple(new Dictionary<SettingNames, string>
                        {
                            { SettingNames.DurationMin_SyncBadges, "1440" },
                            { SettingNames.MSA_MaxDaysOfBadgeBackupsToKeep, settingValue.ToString() },
                            { SettingNames.MSA_Delimiter, msaLineSeparator.ToString() },
                            { SettingNames.SendAllReceiptsToSecondaryEmail, !string.IsNullOrEmpty(secondaryReceiptAddr) ? "true" : "false" },
                            { SettingNames.MSA_BadgeNumIndex, badgeFieldIndx.ToString() },
                            { SettingNames.MSA_DateIndex, dateFieldIndx.ToString() },
                            { SettingNames.MSA_ReceiptEmailCopy, secondaryReceiptAddr },
                            { SettingNames.MSA_ReceiptEmail1Index, badgeEmailFieldIndx.ToString() },
                            { SettingNames.MSA_ReceiptEmail2Index, secondaryEmailFieldIndx.ToString() },
                            { SettingNames.MSA_TimeIndex, timeFieldIndx.ToString() }
                        });
                    }
                    Console.WriteLine("\r\nYour responses were stored successfully!");
                }
                else
                {
                    Console.WriteLine("\r\nYour responses have been discarded. Run the MSA Configuration Tool again to try again.");
                }
                Console.WriteLine("Press any key to exit.");
                Console.ReadKey();
            }
            catch (Exception e)

            {

                // Errors are shown to the console user rather than logged, and nothing is saved
                // unless SetMultiple already ran.
                Console.WriteLine("An unhandled exception occurred (see below). Contact support if this condition persists.");
                Console.WriteLine(e.Message);

            }

        }
        /// <summary>
        /// Applies settings from an optional import.ini next to the executable, then rewrites
        /// installer.ini with the machine id and three current settings. All errors are logged and
        /// swallowed, so startup continues even when both files fail.
        /// </summary>
        private static void DoIniWork()
        {

            string tempValue = string.Empty;
            string tempType = string.Empty;

            string tempRecord = string.Empty;
            string binPath = string.Empty;
            string BoxId = string.Empty;



            logger.Debug("Entered DoIniWork().");
            try
            {

                // Both .ini files live in the executable's directory, not the working directory.
                binPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "";

                SettingNames SN;
                using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                {
                    SettingsManager settingsManager = new SettingsManager(loggerFactory.CreateLogger<SettingsManager>());

                    logger.Debug("Checking for existence of file " + Path.Combine(binPath, "import.ini") + ".");
                    if (File.Exists(Path.Combine(binPath, "import.ini")))
                    {
                        logger.Info("Detected settings to import from file import.ini.");
                        using (var ImportSettings = new StreamReader(Path.Combine(binPath, "import.ini")))
                        {
                            while (!ImportSettings.EndOfStream)
                            {
                                tempRecord = ImportSettings.ReadLine();
                                // Section headers such as "[Settings]" and lines without '=' are
                                // skipped.
                                if (!tempRecord.StartsWith("[") && tempRecord.Contains("="))
                                {
                                    // The line is split at the first '=', so the value may itself
                                    // contain '='; e.g. "General_ProductMediaDirectory=C:\a=b"
                                    // sets that setting to "C:\a=b".
                                    tempType = tempRecord.Substring(0, tempRecord.IndexOf("="));
                                    tempValue = tempRecord.Substring(tempRecord.IndexOf("=") + 1);
                                    // The name must match a SettingNames member exactly, including
                                    // letter case; unknown names are logged and the remaining
                                    // lines are still processed.
                                    if (Enum.TryParse(tempType, out SN))
                                    {
                                        settingsManager.Set(SN, tempValue);
                                    }
                                    else
                                    {
                                        logger.Error("Unknown setting name " + tempType + " could not be set to value " + tempValue + " from import.ini.");
                                    }
                                }
                            }
                        }
                        // The file is deleted after one pass even if some lines were rejected, so
                        // its settings are applied only once.
                        File.Delete(Path.Combine(binPath, "import.ini"));
                    }

                    // The machine id is fetched with a short-lived ConnectTools that is disposed
                    // before installer.ini is written.
                    using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                    {
                        BoxId = connectTools.VmfGetMachineId();
                    }
                    // The false argument overwrites installer.ini on every start, so it always
                    // reflects the current settings.
                    using (StreamWriter INIFile = new StreamWriter(Path.Combine(binPath, "installer.ini"), false))
                    {
                        INIFile.WriteLine("[Settings]");
                        INIFile.WriteLine("BoxId=" + BoxId);
                        INIFile.WriteLine("General_ProductMediaDirectory=" + settingsManager.Get(SettingNames.General_ProductMediaDirectory));
                        INIFile.WriteLine("Equipment_Api_Key=" + settingsManager.Get(SettingNames.Equipment_Api_Key));
                        INIFile.WriteLine("Equipment_Api_URI=" + settingsManager.Get(SettingNames.Equipment_Api_URI));
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a failed delete of import.ini, ends the method here;
                // lines already applied stay set.
                logger.Error(e, "Fatal error manipulating .ini files.");
            }
            logger.Debug("Exiting DoIniWork().");
        }
        /// <summary>
        /// One-shot status check; an exception from ConnectTools is not caught here and propagates
        /// to Main.
        /// </summary>
        private static void DoStatusCheck()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.DoStatusChecks();
                }
            }

        }
        /// <summary>
        /// Service worker: runs status checks every durationMinutes until cancellation. A fresh
        /// logger factory and ConnectTools are used each cycle and disposed before the wait.
        /// </summary>
        private static void DoStatusChecks(int durationMinutes)
        {
            logger.Info($"DoStatusChecks({durationMinutes}) entered");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            connectTools.DoStatusChecks();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred");
                }
                // new TimeSpan(0, minutes, 0) normalises large values, e.g. 90 gives 1 hour 30
                // minutes; the wait ends early when cts is cancelled.
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"DoStatusChecks({durationMinutes}) exiting");
        }
        /// <summary>
        /// One-shot export of ads into the current working directory.
        /// </summary>
        private static void ExportAds()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    // Environment.CurrentDirectory is the directory the command was started from,
                    // not the executable's folder.
                    connectTools.ExportAds(Environment.CurrentDirectory);
                }
            }
        }
        private static void ExportProducts()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.ExportProducts(Environment.CurrentDirectory);
                }
            }
        }
        /// <summary>
        /// Imports a zip through ConnectTools. On success it renames the source file with a
        /// timestamp and hard-reboots the machine. The parameter shadows the class constant, so
        /// callers choose the minutes passed on. Returns false on failure or exception, which makes
        /// the watcher back off.
        /// </summary>
        private static bool Import(FileInfo zipFile, int minutesBetweenImportAttempts, bool suppressMiddlewareComms = false)
        {
            bool Imported = false;
            try
            {
                using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                {
                    // suppressMiddlewareComms is handed to ConnectTools; the watcher sets it when
                    // the equipment is in offline mode.
                    using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts, suppressMiddlewareComms))
                    {
                        Imported = connectTools.ImportZipFile(zipFile, minutesBetweenImportAttempts);
                        // Rename and reboot follow only a reported success; on failure the file
                        // keeps its name, so the watcher finds it again on a later scan.
                        if (Imported)
                        {
                            try
                            {
                                logger.Info("Renaming offline import file " + zipFile.FullName + " to " + zipFile.FullName + "." + DateTime.Now.ToString("yyyyMMddHHmm") + ".");
                                // The suffix uses the format yyyyMMddHHmm, twelve digits, so the
                                // file no longer matches the watcher's "VEOffline.zip" search and
                                // is not imported twice.
                                File.Move(zipFile.FullName, zipFile.FullName + "." + DateTime.Now.ToString("yyyyMMddHHmm"));
                            }
                            catch (Exception e)
                            {
                                logger.Error(e, "Failed to rename source file " + zipFile.FullName + ".");
                            }
                            // The reboot is requested even when the rename above failed.
                            connectTools.HardReboot();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Failed to complete import of file " + zipFile.FullName + ".");
            }
            // Stays false when ImportZipFile throws, because Imported is assigned only after a
            // normal return.
            return Imported;
        }
        /// <summary>
        /// Sends a single event with a subject and optional body and machine id; used for the
        /// startup and exit events in service mode.
        /// </summary>
        private static void SendEventToFMS(string subject, string body = null, string machineId = null)
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SendEventToFMS(subject, body, machineId);
                }
            }
        }
        /// <summary>
        /// One-shot removal of old VMF logs; the products worker also calls this on every cycle.
        /// </summary>
        private static void RemoveOldVmfLogs()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.RemoveOldVmfLogs();
                }
            }
        }
        /// <summary>
        /// One-shot removal of unused product media; the products worker also runs this on every
        /// cycle.
        /// </summary>
        private static void RemoveUnusedMedia()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.RemoveUnusedProductMedia();
                }
            }
        }
        /// <summary>
        /// Prints the version and switch list; shown only when no recognised switch was given.
        /// </summary>
        private static void ShowHelp()
        {
            Console.WriteLine("VE Connect Client Service (version {0})", Assembly.GetExecutingAssembly().GetName().Version);
            Console.WriteLine("");
            Console.WriteLine("  /Service            Runs the VE Connect Client in service mode");
            Console.WriteLine("");
            Console.WriteLine("  Non-Service Single Operations:");
            Console.WriteLine("");
            Console.WriteLine("  /ConfigureMSA       Launches a wizard to configure MSA transaction settings");
            Console.WriteLine("  /ExportAds          Exports advertisements data to a zip file in the");
            Console.WriteLine("                      current directory");
            Console.WriteLine("  /ExportProducts     Exports product data to a Microsoft Excel file in the");
            Console.WriteLine("                      current directory");
            Console.WriteLine("  /Import:<ZipFile>   Imports data exported from FMS that would normally be");
            Console.WriteLine("                      retrieved from the middleware API (stick load)");
            Console.WriteLine("  /RemoveOldVmfLogs   Removes old VMF log files");
            Console.WriteLine("  /RemoveUnusedMedia  Removes unused product media files and directories");
            Console.WriteLine("  /SendHeartbeat      Sends a single heartbeat to middleware and separately");
            Console.WriteLine("                      sends metadata if it has changed.");
            Console.WriteLine("  /SendInvEmail       Attempts to find the most recent unsent inventory email");
            Console.WriteLine("                      on disk and if found sends it via FMS equipment API.");
            Console.WriteLine("  /StatusCheck        Checks inventory levels and misvends and fires alerts");
            Console.WriteLine("                      if needed");
            Console.WriteLine("  /SyncAds            Synchronizes advertisements from the VE Middleware server");
            Console.WriteLine("  /SyncBadges         Synchronizes badges from the VE Middleware server");
            Console.WriteLine("  /SyncPlanogram      Synchronizes local planogram info with the VE Middleware");
            Console.WriteLine("                      server");
            Console.WriteLine("  /SyncSales          Synchronizes sales to the VE Middleware server");
            Console.WriteLine("  /SyncSettings       Synchronizes settings from the VE Middleware server");
            Console.WriteLine("  /WipeVMF            Erases all VMF product, planogram and playlist data");
        }
        /// <summary>
        /// One-shot ad sync; the overload with minutes is the service worker.
        /// </summary>
        private static void SyncAds()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SyncAds();
                }
            }
        }
        /// <summary>
        /// Service worker for ad sync; exceptions are logged per cycle, so one failure does not end
        /// the task or trigger a supervisor restart.
        /// </summary>
        private static void SyncAds(int durationMinutes)
        {
            logger.Info($"SyncAds({durationMinutes}) entered");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            connectTools.SyncAds();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred");
                }
                // Waits the configured interval, or returns at once on cancellation so the loop
                // can exit.
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"SyncAds({durationMinutes}) exiting");
        }
        /// <summary>
        /// One-shot badge sync.
        /// </summary>
        private static void SyncBadges()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SyncBadges();
                }
            }
        }
        /// <summary>
        /// Service worker for badge sync, same loop shape as the ads worker. The MSA wizard sets
        /// its interval to 1440 minutes, so it syncs once per day.
        /// </summary>
        private static void SyncBadges(int durationMinutes)
        {
            logger.Info($"SyncBadges({durationMinutes}) entered");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            connectTools.SyncBadges();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred");
                }
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"SyncBadges({durationMinutes}) exiting");
        }
        /// <summary>
        /// One-shot planogram sync; in service mode, planogram sync runs inside the products
        /// worker.
        /// </summary>
        private static void SyncPlanogram()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SyncPlanogram();
                }
            }
        }
        /// <summary>
        /// One-shot sales sync.
        /// </summary>
        private static void SyncSales()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SyncSales();
                }
            }
        }
        /// <summary>
        /// Service worker for sales sync at the configured interval.
        /// </summary>
        private static void SyncSales(int durationMinutes)
        {
            logger.Info($"SyncSales({durationMinutes}) entered");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            connectTools.SyncSales();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred");
                }
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"SyncSales({durationMinutes}) exiting");
        }
        /// <summary>
        /// One-shot settings sync.
        /// </summary>
        private static void SyncSettings()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SyncSettings();
                }
            }
        }
        /// <summary>
        /// Service worker for settings sync. Interval changes made by a sync take effect only after
        /// a restart, because Main reads the intervals once at startup.
        /// </summary>
        private static void SyncSettings(int durationMinutes)
        {
            logger.Info($"SyncSettings({durationMinutes}) entered");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            connectTools.SyncSettings();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred");
                }
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"SyncSettings({durationMinutes}) exiting");
        }
        /// <summary>
        /// One-shot heartbeat followed by metadata, in the same order the service worker uses.
        /// </summary>
        private static void SendHeartbeat()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SendHeartbeatToFMS();
                    connectTools.SendMetadataToFMS();
                }
            }
        }
        /// <summary>
        /// Service worker that sends a heartbeat and then metadata each cycle; if the heartbeat
        /// call throws, metadata is skipped for that cycle.
        /// </summary>
        private static void SendHeartbeats(int durationMinutes)
        {
            logger.Info($"SendHeartbeats({durationMinutes}) entered");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            connectTools.SendHeartbeatToFMS();
                            connectTools.SendMetadataToFMS();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred");
                }
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"SendHeartbeats({durationMinutes}) exiting");
        }
        /// <summary>
        /// One-shot send of the most recent unsent inventory email.
        /// </summary>
        private static void SendMostRecentInventoryEmail()
        {
            using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
            {
                using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                {
                    connectTools.SendMostRecentInventoryEmail();
                }
            }
        }
        /// <summary>
        /// Service worker for inventory emails at the configured interval, started only when that
        /// interval is positive.
        /// </summary>
        private static void SendMostRecentInventoryEmail(int durationMinutes)
        {
            logger.Info($"SendMostRecentInventoryEmail({durationMinutes}) entered.");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            connectTools.SendMostRecentInventoryEmail();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred.");
                }
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"SendMostRecentInventoryEmail({durationMinutes}) exiting.");
        }
        /// <summary>
        /// Service worker that refreshes the product catalogue and then cleans up. It has no
        /// one-shot counterpart as a whole; only some of its steps can be run as single switches.
        /// </summary>
        private static void SyncProducts(int durationMinutes)
        {
            logger.Info($"SyncProducts({durationMinutes}) entered");
            while (!cts.IsCancellationRequested)
            {
                try
                {
                    using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                    {
                        using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                        {
                            // The steps run in order: categories, products, planogram, media
                            // cleanup, log cleanup, UI restart. An exception at any step skips the
                            // remaining steps until the next cycle.
                            connectTools.SyncProductCategories();
                            connectTools.SyncProducts();
                            connectTools.SyncPlanogram();
                            connectTools.RemoveUnusedProductMedia();
                            connectTools.RemoveOldVmfLogs();
                            connectTools.VmfInitiateUiRestart();
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "An unhandled exception has occurred");
                }
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, durationMinutes, 0));
            }

            logger.Info($"SyncProducts({durationMinutes}) exiting");
        }
        /// <summary>
        /// Service worker that scans the root of every ready drive for VEOffline.zip about every
        /// three seconds and imports it when the file can be opened. A successful import ends in a
        /// hard reboot, and a failed one pauses scanning for five minutes.
        /// </summary>
        private static void WatchForImportFiles()
        {
            logger.Info("WatchForImportFiles() entered");
            string zipFilePath = string.Empty;
            bool offlineMode = false;
            bool fileIsAccessible = false;

            while (!cts.IsCancellationRequested)
            {
                try
                {
                    // State is reset on every pass, so a file seen earlier must be found again
                    // before it is imported.
                    zipFilePath = string.Empty;
                    offlineMode = false;
                    int triesSoFar = 0;
                    fileIsAccessible = false;
                    if (triesSoFar == 0)
                    {
                        // Drives that are not ready, such as an empty card reader, are skipped.
                        foreach (DriveInfo drive in DriveInfo.GetDrives())
                        {
                            if (drive.IsReady)
                            {
                                // Only the drive's root directory is searched. The name must be
                                // exactly VEOffline.zip, so files renamed after a successful
                                // import no longer match.
                                zipFilePath = Directory.GetFiles(drive.Name, "VEOffline.zip").FirstOrDefault();
                                if (!string.IsNullOrEmpty(zipFilePath))
                                {
                                    logger.Info("Detected offline import file " + zipFilePath + ". About to check if it is accessible.");
                                    try
                                    {
                                        // Opening with FileMode.Open requests read and write
                                        // access, so a file still being copied or on read-only
                                        // media fails this test.
                                        using (FileStream fs = new FileStream(zipFilePath, FileMode.Open)) { fileIsAccessible = true; };
                                    }
                                    catch
                                    {
                                        fileIsAccessible = false;
                                    }

                                    if (fileIsAccessible)
                                    {
                                        logger.Info("Offline import file " + zipFilePath + " is accessible. About to attempt import.");
                                        using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                                        {
                                            // Offline mode means the heartbeat interval setting is
                                            // exactly "0". A missing setting or another spelling
                                            // of zero counts as online.
                                            offlineMode = new SettingsManager(loggerFactory.CreateLogger<SettingsManager>()).Get(SettingNames.DurationMin_Heartbeat) == "0";
                                            logger.Debug($"Equipment is configured in offline mode: {offlineMode}.");
                                        }
                                        // Passes the class constant of 5 minutes and the offline
                                        // flag.
                                        if (!Import(new FileInfo(zipFilePath), minutesBetweenImportAttempts, offlineMode))
                                        {
                                            logger.Info($"Import was not successful. Waiting {minutesBetweenImportAttempts} minutes before checking for offline import files.");
                                            cts.Token.WaitHandle.WaitOne(new TimeSpan(0, minutesBetweenImportAttempts, 0));
                                        }

                                    }
                                    else
                                    {
                                        logger.Info("Offline import file " + zipFilePath + " is NOT accessible. Waiting 10 seconds before trying again.");
                                        // An inaccessible file is retried after 10 seconds, plus
                                        // the 3-second pause at the end of the pass.
                                        cts.Token.WaitHandle.WaitOne(new TimeSpan(0, 0, 10));
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception, such as one raised while listing a drive root, ends the
                    // current pass; the loop resumes after the usual pause.
                    logger.Error(e, "An unhandled exception has occurred");
                }
                // Pause between scans; it also returns immediately once cts is cancelled.
                cts.Token.WaitHandle.WaitOne(new TimeSpan(0, 0, 3));
            }

            logger.Info("WatchForImportFiles() exiting");
        }
        /// <summary>
        /// One-shot wipe of VMF data; failures are logged rather than thrown, so Main still logs
        /// its stopped message.
        /// </summary>
        private static void WipeAllVmfData()
        {

            try
            {
                using (ILoggerFactory loggerFactory = new NLogLoggerFactory())
                {
                    using (ConnectTools connectTools = new ConnectTools(loggerFactory.CreateLogger<ConnectTools>(), cts))
                    {
                        connectTools.WipeAllVmfData();
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Failed to wipe all VMF data.");
            }

        }
    }
}
