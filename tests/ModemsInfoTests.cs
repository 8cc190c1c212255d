using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using Nordavo.Configurator;
using Nordavo.WizardCore.Settings;
using Xunit;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Nordavo.Tests
{
    [Collection("Program settings")]
    public class ModemsInfoTests
    {
        [Fact]
        public void InitReadsTheShippedCatalogueAndRegionTree()
        {
            // The program's App.config and Data folder sit beside the tests (see Nordavo.Tests.csproj).
            ModemsInfo modems = ModemsInfo.Default;
            // Default is one per process and a second Init throws, so another test may have run it.
            if (modems.ModemsDictionary.Count == 0)
            {
                modems.Init();
            }

            var router = Assert.IsType<ThreeG_Wifi_Tv_Sip_Router>(Assert.Single(modems.ModemInfoList.ModemList));
            Assert.Same(router, modems.ModemsDictionary[new DictionaryEntry("Sagem", "F@st 2804 v5")]);
            Assert.NotNull(router.ThumbnailImage);
            Assert.Equal("http://127.0.0.1:8088", router.ConnectionSettings.ModemSettings.Host);

            Assert.Equal(new[] { "Центральный", "Северо-Западный" }, modems.RegionConfigsDictionary.Keys);
            RegionConfig central = modems.RegionConfigsDictionary["Центральный"];
            Assert.Equal(new[] { WanConnectionType.Adsl, WanConnectionType.Lan }, central.SupportedWanConnectionTypes.ToArray());
            var subRegions = modems.RegionConfigsDictionary["Северо-Западный"].SubRegionsDictionary;
            Assert.Equal(new[] { "Приморск", "Озёрск" }, subRegions.Keys);

            // Every region the wizard can end on holds the router files the catalogue names for its WAN types.
            foreach (RegionConfig region in subRegions.Values.Append(central))
            {
                foreach (WanConnectionType wan in region.SupportedWanConnectionTypes)
                {
                    Assert.All(router.RouterConfigsDictionary[wan].Values,
                               file => Assert.True(File.Exists(Path.Combine(region.ConfigFilesDirectoryName, file)), file));
                }
            }
        }

        [Fact]
        public void InitWithNoStoredRegionsBuildsAnEmptyRegionTable()
        {
            // An instance of its own: Default is one per process and inits once.
            var modems = (ModemsInfo)Activator.CreateInstance(typeof(ModemsInfo), true);
            modems["RegionsSettings"] = null;

            modems.Init();

            Assert.Empty(modems.RegionConfigsDictionary);
        }
    }

    /// <summary>
    /// Mono's settings provider reads "entry assembly.config", and a test host has no entry assembly;
    /// its hook for web applications points it at this test domain's config (the program's App.config)
    /// instead. Run once before any test (ProgramJoin.BuildContainerFirst), so ModemsInfo.Default reads the shipped settings. Does nothing
    /// on .NET Framework, whose provider reads the domain's config itself.
    /// </summary>
    internal sealed class TestConfigFileMap : ConfigurationFileMap
    {
        public TestConfigFileMap()
            : base(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
        {
        }

        internal static void PointMonoSettingsAtTestConfig()
        {
            typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")
                ?.GetField("webConfigurationFileMapType", BindingFlags.NonPublic | BindingFlags.Static)
                ?.SetValue(null, typeof(TestConfigFileMap));
        }
    }
}
