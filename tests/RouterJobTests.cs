/*
 * Runs each router job over HTTP against a RouterStandIn server that a test starts on a free
 * loopback port and disposes when the test ends. NewRouter builds a router entry whose LAN modem
 * settings point at that port. NewConfigurator joins a configurator whose firmware folder holds
 * nothing, and NewContext wraps the router for presenters. Jobs that issue many requests first go
 * through WithoutRequestInterval, which triggers detection and then reaches by reflection into the
 * detected configurator's HTTP helper. Presenter tests show a step, then block on a
 * ManualResetEventSlim with a timeout until the step moves on or raises the awaited event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Threading;
using Nordavo.Configurator;
using Nordavo.Configurator.FirmwareUpdate;
using Nordavo.Configurator.Settings;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.Shared;
using Nordavo.Stubs.Router;
using Nordavo.Utils;
using Nordavo.WizardCore;
using Nordavo.WizardCore.Presenters;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Presenters;
using Xunit;
using WizardConfigurator = Nordavo.Configurator.Configurator;

namespace Nordavo.Tests
{
    /// <summary>
    /// The wizard's router jobs, each through the program's own classes, against the router
    /// stand-in hosted here on 127.0.0.1. The adapter part (WMI) is left out: the adapter
    /// description stays null.
    /// </summary>
    public class RouterJobTests
    {
        [Fact]
        public void RouterCheckMovesToRegionStepAndToFailedStepOnceRouterIsGone()
        {
            // The using block disposes the server even when an assertion throws, so a failed test
            // does not leave it running.
            using (var standIn = StartStandIn())
            {
                var router = NewRouter(standIn, "admin");
                // NextStepIdList gets five slots that stay null, so the step ids asserted below
                // come from the presenter itself and not from this list.
                var step = new RouterCheckingStepPresenter("RouterCheckingStep", new View(), NewContext(router))
                               {
                                   Configurator = NewConfigurator(),
                                   NextStepIdList = new string[5]
                               };

                Show(step);
                Assert.Equal("RegionSelectionStep", step.NextStepId);

                // The first pass ran with the helper's default pause; it is switched off only now,
                // before the pass that is expected to fail.
                WithoutRequestInterval(router);
                // With the server stopped the router no longer answers, so showing the same step
                // again must send it to the failure step.
                standIn.Stop();
                Show(step);
                Assert.Equal("RouterCheckingFailedStep", step.NextStepId);
            }
        }

        [Fact]
        public void DiagnosticReportsEveryCheckAndInternetAsFailedHere()
        {
            using (var standIn = StartStandIn())
            {
                var router = NewRouter(standIn, "admin");
                // ADSL is enabled with PPPoE credentials and Wi-Fi is left Same, so the
                // configuration run below sets PPPoE without rewriting the access point.
                router.ADSL = SettingState.Enable;
                router.Login = "user@isp";
                router.Password = "pppoe-secret";
                router.WiFi = SettingState.Same;
                WithoutRequestInterval(router);
                var configurator = NewConfigurator();
                // Configuration runs first, with no callbacks, so the diagnostic sees a router
                // that already holds these settings; EndConfigurate blocks until the job started
                // by BeginConfigurate ends.
                configurator.EndConfigurate(configurator.BeginConfigurate(router, null, null));

                // The report is keyed by "group\\check" paths, and each value is read back with
                // the type it was stored as.
                ReportBase report = configurator.EndDiagnostic(configurator.BeginDiagnostic(router, false, null));

                // Every modem, line and PPPoE check must pass, while the internet check is
                // expected to fail in this setup.
                foreach (var key in new[] { "ModemState\\ModemConnection", "ModemState\\ModemAuthorization", "ModemState\\ModemDetection", "ModemLineState\\DslConnection", "PppoeState\\PppoeConnection" })
                {
                    Assert.Equal(Status.Successfully, report.GetValue<Status>(key));
                }
                // The firmware field echoes the version string the server was started with, which
                // is StartStandIn's default.
                Assert.Equal("5.26a4N_TT", report.GetValue<string>("ModemState\\Firmware"));
                Assert.Equal(Status.Error, report.GetValue<Status>("InternetState\\InternetConnection"));
            }
        }

        [Fact]
        public void PasswordChangeIsSetOnRouterAndCheckedByLoggingInWithIt()
        {
            using (var standIn = StartStandIn())
            {
                var router = NewRouter(standIn, "admin");
                WithoutRequestInterval(router);
                var context = NewContext(router);
                // The new password is put on the context before the step is shown; the step has to
                // take it from there.
                context.NewModemPassword = "Nw-Pass42";

                Show(new PasswordChangingProccessStepPresenter("PasswordChangingProccessStep", new View(), context));

                Assert.True(context.PasswordChangingResult);
                Assert.Equal("Смена пароля прошла успешно.", context.PasswordChangingMessage);
                // The server's AdminPassword holding the new value shows that the change reached
                // the router, not just that the step reported success.
                Assert.Equal("Nw-Pass42", standIn.AdminPassword);
            }
        }

        [Fact]
        public void WrongPasswordGivesAuthorizationStatusAndItsHelpPage()
        {
            using (var standIn = StartStandIn())
            {
                var view = new View();
                string help = null;
                // The router is given the password "wrong" while the server was started with
                // "admin", so the connection succeeds and the login does not.
                var step = new DiagnosticStepPresenter("DiagnosticStep", view, NewContext(NewRouter(standIn, "wrong")))
                               {
                                   Configurator = NewConfigurator()
                               };
                // The handler overwrites help on each raise, so the assertion below sees the last
                // address the step sent.
                step.UpdateCurrentHelpAddress += (s, e) => help = e.CurrentHelpAddress;

                step.OnBeforeShowStep(new OnBeforeShowStepEventArgs { Direction = NavigateDirection.Forward });

                // Done is set when the presenter shows the start control again, which is taken as
                // the end of the run; the wait is bounded at three minutes.
                Assert.True(view.Done.Wait(TimeSpan.FromMinutes(3)));
                Assert.Equal(Status.Successfully, view.Statuses["ModemState\\ModemConnection"]);
                Assert.Equal(Status.Error, view.Statuses["ModemState\\ModemAuthorization"]);
                Assert.Equal(Status.Error, view.Statuses["InternetState\\InternetConnection"]);
                // The first failed check picks the page, later failures leave it.
                Assert.Equal("modem access.htm", help);
            }
        }

        [Fact]
        public void UnknownFirmwareStringGivesDetectionStatus()
        {
            using (var standIn = StartStandIn("5.37a4N_STK"))
            {
                // Diagnostic is called on the router itself and returns the report directly, with
                // an empty progress callback; the request pause is left on.
                ReportBase report = NewRouter(standIn, "admin").Diagnostic(r => { }, false);

                Assert.Equal(Status.Successfully, report.GetValue<Status>("ModemState\\ModemAuthorization"));
                // The server reports a version string other than the default, so login still
                // succeeds while detection is expected to fail.
                Assert.Equal(Status.Error, report.GetValue<Status>("ModemState\\ModemDetection"));
            }
        }

        [Fact]
        public void DiagnosticOfARouterAwaitingFirmwareRestoreUnlocksTheStepAndCountsAsFailed()
        {
            // The server reports this text in the place where a version string goes.
            using (var standIn = StartStandIn("Obtain an updated software image file or configuration file from Sagem"))
            {
                var router = NewRouter(standIn, "admin");
                WithoutRequestInterval(router);
                var context = NewContext(router);
                var step = new DiagnosticStepPresenter("DiagnosticStep", new View(), context) { Configurator = NewConfigurator() };
                using (var unlocked = new ManualResetEventSlim())
                {
                    // Only an UpdateAllowCloseState raise with AllowClose.Ask counts as unlocking;
                    // other values are ignored.
                    step.UpdateAllowCloseState += (s, e) => { if (e.AllowClose == AllowClose.Ask) unlocked.Set(); };
                    step.OnBeforeShowStep(new OnBeforeShowStepEventArgs { Direction = NavigateDirection.Forward });
                    Assert.True(unlocked.Wait(TimeSpan.FromMinutes(1)));
                }
                Assert.False(context.CurrentConfig.ConfigurationSuccsessful);
            }
        }

        [Fact]
        public void WifiSettingsReachTheRouterAsTypedAndSyncedWithTheAccessPointOff()
        {
            using (var standIn = StartStandIn())
            {
                // With Log set, the server writes each request as a line; the lines are searched
                // below for the Wi-Fi form post.
                var log = new StringWriter();
                standIn.Log = log;
                // The cast assumes the detected configurator implements IWifiRouterConfigurator;
                // if it does not, the test fails here with an invalid cast.
                var wifi = (IWifiRouterConfigurator)WithoutRequestInterval(NewRouter(standIn, "admin"));

                // The SSID and key hold spaces, '&', '+' and '#', which would split or change form
                // fields if they were sent unencoded; the first argument false turns the access
                // point off.
                wifi.SetWiFiAccessPointConfiguration(false, new WifiConfigurationSettings { SSID = "Home Net & Co", Key = "a&b+c#d 1", Encryption = Encryption.WPA2_PSK });

                Assert.Equal("Home Net & Co", standIn.Ssid);
                Assert.Equal("a&b+c#d 1", standIn.WpaKey);
                Assert.False(standIn.WirelessEnabled);
                // Array.Find takes the first log line that names /wlcfg.wl, and that line must
                // carry wlSyncNvram=1 as a whole field between separators.
                Assert.Contains("&wlSyncNvram=1&", Array.Find(log.ToString().Split('\n'), l => l.Contains("/wlcfg.wl")));
            }
        }

        [Fact]
        public void SchemeWithoutErrorPagesLosesOnlyItsThreeGPageWhenThreeGIsOff()
        {
            // Two plain StepConfig entries go in under the Adsl key, which is the selected WAN
            // type.
            var steps = new List<StepConfig> { new StepConfig(), new StepConfig() };
            var router = new ThreeG_Wifi_Tv_Sip_Router
                             {
                                 SelectedWanConnectionType = WanConnectionType.Adsl,
                                 ThreeGSetting = SettingState.Disable,
                                 SimpleSchemesDictionary = new SerializableDictionary<WanConnectionType, SchemeConfig> { { WanConnectionType.Adsl, new SchemeConfig { SchemeSteps = steps } } }
                             };

            // With ThreeGSetting set to Disable, CurrentSchemeConfig must keep exactly steps[0]:
            // one of two steps is dropped, and it is the second.
            Assert.Equal(new[] { steps[0] }, router.CurrentSchemeConfig.SchemeSteps);
        }

        /// <summary>
        /// Each call starts a new server on a port from FtpServerFixture.FreePort, with "admin" as
        /// its password and the given version string; the caller owns it and must dispose it.
        /// </summary>
        internal static RouterStandIn StartStandIn(string softwareVersion = "5.26a4N_TT")
        {
            var standIn = new RouterStandIn(FtpServerFixture.FreePort(), "admin", softwareVersion);
            standIn.Start();
            return standIn;
        }

        /// <summary>The catalogue's router entry, pointed at the stand-in.</summary>
        internal static ThreeG_Wifi_Tv_Sip_Router NewRouter(RouterStandIn standIn, string password)
        {
            // DefaultPassword matches the server's starting password "admin", while Password is
            // the one the test wants the router to log in with.
            var modem = new ModemSettings { Host = "http://127.0.0.1:" + standIn.Port, Login = "admin", Password = password, DefaultPassword = "admin" };
            // The configurator is named only by a type-name string, so the compiler does not check
            // that name.
            return new ThreeG_Wifi_Tv_Sip_Router
                       {
                           Manufacturer = "Sagem",
                           ModelName = "F@st 2804",
                           ModemConfiguratorConfigList = new Collection<ModemConfiguratorConfig>
                                                             {
                                                                 new ModemConfiguratorConfig { ClassName = "Nordavo.Configurator.CustomConfigurators.SagemFast2804v5_23a4N_Usi" }
                                                             },
                           ConnectionSettings = new ConnectionSettings
                                                    {
                                                        ConnectionType = ConnectionType.LAN,
                                                        ModemSettingsDictionary = new SerializableDictionary<ConnectionType, ModemSettings> { { ConnectionType.LAN, modem } },
                                                        AdapterSettingsDictionary = new SerializableDictionary<ConnectionType, AdapterSettings> { { ConnectionType.LAN, new AdapterSettings() } }
                                                    },
                           SelectedWanConnectionType = WanConnectionType.Adsl,
                           SelectedConfigurationType = ConfigurationType.Router
                       };
        }

        /// <summary>Joined as Program joins it; the local firmware folder is empty, so nothing is flashed.</summary>
        internal static WizardConfigurator NewConfigurator()
        {
            // Every test shares this temp path, and nothing here creates the folder.
            string folder = Path.Combine(Path.GetTempPath(), "nordavo-tests-no-firmware");
            var ftp = new FtpFirmwareProvider("ftp://127.0.0.1:2121", "firmware", "firmware", 1000, folder, FtpServerFixture.Pattern);
            // EthernetAdapterConfiguratorManager.Current is the same adapter list instance that
            // the Program collection's tests use.
            return new WizardConfigurator(EthernetAdapterConfiguratorManager.Current, FtpServerFixture.LocalProvider(folder), ftp);
        }

        internal static CustomWizardContext NewContext(Router router)
        {
            // The context starts in Configuration mode, with the router as the current config's
            // ModemInfo.
            return new CustomWizardContext { CurrentMode = WizardMode.Configuration, CurrentConfig = new Config { ModemInfo = router } };
        }

        /// <summary>Detects the router, then switches off the helper's 2 s wait before each request; gives the detected configurator.</summary>
        internal static IRouterConfigurator WithoutRequestInterval(Router router)
        {
            // TestEthernet runs first, so the private field read below holds the configurator
            // detected for this router.
            router.TestEthernet(false);
            // The reflection lookups depend on the private field name and the non-public
            // httpHelper property; if either is renamed, GetField or GetProperty returns null and
            // the following call throws NullReferenceException.
            var configurator = (IRouterConfigurator)typeof(Router).GetField("_currentRouterConfigurator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(router);
            var helper = (BasicHttpHelper)typeof(HttpRouterConfigurator).GetProperty("httpHelper", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(configurator, null);
            // The switch is made on the helper object itself, so later jobs that go through this
            // configurator also run without the pause.
            helper.EnableRequestInterval = false;
            return configurator;
        }

        /// <summary>Shows a step that works on its own and waits until it moves on.</summary>
        private static void Show(StepPresenter step)
        {
            // The handler is attached before the step is shown, so a NavigateNext raised during
            // OnBeforeShowStep is not missed. It is removed afterwards, so the same step can be
            // shown again, as the router-check test does.
            using (var moved = new ManualResetEventSlim())
            {
                EventHandler<NavigateEventArgs> handler = (s, e) => moved.Set();
                step.NavigateNext += handler;
                step.OnBeforeShowStep(new OnBeforeShowStepEventArgs { Direction = NavigateDirection.Forward });
                Assert.True(moved.Wait(TimeSpan.FromMinutes(3)));
                step.NavigateNext -= handler;
            }
        }

        /// <summary>Records what the presenters show.</summary>
        private class View : IDiagnosticStepView
        {
            /// <summary>
            /// Only the latest status is kept for each key; a key that is set twice is overwritten.
            /// </summary>
            public readonly Dictionary<string, Status> Statuses = new Dictionary<string, Status>();
            /// <summary>
            /// Done is set and never reset, so one View serves one diagnostic run.
            /// </summary>
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            /// <summary>
            /// Subscriptions are dropped, so nothing starts the diagnostic from the view; the tests
            /// call OnBeforeShowStep instead.
            /// </summary>
            public event EventHandler<EventArgs> StartDiagnostic { add { } remove { } }
            public bool ThreeGControlsVisible { set { } }
            public void SetWaitStatusToAll() { }
            public void SetDiagnosticStatus(string key, Status status) { Statuses[key] = status; }
            public void SetStartDiagnosticControlVisibleState(bool visible) { if (visible) Done.Set(); }
            public void InitErrorSchemeButton(StepConfig stepConfig) { }
            public void SetWanType(WanConnectionType wanType) { }
            public void OnValidateStep(OnValidateStepEventArgs e) { }
            public void OnShowStep(NavigateDirection direction) { }
            public void OnResetStep() { }
            public void UpdateName(string name) { }
            public void UpdateDescription(string description) { }
        }
    }

    /// <summary>
    /// The configuration job in its own class, so that its device waits (90 s reset, 60 s settings
    /// upload, 20 s Wi-Fi) run beside the other tests.
    /// </summary>
    public class RouterConfigurationJobTests
    {
        [Fact]
        public void ConfigurationResetsUploadsRegionSettingsAndSetsPppoeWifiAndThreeG()
        {
            using (var standIn = RouterJobTests.StartStandIn())
            {
                // The folder name includes the server's port, so runs at the same time do not
                // share a region file.
                string folder = Path.Combine(Path.GetTempPath(), "nordavo-tests-region-" + standIn.Port);
                Directory.CreateDirectory(folder);
                // The content is placed in the file as written; the assertion below compares the
                // bytes the router received with this file.
                File.WriteAllText(Path.Combine(folder, "region.conf"), "<DslCpeConfig><Region>test</Region></DslCpeConfig>");
                var router = RouterJobTests.NewRouter(standIn, "admin");
                router.RouterConfigDirectory = folder;
                // The key pair Adsl and Router matches the WAN and configuration types that
                // NewRouter selects, so region.conf in RouterConfigDirectory is the file that gets
                // uploaded.
                router.RouterConfigsDictionary = new SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>>
                                                     {
                                                         { WanConnectionType.Adsl, new SerializableDictionary<ConfigurationType, string> { { ConfigurationType.Router, "region.conf" } } }
                                                     };
                // SetToDefaultConfiguration adds a factory reset, which shows up as the first of
                // the two boots asserted below.
                router.SetToDefaultConfiguration = true;
                // The chained assignment sets ADSL, Wi-Fi and 3G all to Enable.
                router.ADSL = router.WiFi = router.ThreeGSetting = SettingState.Enable;
                router.Login = "user@isp";
                router.Password = "pppoe-secret";
                router.Pin = "1234";
                RouterJobTests.WithoutRequestInterval(router);
                var configurator = RouterJobTests.NewConfigurator();
                var progress = new List<string>();
                // Each progress message is appended in turn, so the last entry is the final stage
                // reported.
                configurator.NewStateMessage += progress.Add;

                configurator.EndConfigurate(configurator.BeginConfigurate(router, null, null));

                Assert.Equal(2, standIn.Boots); // the factory reset, then the settings upload
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "region.conf")), standIn.SettingsFile);
                Assert.Equal("user@isp", standIn.PppoeUser);
                Assert.Equal("pppoe-secret", standIn.PppoePassword);
                // Wi-Fi is set from what the router reported after the reset.
                Assert.Equal("SagemFast2804", router.WifiConfigurationSettings.SSID);
                Assert.Equal(Encryption.WPA2_PSK, router.WifiConfigurationSettings.Encryption);
                // The router's own settings object is compared with what the server holds,
                // whatever key the reset produced.
                Assert.Equal(router.WifiConfigurationSettings.SSID, standIn.Ssid);
                Assert.Equal(router.WifiConfigurationSettings.Key, standIn.WpaKey);
                // WPA2_PSK reaches the server as the auth mode psk2.
                Assert.Equal("psk2", standIn.AuthMode);
                Assert.True(standIn.ThreeGBackup);
                Assert.Equal("1234", standIn.Pin);
                // The 3G-Backup setup message is the last stage the configurator reports.
                Assert.Equal("Настройка услуги 3G-Backup...", progress[progress.Count - 1]);
            }
        }
    }
}
