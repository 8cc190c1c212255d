/*
 * Saves a Config that holds a fully filled router to the program's config file, loads it back, and
 * checks that the loaded object keeps its derived router type, its nested connection settings, its
 * per-WAN router file table, its 3G state and its PIN. It also checks that the loaded router
 * carries the same credentials form object that the modem catalogue holds for that manufacturer
 * and model. The test shares the process-wide ModemsInfo.Default catalogue and the config file
 * with other tests, so it only runs Init when the catalogue is still empty.
 */
using System.Collections;
using System.IO;
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.Utils;
using Nordavo.Shared;
using Nordavo.Wizard2Gui.UI;
using Nordavo.WizardCore;
using Nordavo.WizardCore.Settings;
using Xunit;

namespace Nordavo.Tests
{
    /// <summary>
    /// xUnit does not run tests in the same collection in parallel, so this test and the other
    /// "Program settings" tests cannot race on the shared catalogue and config file.
    /// </summary>
    [Collection("Program settings")]
    public class ConfigTests
    {
        [Fact]
        public void SavedSetupComesBackWithItsRouterDictionariesSettingsAndTheCataloguesCredentialsForm()
        {
            // File.Delete does nothing when the file is absent, so this works on a first run too.
            File.Delete(Config.CONFIG_FILE_NAME);
            // Init copies the program's form onto the catalogue's modems; another test may have run it first.
            if (ModemsInfo.Default.ModemsDictionary.Count == 0)
            {
                ModemsInfo.Default.Init();
            }
            var form = new CredentialsForm();
            // The catalogue is keyed by a (manufacturer, model) DictionaryEntry, and the router
            // below is given the same pair.
            ModemsInfo.Default.ModemsDictionary[new DictionaryEntry("Sagem", "F@st 2804 v5")].CredentialsForm = form;
            var router = new ThreeG_Wifi_Tv_Sip_Router
                             {
                                 Manufacturer = "Sagem",
                                 ModelName = "F@st 2804 v5",
                                 ThreeGSetting = SettingState.Enable,
                                 Pin = "1234",
                                 ConnectionSettings = new ConnectionSettings
                                                          {
                                                              ConnectionType = ConnectionType.LAN,
                                                              ModemSettingsDictionary = new SerializableDictionary<ConnectionType, ModemSettings>
                                                                                            { { ConnectionType.LAN, new ModemSettings { Host = "http://127.0.0.1:8088", Password = "secret" } } }
                                                          },
                                 RouterConfigsDictionary = new SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>>
                                                               { { WanConnectionType.Adsl, new SerializableDictionary<ConfigurationType, string> { { ConfigurationType.Router, "adsl_router.conf" } } } }
                             };
            var config = new Config { ModemInfo = router };

            Config.SaveConfig(config);
            Config loaded = Config.LoadConfig();

            var loadedRouter = Assert.IsType<ThreeG_Wifi_Tv_Sip_Router>(loaded.ModemInfo);
            Assert.Equal("secret", loadedRouter.ConnectionSettings.ModemSettings.Password);
            Assert.Equal("adsl_router.conf", loadedRouter.RouterConfigsDictionary[WanConnectionType.Adsl][ConfigurationType.Router]);
            Assert.Equal(SettingState.Enable, loadedRouter.ThreeGSetting);
            Assert.Equal("1234", loadedRouter.Pin);
            // Same instance, not an equal copy: this passes only if loading hands the router the
            // form taken from the catalogue entry set above.
            Assert.Same(form, loadedRouter.CredentialsForm);
        }
    }
}
