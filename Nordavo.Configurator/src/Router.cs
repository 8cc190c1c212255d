/*
 * Holds one router model's descriptive data, saved config file names and the user's chosen
 * options, most of it XML-serializable. It drives an IRouterConfigurator for the device, found
 * lazily: the first ModemConfiguratorConfig whose class loads and passes TestEthernet is kept.
 * That configurator is then used for firmware updates, configuration, password changes and
 * diagnostics. Configurate, UpdateFirmware and Diagnostic each run detection first and then call
 * the configurator in a fixed order. They report progress through the caller's callback, and
 * derived classes adjust the behaviour through virtual members and the hooks around the factory
 * reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using Nordavo.Configurator.Properties;
using Nordavo.Configurator.Settings;
using Nordavo.Shared;
using log4net;
using Nordavo.Shared.Exceptions;
using Nordavo.Utils;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace Nordavo.Configurator
{
    [Serializable]
    public class Router : DisposedObject, IModemConfigurator
    {
        #region Fields

        private static readonly ILog __log = LogManager.GetLogger(typeof(Router));

        private IRouterConfigurator _currentRouterConfigurator;

        /// <summary>
        /// Reading this while no configurator is held runs detection with the credentials prompt
        /// allowed. Any member that uses it may therefore contact the modem, show the dialog or
        /// throw UnknownModemDetectedException.
        /// </summary>
        protected IRouterConfigurator CurrentRouterConfigurator
        {
            get
            {
                if (_currentRouterConfigurator == null)
                {
                    TestEthernet(true);
                }
                return _currentRouterConfigurator;
            }
            set
            {
                _currentRouterConfigurator = value;
            }
        }

        #endregion


        #region Serialize Properties

        [XmlIgnore]
        public ICredentialsForm CredentialsForm
        {
            get;
            set;
        }

        /// <summary>
        /// These are candidate configurator classes, tried in list order during detection.
        /// </summary>
        [XmlArrayItem(typeof(ModemConfiguratorConfig))] // For serialization only
        public Collection<ModemConfiguratorConfig> ModemConfiguratorConfigList
        {
            get;
            set;
        }

        /// <summary>
        /// Путь к файлу Конфигурации модема
        /// </summary>
        [XmlIgnore]
        public string RouterConfigDirectory
        {
            get;
            set;
        }

        [XmlElement(typeof(WanConnectionType))]
        public WanConnectionType SelectedWanConnectionType
        {
            get;
            set;
        }

        [XmlElement(typeof(ConfigurationType))]
        public ConfigurationType SelectedConfigurationType
        {
            get;
            set;
        }

        /// <summary>
        /// Maps the WAN connection type, then the configuration type, to a config file name
        /// relative to RouterConfigDirectory.
        /// </summary>
        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>>))]
        public SerializableDictionary<WanConnectionType, SerializableDictionary<ConfigurationType, string>> RouterConfigsDictionary
        {
            get;
            set;
        }

        /// <summary>
        /// Состояние параметра "Домашний интеренет"
        /// </summary>
        [XmlAttribute]
        public SettingState ADSL
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Manufacturer
        {
            get;
            set;
        }

        [XmlAttribute]
        public string ModelName
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Login
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike Login, the password is kept out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get;
            set;
        }

        [XmlElement]
        public string Thumbnail
        {
            get;
            set;
        }

        [XmlIgnore]
        public Image ThumbnailImage
        {
            get;
            set;
        }

        [XmlElement]
        public string Description
        {
            get;
            set;
        }

        [XmlElement]
        public string FinishInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Сообщение для отображения в Wizard при выполнении скриптов
        /// Устанавливается из конфига моделей
        /// </summary>
        [XmlElement]
        public virtual string SchemeStepMessage
        {
            get;
            set;
        }

        [XmlElement(typeof(SerializableDictionary<WanConnectionType, SchemeConfig>))]
        public SerializableDictionary<WanConnectionType, SchemeConfig> SimpleSchemesDictionary
        {
            get;
            set;
        }

        [XmlElement(typeof(SchemeConfig))]
        public SchemeConfig InitialScheme
        {
            get;
            set;
        }

        /// <summary>
        /// Throws KeyNotFoundException when SimpleSchemesDictionary has no entry for the selected
        /// WAN type.
        /// </summary>
        public virtual SchemeConfig CurrentSchemeConfig
        {
            get
            {
                return SimpleSchemesDictionary[SelectedWanConnectionType];
            }
        }

        #endregion

        /// <summary>
        /// Gives derived classes the same static logger under a protected name.
        /// </summary>
        protected internal static ILog _log
        {
            get { return __log; }
        }

        /// <summary>
        /// When true, Configurate resets the device to factory settings and then loads the selected
        /// config file.
        /// </summary>
        [XmlIgnore]
        public bool SetToDefaultConfiguration
        {
            get;
            set;
        }

        [XmlElement(typeof(ConnectionSettings))]
        public virtual ConnectionSettings ConnectionSettings
        {
            get;
            set;
        }

        [XmlElement(typeof(ConnectionSpeed))]
        public ConnectionSpeed ConnectionSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// Новая прошивка для модема
        /// </summary>
        public bool NewFirmwareAvailable
        {
            get
            {
                return CurrentRouterConfigurator.NewFirmwareAvailable;
            }
        }

        #region Methods

        /// <summary>
        /// Проверяет доступность конфигуратора
        /// </summary>
        public virtual void TestEthernet(bool askCredentials)
        {
	        // Candidates are tried in order, and the first one that loads and whose TestEthernet
	        // returns, or throws only ModemRestoreRequiedException, is kept. A load failure or
	        // UnknownModemDetectedException moves on to the next candidate. Any other exception,
	        // such as an unreachable or authorization failure, leaves the loop and propagates with
	        // nothing stored.
	        if (_currentRouterConfigurator == null)
	        {
		        foreach (ModemConfiguratorConfig configConfigurator in ModemConfiguratorConfigList)
		        {
			        if (string.IsNullOrEmpty(configConfigurator.ClassName)) 
				        continue;

			        try
			        {
				        var configurator = ConfiguratorFactory.CreateConfiguratorInstance<IRouterConfigurator>(configConfigurator, ConnectionSettings, CredentialsForm);
				        if (configurator == null)
				        {
					        // A class that loads but does not implement IRouterConfigurator is
					        // reported to the user and skipped.
					        UserInformer.ShowWarning(string.Format("Произошла внутренняя ошибка, конфигуратор {0} не является типом IRouterConfigurator.", 
                            configConfigurator.ClassName), null, "@00000");
					        continue;
				        }
				        try
				        {
					        configurator.TestEthernet(askCredentials);
				        }
				        catch (ModemRestoreRequiedException e)
				        {
					        // A configurator that asks for a restore still counts as a match, and
					        // the warning is only logged.
					        __log.Warn(e.ToString());
				        }
				        _currentRouterConfigurator = configurator;
				        return;
			        }
			        catch (TypeLoadException exception)
			        {
                        UserInformer.ShowWarning(string.Format("Произошла внутренняя ошибка, не удалось загрузить конфигуратор {0}.",
                            configConfigurator.ClassName), exception, "@00000");
			        }
			        catch (UnknownModemDetectedException e)
			        {
				        __log.Warn(e.ToString());
			        }
		        }
		        // This is reached when no candidate is usable, including when the list is empty.
		        throw new UnknownModemDetectedException("Current modem doesn't support!");
	        }
	        else
		        CurrentRouterConfigurator.TestEthernet(askCredentials);
        }

        /// <summary>
        /// Runs these steps in order: optionally save the current config to "SavedConf" in the
        /// working directory, flash the firmware, drop the held configurator and detect again, then
        /// restore the saved config. If the flash call reports failure, it returns false without
        /// detecting again.
        /// </summary>
        public virtual bool UpdateFirmware(string filename, bool restoreConfig, Action<string> newStateMessage)
        {
            if (newStateMessage == null) throw new ArgumentNullException("newStateMessage");

            __log.Info("Start UpdateFirmware...");

			newStateMessage("Обновление Универсальной точки доступа...");

            if (restoreConfig)
            {
                CurrentRouterConfigurator.GetCurrentConfig("SavedConf");
            }
            // Обновляем прошивку
            if (!CurrentRouterConfigurator.UpdateFirmware(filename))
            {
                return false;
            }

            // Clearing the field makes TestEthernet choose a configurator anew against the updated
            // device.
            CurrentRouterConfigurator = null;
			TestEthernet(true); // Обновление конфигуратора
            // загружаем конфигурацию
            if (restoreConfig && CurrentRouterConfigurator != null && File.Exists("SavedConf"))
            {
				// Записываем прежний конфиг в модем
				newStateMessage("Загрузка конфигурации Универсального точки доступа...");
                // The restore runs only when it was requested and the earlier save left a
                // "SavedConf" file. Otherwise the device keeps its settings from after the update.
                CurrentRouterConfigurator.SetSelectedConfig("SavedConf");
            }

            return true;
        }

        public string GetNewerVersion(IList<string> versionList)
        {
            return CurrentRouterConfigurator.GetNewerVersion(versionList);
        }

        /// <summary>
        /// Performs two lookups, WAN type then configuration type, and a missing key at either
        /// level throws KeyNotFoundException. Configurate combines the result with
        /// RouterConfigDirectory.
        /// </summary>
        protected virtual string GetSelectedRouterConfig()
        {
            return RouterConfigsDictionary[SelectedWanConnectionType][SelectedConfigurationType];
        }

		/// <summary>
		/// Устанавливает необходимый режим настроек в каждом из элементов,
		/// входящих в этот Роутер 
		/// Необходимо переопределить для всех поддерживаемых классом X_Router моделей роутеров
		/// </summary>
		/// <param name="state">Состояние параметра "Домашний интеренет"</param>
		public virtual void SetAllSettings(SettingState state)
		{
			// The base version records only the ADSL state.
			ADSL = state;
		}

		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("    Универсальный роутер:");
			result.AppendLine("        марка - " + Manufacturer);
			result.AppendLine("        модель - " + ModelName);
			// The ADSL block is printed for Enable and Error, and any state other than Enable
			// shows as "Ошибка". The login is printed, but the password never is.
			if (ADSL != SettingState.Disable)
			{
				result.AppendLine();
				result.AppendLine("    Домашний Интернет:");
                result.AppendLine("        статус настройки - " + ((ADSL == SettingState.Enable) ? "Настроен" : "Ошибка"));
				result.AppendLine("        логин - " + Login);
			}
			return result.ToString();
		}

        #endregion
		
		/// <summary>
		/// Disposes the thumbnail and the held configurator and clears both references, so a
		/// repeated disposal skips them.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ThumbnailImage != null)
                {
                    ThumbnailImage.Dispose();
                    ThumbnailImage = null;
                }
                if (_currentRouterConfigurator != null)
                {
                    _currentRouterConfigurator.Dispose();
                    _currentRouterConfigurator = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Вызывается перед вызовом реализации SetDefaultConfiguration в Configurator-е
        /// </summary>
        protected virtual void OnBeforeSetDefaultConfiguration()
        {}

        /// <summary>
        /// Вызывается после вызова реализации SetDefaultConfiguration в Configurator-е
        /// </summary>
        protected virtual void OnAfterSetDefaultConfiguration()
        {}

        /// <summary>
		/// Применяет конфигурацию для UserRouter
        /// </summary>
        public virtual void Configurate(Action<string> newStateMessage)
        {
            if (newStateMessage == null) throw new ArgumentNullException("newStateMessage");

            __log.Info("Start configurating...");
            try
            {
                // Проверяем доступность точки доступа
                TestEthernet(true);

                #region SetConfiguration

                // After a factory reset, the selected file from RouterConfigDirectory is always
                // written back. GetSelectedRouterConfig must therefore find an entry for the
                // current selections, or the method fails after the reset.
                if (SetToDefaultConfiguration)
                {
                    __log.Debug("ResetToDefault");
                    newStateMessage("Сброс точки доступа в заводские установки...");
                    OnBeforeSetDefaultConfiguration();
                    CurrentRouterConfigurator.SetDefaultConfiguration();
                    OnAfterSetDefaultConfiguration();

                    newStateMessage("Загрузка конфигурации точки доступа...");
                    CurrentRouterConfigurator.SetSelectedConfig(Path.Combine(RouterConfigDirectory, GetSelectedRouterConfig()));
                }

                #endregion SetConfiguration

                #region SetADSL

                // This runs after the reset and config load, so the PPPoE credentials written here
                // are not replaced by them.
                if (ADSL == SettingState.Enable)
                {
                    __log.Debug("ADSL");
					newStateMessage("Настройка точки доступа...");
                    CurrentRouterConfigurator.SetPPPoEConfiguration(Login, Password, true);
                }
                #endregion
            }
            catch (Exception)
            {
                #region configErrors
                // В связи с тем, что при ошибках ничего страшного в состояниях не произошло, информация о них осталась <Disable>,
                // т.к. деструктор вернёт модем в первоначальное состояние и все правильно можно изменить все настройки на <Error>.
                // Этим самым мы будем говорить мастеру что данные параметры нанаживать всё еще нужно.
                if (ADSL == SettingState.Enable) ADSL = SettingState.Error;
                #endregion
                // Only the ADSL state is changed, and the original exception still reaches the
                // caller.
                throw;
            }
        }

        /// <summary>
        /// Maps each detection failure to a fixed set of statuses. Unreachable marks the connection
        /// Error. An authorization failure marks the connection Successfully and authorization
        /// Error. An unknown model marks detection Error after two Successfully values. All later
        /// checks are set to Unknown, and other exceptions propagate. Model and manufacturer are
        /// added on both the success path and the handled-failure paths.
        /// </summary>
        public ReportBase Diagnostic(Action<ReportBase> newStateMessage, bool askCredentials)
        {
            if (newStateMessage == null) throw new ArgumentNullException("newStateMessage");

            var result = new ReportBase();
            try
            {
                __log.Info("Start diagnostic");
                __log.Info("Test Ethernet - successfully!");
                TestEthernet(askCredentials);
                OnDiagnostic(newStateMessage, askCredentials, result);
            }
            catch (ModemUnreachableException e)
            {
                _log.Error(e.ToString());
                SetMainDiagnosticParameters(result, Status.Error, Status.Unknown, Status.Unknown, Status.Unknown, Status.Unknown);
            }
            catch (ModemAuthorizationException e)
            {
                _log.Error(e.ToString());
                SetMainDiagnosticParameters(result, Status.Successfully, Status.Error, Status.Unknown, Status.Unknown, Status.Unknown);
            }
            catch (UnknownModemDetectedException e)
            {
                _log.Error(e.ToString());
                SetMainDiagnosticParameters(result, Status.Successfully, Status.Successfully, Status.Error, Status.Unknown, Status.Unknown);
            }
            result.AddOrChangeItem("ModemState\\Model", ModelName);
            result.AddOrChangeItem("ModemState\\Manufacturer", Manufacturer);
            return result;
        }

        #region IModemConfigurator Members

        public virtual bool SetNewPassword(string password)
        {
            return CurrentRouterConfigurator.SetNewPassword(password);
        }

        #endregion

        #region Diagnostic
        /// <summary>
        /// Вспомогательный метод для Diagnostic()
        /// </summary>
        protected virtual void OnDiagnostic(Action<ReportBase> newStateMessage, bool askCredentials, ReportBase result)
        {
            // Three stages (device state, WAN line state, then PPPoE) are each added to the same
            // result and sent to the callback, so the listener sees the report grow.
            ReportBase subResult = CurrentRouterConfigurator.GetModemState(askCredentials);
            result.AddOrChangeItem("ModemState", subResult);
            // Отсылаем сообщение
            newStateMessage(result);

            subResult = CurrentRouterConfigurator.GetModemWanState(SelectedWanConnectionType);
            result.AddOrChangeItem("ModemLineState", subResult);
            newStateMessage(result); // Отсылаем сообщение

            // PPPoE is queried only when the line reports DslConnection as Successfully. Otherwise
            // a report holding PppoeConnection Error is stored without contacting the device.
            if (result.GetValue<Status>("ModemLineState\\DslConnection") != Status.Successfully)
            {
                __log.Info("Test PPPoE - failed!");
                subResult = new ReportBase();
                subResult.AddOrChangeItem("PppoeConnection", Status.Error);
            }
            else
            {
                subResult = CurrentRouterConfigurator.GetPppoeState(SelectedWanConnectionType);
                __log.Info("Test PPPoE - successfully!");
            }
            result.AddOrChangeItem("PppoeState", subResult);
            // Отсылаем сообщение
            newStateMessage(result);
        }

        /// <summary>
        /// Вспомогательный метод для Diagnostic()
        /// </summary>
        protected virtual void SetMainDiagnosticParameters(ReportBase result, Status con, Status auth, Status det, Status dsl, Status ppp)
        {
			// Each key is a group name, a backslash and an item, so these values land in the same
			// ModemState, ModemLineState and PppoeState groups that OnDiagnostic fills.
			result.AddOrChangeItem("ModemState\\ModemConnection", con);
			result.AddOrChangeItem("ModemState\\ModemAuthorization", auth);
			result.AddOrChangeItem("ModemState\\ModemDetection", det);
			result.AddOrChangeItem("ModemLineState\\DslConnection", dsl);
			result.AddOrChangeItem("PppoeState\\PppoeConnection", ppp);
        }
        #endregion
    }
}
