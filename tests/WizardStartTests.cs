/*
 * Builds the wizard the way the program does and checks how it starts. ProgramJoin takes the
 * process-wide Unity container, registers a single context and gives one configurator to five
 * presenters, then resolves the wizard presenter. The Program collection shares that one
 * ProgramJoin and runs its tests without parallelism. Each test therefore sets the context fields
 * it depends on instead of trusting their starting values. The tests cover step resolution, the
 * licence checkbox, the welcome step's switch to Configuration mode and the rediagnosis jump.
 */
using System.Linq;
using System.Windows.Forms;
using Nordavo.Configurator.FirmwareUpdate;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.Shared;
using Nordavo.Wizard2Gui.Views;
using Nordavo.Wizard2Gui.Views.Steps;
using Nordavo.WizardCore;
using Nordavo.WizardCore.Presenters;
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Presenters;
using Unity;
using Unity.Lifetime;
using Nordavo.WizardCore.Settings;
using Xunit;
using WizardConfigurator = Nordavo.Configurator.Configurator;

namespace Nordavo.Tests
{
    /// <summary>
    /// The container as Program joins it: the program's App.config, one context, one configurator
    /// on the five presenters, then the wizard presenter with its WizardView. The container is one
    /// per process, so every test that uses it is in this collection.
    /// </summary>
    public sealed class ProgramJoin
    {
        public readonly IUnityContainer Container = UnityContainerManager.Instance.UnityContainer;
        /// <summary>
        /// DoUpdate starts as true, which the update-offer test in WizardEndTests depends on, since
        /// none of the shown tests sets it.
        /// </summary>
        public readonly CustomWizardContext Context = new CustomWizardContext { CurrentMode = WizardMode.FirstRun, CurrentConfig = new Config(), DoUpdate = true };
        public readonly WizardConfigurator Configurator;
        public readonly WizardPresenter Wizard;

        public ProgramJoin()
        {
            // The adapter list is read before it is handed to the configurator below.
            EthernetAdapterConfiguratorManager.Current.Initialize();
            // With ContainerControlledLifetimeManager, every resolve of ICustomWizardContext
            // returns this same Context.
            Container.RegisterInstance<ICustomWizardContext>(Context, new ContainerControlledLifetimeManager());
            // The firmware providers are resolved by their registration names, so the container
            // must have registrations under those exact names.
            Configurator = new WizardConfigurator(EthernetAdapterConfiguratorManager.Current,
                                                  Container.Resolve<IFirmwareProvider>("LocalFirmwareProvider"),
                                                  Container.Resolve<IFirmwareProvider>("FtpFirmwareProvider"));
            // A Configurator set on a resolved presenter only counts if later resolves return the
            // same instance, which the first start test checks with Assert.Same.
            Container.Resolve<ConfigurationStepPresenter>("ConfigurationStep").Configurator = Configurator;
            Container.Resolve<DiagnosticStepPresenter>("DiagnosticStep").Configurator = Configurator;
            Container.Resolve<UpdateStepPresenter>("UpdateStep").Configurator = Configurator;
            Container.Resolve<AfterConfigurationStepPresenter>("AfterConfigurationStep").Configurator = Configurator;
            Container.Resolve<RouterCheckingStepPresenter>("RouterCheckingStep").Configurator = Configurator;
            // The wizard presenter is resolved last, after the step presenters are wired.
            Wizard = Container.Resolve<WizardPresenter>();
        }

        /// <summary>
        /// Builds the container before any test runs: once a test has read the Configurator's
        /// settings through Mono's settings provider (pointed at this config by ModemsInfoTests),
        /// ConfigurationManager.GetSection("unity") answers null here and the container stays empty.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void BuildContainerFirst()
        {
            TestConfigFileMap.PointMonoSettingsAtTestConfig();
            // The discard only reads Instance, which builds the container now.
            _ = UnityContainerManager.Instance;
            // ModemsInfo's values are loaded once, as the program loads them at start, before any
            // test reads other settings through the same provider.
            _ = ModemsInfo.Default.ModemInfoList;
        }

        public StepPresenter Step(string id)
        {
            // Steps are resolved by registration id, and Unity throws for an id that has no
            // registration.
            return Container.Resolve<StepPresenter>(id);
        }
    }

    // Run alone: the adapter list (EthernetAdapterConfiguratorManager.Current) is shared with WmiAdapterTests.
    [CollectionDefinition("Program", DisableParallelization = true)]
    public class ProgramCollection : ICollectionFixture<ProgramJoin>
    {
    }

    [Collection("Program")]
    public class WizardStartTests
    {
        private readonly ProgramJoin _program;

        public WizardStartTests(ProgramJoin program)
        {
            _program = program;
        }

        [Fact]
        public void EveryStepOfTheFlowResolvesWithItsViewAndProgramsPresentersAreTheNavigatedOnes()
        {
            // There are 33 ids, one for each step of the flow.
            string[] ids =
                {
                    "WelcomeInfoStep", "EulaStep", "WelcomeStep", "AdapterSelectionStep", "ManualSelectionStep", "InitialSchemeStep",
                    "RouterCheckingStep", "RouterCheckingFailedStep", "RegionSelectionStep", "SubRegionSelectionStep",
                    "WanConnectionTypeSelectionStep", "ConfigurationTypeSelectionStep", "ServicesSelectionStep", "ManualPPPoEStep",
                    "ThreeGConfigurationStep", "FullSchemeStep", "ThreeGSchemeStep", "ConfigurationStep", "DiagnosticStep",
                    "ManualDiagnosticStep", "RouterUpdatingStep", "UpdateStep", "UpdateResultStep", "InetSuccessfulRouterInfoStep",
                    "InetSuccessfulBridgeInfoStep", "InetFailInfoStep", "InformationStep", "WiFiInfoStep", "PasswordChangingStep",
                    "PasswordChangingProccessStep", "PasswordChangingResultStep", "FinishStep", "AfterConfigurationStep"
                };

            var steps = ids.Select(_program.Step).ToArray();

            // The sequence comparison goes element by element, so each id must resolve to a
            // presenter that reports that same id.
            Assert.Equal(ids, steps.Select(s => s.Id));
            Assert.All(steps, s => Assert.IsAssignableFrom<StepViewBase>(s.View));
            // A control has one parent: each step shows its own view instance.
            Assert.Equal(ids.Length, steps.Select(s => s.View).Distinct().Count());
            // Each Assert.Same shows that the container hands back the very presenter that
            // ProgramJoin gave the configurator to.
            Assert.Same(_program.Configurator, ((ConfigurationStepPresenter)_program.Step("ConfigurationStep")).Configurator);
            Assert.Same(_program.Configurator, ((DiagnosticStepPresenter)_program.Step("DiagnosticStep")).Configurator);
            Assert.Same(_program.Configurator, ((UpdateStepPresenter)_program.Step("UpdateStep")).Configurator);
            Assert.Same(_program.Configurator, ((AfterConfigurationStepPresenter)_program.Step("AfterConfigurationStep")).Configurator);
            Assert.Same(_program.Configurator, ((RouterCheckingStepPresenter)_program.Step("RouterCheckingStep")).Configurator);
        }

        [Fact]
        public void LicenceNextStaysOffUntilTheBoxIsTicked()
        {
            var eula = (EulaStepPresenter)_program.Step("EulaStep");
            bool? next = null;
            // next holds the last NextButtonEnabled value the step raised, and stays null until
            // the first raise.
            eula.UpdateNavigateControlsState += (s, e) => next = e.NextButtonEnabled;
            _program.Context.SkipEulaStep = false; // as "/eula"
            var show = new OnBeforeShowStepEventArgs { Direction = NavigateDirection.Forward };

            eula.OnBeforeShowStep(show);
            Assert.False(show.Skip);
            Assert.False(next);

            CheckBox accept = Assert.Single(((Control)eula.View).Controls.OfType<CheckBox>());
            // Ticking and then unticking the box must switch the Next button each time, so the
            // step reacts to both changes and not just the first.
            accept.Checked = true;
            Assert.True(next);
            accept.Checked = false;
            Assert.False(next);
        }

        [Fact]
        public void FirstSetupOfAModelWithoutThreeGLeavesTheWelcomeStepInConfigurationMode()
        {
            // Wifi_Tv_Sip_Router stands for a model without 3G, and the mode is set back to
            // FirstRun because earlier tests change it.
            _program.Context.CurrentConfig = new Config { ModemInfo = new Configurator.Wifi_Tv_Sip_Router() };
            _program.Context.CurrentMode = WizardMode.FirstRun;
            var step = _program.Step("WelcomeStep");

            step.OnValidateStep(new OnValidateStepEventArgs(false) { Direction = NavigateDirection.Forward });

            Assert.Equal(WizardMode.Configuration, _program.Context.CurrentMode);
            Assert.Equal("AdapterSelectionStep", step.NextStepId);
        }

        [Fact]
        public void RediagnosisStartsAtTheLicenceBackwardAndLandsOnDiagnostics()
        {
            _program.Context.SkipEulaStep = true;
            _program.Context.CurrentMode = WizardMode.RediagnosticExit; // as "/d"

            // Entering EulaStep backward with SkipEulaStep set and RediagnosticExit as the mode
            // must carry the wizard on to DiagnosticStep.
            _program.Wizard.SetCurrentStep(_program.Step("EulaStep"), NavigateDirection.Backward);

            Assert.Equal("DiagnosticStep", _program.Wizard.CurrentStep.Id);
            // FindForm shows that the diagnostic step's view has been placed on the wizard's own
            // form.
            Assert.Same(_program.Wizard.View, ((Control)_program.Wizard.CurrentStep.View).FindForm());
            Assert.Equal("InformationStep", _program.Wizard.CurrentStep.NextStep.Id);
        }
    }
}
