/*
 * Holds the wizard's saved choices (selected region and its parent region, modem, network adapter)
 * and moves them to and from config.xml through ObjectSerializer. LoadConfig falls back to an
 * empty Config and takes the modem's CredentialsForm from the ModemsInfo catalogue. SaveConfig and
 * ClearConfig log each failure, warn the user and return false instead of throwing. The two
 * XmlIgnore flags hold results for the current run only and are never written to the file.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Xml.Serialization;
using log4net;
using Nordavo.Configurator;
using Nordavo.Utils;
using Nordavo.WizardCore.Settings;

namespace Nordavo.WizardCore
{
    public class Config
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(Config));
        /// <summary>
        /// A relative name, so every load, save, delete and existence check resolves it against the
        /// process's current working directory.
        /// </summary>
        public const string CONFIG_FILE_NAME = "config.xml";

        [XmlElement(typeof(RegionConfig))]
        public RegionConfig SelectedRegionConfig { get; set; }

        [XmlElement(typeof(RegionConfig))]
        public RegionConfig SelectedRegionParentConfig { get; set; }

        /// <summary>
        /// Each XmlElement maps one concrete router type to its own element name, so the serializer
        /// can write and read back the runtime subtype held in this Router-typed property.
        /// </summary>
        [XmlElement(typeof(Tv_Sip_Router))]
        [XmlElement(typeof(Router))]
        [XmlElement(typeof(Wifi_Tv_Sip_Router))]
        [XmlElement(typeof(ThreeG_Wifi_Tv_Sip_Router))]
        public Router ModemInfo { get; set; }

        /// <summary>
        /// Set by ManualDiagnosticStepPresenter and read by InformationStepPresenter; XmlIgnore
        /// keeps it out of config.xml.
        /// </summary>
        [XmlIgnore]
        public bool ConfigurationSuccsessful { get; set; }

        [XmlIgnore]
        public bool InternetAvailable { get; set; }

        [XmlAttribute]
        public string AdapterDescription { get; set; }

        /// <summary>
        /// Returns a non-null Config when loading succeeds, returns null or fails with an
        /// IOException; any other exception from the loader propagates to the caller.
        /// </summary>
        public static Config LoadConfig()
        {
            Config loadedConfig = null;
            try
            {
                loadedConfig = ObjectSerializer<Config>.LoadObject(CONFIG_FILE_NAME);
            }
            catch (IOException e)
            {
                _log.Error(e.ToString());
                UserInformer.ShowError("Произошла ошибка, при попытке загрузки файла конфигурации", e, "@00000");
            }
            // A missing or failed load yields an empty Config whose ModemInfo is null, so callers
            // must handle the no-modem case.
            if (loadedConfig == null)
            {
                loadedConfig = new Config();
            }
            else if(loadedConfig.ModemInfo!=null)
            {
                // The key pairs manufacturer with model name, the same key shape
                // ManualSelectionStepPresenter uses for ModemsDictionary lookups.
                System.Collections.DictionaryEntry de = new System.Collections.DictionaryEntry(loadedConfig.ModemInfo.Manufacturer, loadedConfig.ModemInfo.ModelName);
                if (ModemsInfo.Default.ModemsDictionary.ContainsKey(de))
                {
                    Router modem = ModemsInfo.Default.ModemsDictionary[de];
                    // Only CredentialsForm comes from the catalogue entry; every other modem value
                    // stays as read from the file. A saved modem missing from the catalogue keeps
                    // whatever CredentialsForm was loaded.
                    loadedConfig.ModemInfo.CredentialsForm = modem.CredentialsForm;
                }
            }
            return loadedConfig;
        }

        /// <summary>
        /// A null argument throws at once; only IOException and SecurityException from the write
        /// become a false result.
        /// </summary>
        public static bool SaveConfig(Config config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            bool result = true;
            try
            {
                ObjectSerializer<Config>.SaveObject(config, CONFIG_FILE_NAME);
            }
            catch (IOException e)
            {
                result = false;
                _log.Error(e.ToString());
                UserInformer.ShowWarning("Произошла ошибка записи, при попытке сохранения файла конфигурации", e, "@00000");
            }
            catch (SecurityException e)
            {
                result = false;
                _log.Error(e.ToString());
                UserInformer.ShowWarning("Произошла ошибка доступа, при попытке сохранения файла конфигурации", e, "@00000");
            }
            return result;
        }

        /// <summary>
        /// Deleting a file that does not exist counts as success, so repeated calls return true.
        /// </summary>
        public static bool ClearConfig()
        {
            bool result = true;
            try
            {
                if (File.Exists(CONFIG_FILE_NAME))
                {
                    File.Delete(CONFIG_FILE_NAME);
                }
            }
            catch (IOException e)
            {
                result = false;
                _log.Error(e.ToString());
                UserInformer.ShowWarning("Произошла ошибка записи, при попытке удаления файла конфигурации", e, "@00000");
            }
            catch (SecurityException e)
            {
                result = false;
                _log.Error(e.ToString());
                UserInformer.ShowWarning("Произошла ошибка доступа, при попытке удаления файла конфигурации", e, "@00000");
            }
            return result;
        }

        /// <summary>
        /// Produces a blank line, the adapter line and another blank line, then the modem's own
        /// text. ModemInfo is dereferenced directly.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine();
            result.AppendLine("    Сетевой адаптер:        " + AdapterDescription);
            result.AppendLine();
            result.Append(ModemInfo.ToString());
            return result.ToString();
        }
    }
}
