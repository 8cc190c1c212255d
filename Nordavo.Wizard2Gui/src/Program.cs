/*
 * Application entry point: it prepares the environment, builds the shared wizard objects and runs
 * the wizard form. It sets the working directory and turns on optional logging, then hooks global
 * exception handlers and refuses to start without administrator rights. While a splash screen is
 * shown, it initializes the adapter manager, modem info and config, and registers one wizard
 * context as a singleton in the Unity container. It then builds a single Configurator and hands it
 * to five step presenters. Command-line switches pick the mode and the first step before the
 * message loop starts.
 */
using Nordavo.Utils;
using Nordavo.Wizard2Gui.UI;
using Nordavo.Wizard2Gui.Views;
using Nordavo.WizardCore;
using Unity;
using Unity.Lifetime;
using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.Shared;
using Nordavo.WizardCore.Settings;

namespace Nordavo.Wizard2Gui
{
    public static class Program
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(Program));
        /// <summary>
        /// Taken from UnityContainerManager in Main; every provider and presenter below is resolved
        /// from this container.
        /// </summary>
        private static IUnityContainer _unityContainer;

        [STAThread]
        private static void Main(string[] args)
        {
            // Relative file paths used later then resolve against the executable's folder rather
            // than wherever the process was launched from.
            Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // With no arguments, log4net's XmlConfigurator reads its settings from the application
            // config file; without "/l", log4net is not configured and the _log calls below write
            // nothing.
            if (Array.Exists(args, s => s == "/l"))
            {
                XmlConfigurator.Configure();
            }

            // An 80-character '=' line marks where each run starts in the log.
            _log.Info(new string('=', 80));
            _log.Info("Assembly FullName - " + Assembly.GetExecutingAssembly().FullName);
            _log.Info(Environment.OSVersion.VersionString);
            _log.Info(Assembly.GetExecutingAssembly().Location);
            
            // Both handlers are attached before any UI work. ThreadException catches exceptions
            // raised in the WinForms message loop, and UnhandledException catches exceptions from
            // other threads.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // The rights check is skipped when the OS major version is 4 or lower. On failure,
            // Main returns before any form or splash screen exists.
            if (Environment.OSVersion.Version.Major > 4 && !IsAnAdministrator())
            {
                UserInformer.ShowError("Для корректной работы приложения необходимы административные привилегии");
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashScreen.ShowSplashScreen();
            
            // Lets pending window messages, such as painting the splash, be handled before the
            // synchronous initialization below blocks the thread.
            Application.DoEvents(); 
            SplashScreen.SetStatusText("Поиск сетевых адаптеров...");
            EthernetAdapterConfiguratorManager.Current.Initialize();

            SplashScreen.SetStatusText("Загрузка параметров...");

            // The credentials form is attached to ModemsInfo before Init runs. Its FormParent is
            // set further down, only after the wizard view exists.
            var credentialsForm = new CredentialsForm();
            ModemsInfo.Default.CredentialsForm = credentialsForm;

            _unityContainer = UnityContainerManager.Instance.UnityContainer;

            ModemsInfo.Default.Init();

            SplashScreen.SetStatusText("Загрузка конфигурации...");

            Config config = Config.LoadConfig();

            var context = new CustomWizardContext
                              {
                                  CurrentMode = WizardEngine.WizardMode.FirstRun,
                                  CurrentConfig = config,
                                  Modems =
                                      ModemsInfo.Default,
                                  DoUpdate = true
                              };

            // A config with no modem falls back to the first entry of the modem list; an empty
            // list would throw here.
            if (context.CurrentConfig.ModemInfo == null)
            {
                context.CurrentConfig.ModemInfo = ModemsInfo.Default.ModemInfoList.ModemList[0];
            }


            // With ContainerControlledLifetimeManager, every later Resolve of ICustomWizardContext
            // returns this same context object.
            _unityContainer.RegisterInstance<ICustomWizardContext>(context, new ContainerControlledLifetimeManager());


            //[MODEM]
            var modemSettings = new Utils.SerializableDictionary<Configurator.ConnectionType, Configurator.ModemSettings>
                                    {
                                        {
                                            Configurator.ConnectionType.Unknown,
                                            new Configurator.ModemSettings
                                                {Host = "http://192.168.1.1", Password = "admin", Login = "admin"}
                                        }
                                    };

            //[STATIC IP]
            var lanSettings = new Utils.SerializableDictionary<Configurator.ConnectionType, Configurator.AdapterSettings>
                                  {
                                      {
                                          Configurator.ConnectionType.Unknown,
                                          new Configurator.AdapterSettings
                                              {
                                                  IP = "192.168.1.1",
                                                  Subnet = "255.255.255.0",
                                                  Gateway = "192.168.1.1",
                                                  PrimaryDns = "192.168.1.1"
                                              }
                                          }
                                  };

            // The connection type stays Unknown, so both dictionaries carry only an Unknown entry.
            var connectionSettings = new Configurator.ConnectionSettings
                                         {
                                             AdapterSettingsDictionary = lanSettings,
                                             ModemSettingsDictionary = modemSettings,
                                             ConnectionType = Configurator.ConnectionType.Unknown
                                         };

            // Both providers come from named registrations; Unity throws if either name is not
            // registered.
            Configurator.FirmwareUpdate.IFirmwareProvider localFirmwareProvider =
                _unityContainer.Resolve<Configurator.FirmwareUpdate.IFirmwareProvider>("LocalFirmwareProvider");
            Configurator.FirmwareUpdate.IFirmwareProvider ftpFirmwareProvider =
                _unityContainer.Resolve<Configurator.FirmwareUpdate.IFirmwareProvider>("FtpFirmwareProvider");

            // One Configurator instance is shared by all five step presenters, so any state it
            // holds is common to every step.
            var configurator = new Configurator.Configurator(EthernetAdapterConfiguratorManager.Current,
                                                             localFirmwareProvider, ftpFirmwareProvider);

            var configurationStep = _unityContainer.Resolve<WizardCore.Presenters.ConfigurationStepPresenter>("ConfigurationStep");
            configurationStep.Configurator = configurator;

            var diagnosticStep = _unityContainer.Resolve<WizardCore.Presenters.DiagnosticStepPresenter>("DiagnosticStep");
            diagnosticStep.Configurator = configurator;

            var updateStep = _unityContainer.Resolve<WizardCore.Presenters.UpdateStepPresenter>("UpdateStep");
            updateStep.Configurator = configurator;

            var afterConfigurationStep = _unityContainer.Resolve<WizardCore.Presenters.AfterConfigurationStepPresenter>("AfterConfigurationStep");
            afterConfigurationStep.Configurator = configurator;

            var routerCheckingStep = _unityContainer.Resolve<WizardCore.Presenters.RouterCheckingStepPresenter>("RouterCheckingStep");
            routerCheckingStep.Configurator = configurator;

            var wizardPresenter = _unityContainer.Resolve<WizardEngine.Presenters.WizardPresenter>();

            // The context resolved here is the singleton registered above, so this is the same
            // object as context.
            if (Array.Exists(args, s => s == "/eula"))
            {
                var wizardContext = _unityContainer.Resolve<WizardCore.ICustomWizardContext>();
                wizardContext.SkipEulaStep = false;
            }

            var wizardView = wizardPresenter.View as WizardView;
            credentialsForm.FormParent = wizardView;
                 
            // "/d" switches to RediagnosticExit mode and enters at EulaStep moving Backward.
            // Without it, the wizard starts at WelcomeInfoStep moving Forward.
            if (Array.Exists(args, s => s == "/d"))
            {
                context.CurrentMode = WizardEngine.WizardMode.RediagnosticExit;
                wizardPresenter.SetCurrentStep(_unityContainer.Resolve<WizardEngine.Presenters.StepPresenter>("EulaStep"), WizardEngine.NavigateDirection.Backward);
            }
            else
            {
                wizardPresenter.SetCurrentStep(_unityContainer.Resolve<WizardEngine.Presenters.StepPresenter>("WelcomeInfoStep"), WizardEngine.NavigateDirection.Forward);
            }

            // The splash is closed before Application.Run, which blocks until the wizard view
            // closes.
            SplashScreen.CloseForm();

            Application.Run(wizardView);
        }

        /// <summary>
        /// Checks the current Windows identity for the built-in Administrators role. When
        /// GetCurrent yields null, it shows its own error and returns false, so Main then shows its
        /// privileges error as well.
        /// </summary>
        private static bool IsAnAdministrator()
        {
            var wi = WindowsIdentity.GetCurrent();
            if (wi != null)
            {
                var wp = new WindowsPrincipal(wi);
                return wp.IsInRole(WindowsBuiltInRole.Administrator);
            }

            UserInformer.ShowError("Произошла ошибка при проверке наличия административных привилегий");
            return false;
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Because a handler is attached to ThreadException, the exception does not end the
            // message loop: it is logged at Fatal, shown to the user, and the application keeps
            // running.
            _log.Fatal(e.Exception.ToString());
            UserInformer.ShowError("Произошла фатальная ошибка, дальнейшее поведение приложения непредсказуемо...",
                                    e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception; the "as" cast then
            // passes null to ShowError, while the log still gets its ToString text.
            _log.Fatal(e.ExceptionObject.ToString());
            UserInformer.ShowError("Произошла фатальная ошибка, дальнейшее поведение приложения непредсказуемо...",
                                   e.ExceptionObject as Exception);
        }
    }
}
