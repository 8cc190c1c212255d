using System.IO;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.Shared;
using Xunit;
using WizardConfigurator = Nordavo.Configurator.Configurator;

namespace Nordavo.Tests
{
    /// <summary>
    /// The update job, Configurator.Update as UpdateStep runs it, against the router stand-in and
    /// pyftpdlib serving stubs/firmware.
    /// </summary>
    public class FirmwareUpdateJobTests : IClassFixture<FtpServerFixture>
    {
        private readonly FtpServerFixture _ftp;

        public FirmwareUpdateJobTests(FtpServerFixture ftp)
        {
            _ftp = ftp;
        }

        [Fact]
        public void UpdateTakesRouterToServersNewerFirmwareAndRestoresItsSettings()
        {
            using (var standIn = RouterJobTests.StartStandIn())
            {
                var router = RouterJobTests.NewRouter(standIn, "admin");
                // The router holds the region's settings, uploaded as the configuration does; the flash clears them.
                const string regionSettings = "Data/RouterConfigs/Central/adsl_router.cfg";
                RouterJobTests.WithoutRequestInterval(router).SetSelectedConfig(regionSettings);

                ReportBase report = Update(router);

                Assert.Equal("Обновление точки доступа прошло успешно.", report.GetValue<string>("Message"));
                // "5.28a4N_TT" is the part of the served firmware's file name that Pattern
                // matches.
                Assert.Equal("5.28a4N_TT", standIn.SoftwareVersion);
                Assert.Equal(File.ReadAllBytes(regionSettings), standIn.SettingsFile);
            }
        }

        [Fact]
        public void RouterWithTheServersVersionIsLeftAsTheLatest()
        {
            using (var standIn = RouterJobTests.StartStandIn("5.28a4N_TT"))
            {
                ReportBase report = Update(RouterJobTests.NewRouter(standIn, "admin"));

                Assert.True(report.GetValue<bool>("Result"));
                Assert.Equal("На Вашей точке доступа установленна последняя версия программного обеспечения.", report.GetValue<string>("Message"));
                // A boot count of zero shows that nothing was flashed.
                Assert.Equal(0, standIn.Boots);
            }
        }

        private ReportBase Update(Nordavo.Configurator.Router router)
        {
            // The local provider gets a new, empty folder, so only the FTP server offers firmware.
            var configurator = new WizardConfigurator(EthernetAdapterConfiguratorManager.Current, FtpServerFixture.LocalProvider(_ftp.NewFolder()),
                                                      _ftp.Provider(string.Empty, _ftp.NewFolder()));
            // EndUpdate is called right after BeginUpdate, so the test waits for the job's report.
            return configurator.EndUpdate(configurator.BeginUpdate(router, false, null));
        }
    }
}
