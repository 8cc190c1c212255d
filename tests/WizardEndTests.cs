/*
 * Drives the wizard's closing steps through presenters resolved from the shared ProgramJoin
 * container: the update offer, the saved summary, the password change branch and the exit's
 * adapter reset. The presenter tests first write the config or mode they depend on into the shared
 * context, because earlier tests leave their values behind. The exit tests call the
 * AfterConfigurationStep presenter's configurator on the process-wide adapter list, then re-read
 * that list with Initialize to check the result. Two tests build their objects by hand instead:
 * one pages a print document on a bitmap, and one checks the close guard on a separate WizardView.
 * Being in the Program collection, these tests run one at a time together with the start tests.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using Nordavo.Configurator;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.Wizard2Gui.Views.Steps;
using Nordavo.WizardCore;
using Nordavo.WizardEngine;
using Xunit;

namespace Nordavo.Tests
{
    /// <summary>
    /// The way out of the update offer, the summary and the exit.
    /// </summary>
    [Collection("Program")]
    public class WizardEndTests
    {
        private readonly ProgramJoin _program;

        /// <summary>
        /// xUnit passes in the single ProgramJoin that the Program collection shares.
        /// </summary>
        public WizardEndTests(ProgramJoin program)
        {
            _program = program;
        }

        [Fact]
        public void UntickedUpdateOfferLeadsToTheSuccessPageOfTheChosenType()
        {
            // A successful config with the Bridge configuration type is what should pick the
            // bridge success page.
            _program.Context.CurrentConfig = new Config { ConfigurationSuccsessful = true, ModemInfo = new ThreeG_Wifi_Tv_Sip_Router { SelectedConfigurationType = ConfigurationType.Bridge } };
            var step = _program.Step("RouterUpdatingStep");

            // Shown with an update to offer (the context's DoUpdate), then left unticked.
            step.OnBeforeShowStep(new OnBeforeShowStepEventArgs { Direction = NavigateDirection.Forward });
            step.OnValidateStep(new OnValidateStepEventArgs(false) { Direction = NavigateDirection.Forward });

            Assert.Equal("InetSuccessfulBridgeInfoStep", step.NextStepId);
        }

        [Fact]
        public void SavedSummaryHoldsRouterLoginAndWifiAsThePresenterSetThem()
        {
            _program.Context.CurrentConfig = new Config
                                                 {
                                                     ModemInfo = new ThreeG_Wifi_Tv_Sip_Router
                                                                     {
                                                                         Manufacturer = "Sagem",
                                                                         ModelName = "F@st 2804 v5",
                                                                         Login = "user@isp",
                                                                         WiFi = SettingState.Enable,
                                                                         WifiConfigurationSettings = new WifiConfigurationSettings { SSID = "SagemFast2804", Key = "k3yk3yk3y", Encryption = Encryption.WPA2_PSK }
                                                                     }
                                                 };
            var step = _program.Step("InformationStep");
            // The cast assumes that the container pairs InformationStep with an
            // InformationStepView.
            var view = (InformationStepView)step.View;

            step.OnBeforeShowStep(new OnBeforeShowStepEventArgs { Direction = NavigateDirection.Forward });
            string text;
            // The save link writes what GetInfo builds; it reads the labels' Visible, so the view is shown.
            using (var form = new Form())
            {
                // The view is removed before the form is disposed; a disposed form disposes its
                // child controls, and this view is shared with later tests.
                form.Controls.Add(view);
                form.Show();
                // GetMethod returns null if the private name changes, and the Invoke call on that
                // null then throws.
                text = (string)typeof(InformationStepView).GetMethod("GetInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                form.Controls.Remove(view);
            }

            // The last element is empty because the text ends with a newline.
            Assert.Equal(new[]
                             {
                                 "Информация о выполненных настройках",
                                 "Ваш роутер: Sagem F@st 2804 v5",
                                 "Логин для подключения к услуге Домашний Интернет: user@isp",
                                 "Имя точки доступа (Wi-Fi): SagemFast2804",
                                 "Ключ для подключения к точке доступа (Wi-Fi): k3yk3yk3y",
                                 "Тип шифрования: WPA2-PSK",
                                 ""
                             },
                         text.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        /// <summary>
        /// AfterConfigurationStepPresenter makes this call pair and then ends the process with
        /// Environment.Exit(0), which would end the test host too; so the pair is made here on the
        /// presenter's own Configurator, with the adapter description a configuration saves.
        /// </summary>
        [Fact]
        public void ExitPutsTheSavedAdapterBackToDhcp()
        {
            var adapters = EthernetAdapterConfiguratorManager.Current;
            string description = adapters.Adapters.Keys.First();
            EthernetAdapter adapter = adapters.GetAdapterByDescription(description);
            // The first listed adapter gets a static loopback address and gateway, so it is off
            // DHCP before the exit call.
            adapters.ConfigurateAdapter(adapter, new EthernetAdapterConfig { Ip = "127.0.0.2", Subnet = "255.0.0.0", Gateway = "127.0.0.1", PrimaryDns = "127.0.0.1" });
            // Calls recorded before this point are skipped below, so only the calls made by the
            // exit are checked.
            int firstCall = ManagementStandIn.Calls.Count;
            var configurator = ((WizardCore.Presenters.AfterConfigurationStepPresenter)_program.Step("AfterConfigurationStep")).Configurator;

            // EndSetDynamicConfiguration passes a failure of the job back to the caller, as the
            // unplugged-adapter case below relies on.
            configurator.EndSetDynamicConfiguration(configurator.BeginSetDynamicConfiguration(description, null));

            // Filtering by MAC keeps calls made for other adapters out of the check.
            Assert.Contains("EnableDHCP", ManagementStandIn.Calls.Skip(firstCall).Where(c => c.MacAddress == adapter.MacAddress).Select(c => c.Method));
            // Initialize re-reads the adapters, so DhcpEnabled shows the state after the exit and
            // not the earlier cached entry.
            adapters.Initialize();
            Assert.True(adapters.Adapters[description].DhcpEnabled);
        }

        [Fact]
        public void ExitPutsAnAdapterWithoutGatewayBackToDhcpAndFailsForOneThatIsGone()
        {
            var adapters = EthernetAdapterConfiguratorManager.Current;
            string description = adapters.Adapters.Keys.First();
            EthernetAdapter adapter = adapters.GetAdapterByDescription(description);
            // No default gateway, as on an adapter that reaches only its own network.
            foreach (ManagementObject row in new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE MACAddress = \"" + adapter.MacAddress + "\"").Get())
            {
                // The gateway is cleared through WMI, matching the adapter by MAC, so the adapter
                // goes into the exit with an empty DefaultIPGateway list.
                ManagementBaseObject gateways = row.GetMethodParameters("SetGateways");
                gateways["DefaultIPGateway"] = new string[0];
                row.InvokeMethod("SetGateways", gateways, null);
            }
            var configurator = ((WizardCore.Presenters.AfterConfigurationStepPresenter)_program.Step("AfterConfigurationStep")).Configurator;

            configurator.EndSetDynamicConfiguration(configurator.BeginSetDynamicConfiguration(description, null));
            adapters.Initialize();
            Assert.True(adapters.Adapters[description].DhcpEnabled);

            // Listed, then unplugged: no adapter answers its MAC any more.
            adapters.Adapters["Unplugged adapter"] = new EthernetAdapter("Unplugged adapter", "usb0", "02:00:00:00:00:99", false);
            Assert.Throws<Shared.Exceptions.EthernetConfigurationException>(() => configurator.EndSetDynamicConfiguration(configurator.BeginSetDynamicConfiguration("Unplugged adapter", null)));
            // The list is re-read, so later tests start from the adapters as reported rather than
            // with the hand-added entry.
            adapters.Initialize();
        }

        [Fact]
        public void PasswordChangeChosenAfterDecliningItLeadsToTheChangeStep()
        {
            // Configuration mode is set first, because the shared context may hold another mode
            // left by an earlier test.
            _program.Context.CurrentMode = WizardMode.Configuration;
            var step = _program.Step("PasswordChangingStep");
            var view = (Control)step.View;
            // Single throws unless the view holds exactly one checkbox among its direct child
            // controls; the text box lookup below has the same rule.
            CheckBox change = view.Controls.OfType<CheckBox>().Single();

            change.Checked = false;
            step.OnValidateStep(new OnValidateStepEventArgs(false) { Direction = NavigateDirection.Forward });
            Assert.Equal("FinishStep", step.NextStepId);

            // Back on this step, the change chosen.
            change.Checked = true;
            view.Controls.OfType<TextBox>().Single().Text = "NewPass42";
            var validate = new OnValidateStepEventArgs(false) { Direction = NavigateDirection.Forward };
            step.OnValidateStep(validate);
            // Cancel staying false shows that the typed password passed validation.
            Assert.False(validate.Cancel);
            Assert.Equal("PasswordChangingProccessStep", step.NextStepId);
        }

        /// <summary>
        /// The printout's pages, drawn on a bitmap: Mono's PrintDocument.Print needs an installed
        /// printer even to preview.
        /// </summary>
        [Fact]
        public void PrintedSummaryRunsOverAsManyPagesAsItsTextTakes()
        {
            // The text is 150 lines long, so it cannot fit on one page.
            var document = new Nordavo.Wizard2Gui.Views.MultipadPrintDocument
                               {
                                   Text = string.Join(Environment.NewLine, Enumerable.Range(1, 150).Select(i => "Строка сводки " + i)),
                                   Font = new Font("Courier New", 12)
                               };
            MethodInfo printPage = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            // OnBeginPrint is called once, before the pages, in the same order that Print uses.
            typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(document, new object[] { new PrintEventArgs() });

            int pages = 0;
            using (var bitmap = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                PrintPageEventArgs page;
                do
                {
                    // Each page gets new event args, with a 650 by 900 margin area set inside an
                    // 850 by 1100 page.
                    page = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    printPage.Invoke(document, new object[] { page });
                    pages++;
                }
                while (page.HasMorePages && pages < 20);
            }

            Assert.InRange(pages, 3, 6);
        }

        [Fact]
        public void ClosingTheWindowIsRefusedOrAllowedAsTheStepSays()
        {
            var view = new Nordavo.Wizard2Gui.Views.WizardView();
            // This wizard presenter and its view are built by hand, outside the container.
            var wizard = new Nordavo.WizardEngine.Presenters.WizardPresenter(view, "Data/help.chm");
            view.Show();

            wizard.AllowClose = AllowClose.Deny;
            view.Close();
            // With Deny, the form stays open after Close.
            Assert.True(view.Visible);

            wizard.AllowClose = AllowClose.AlwaysAllow;
            view.Close();
            // With AlwaysAllow, Close goes through, and a form shown with Show is disposed when it
            // closes.
            Assert.True(view.IsDisposed);
        }
    }
}
