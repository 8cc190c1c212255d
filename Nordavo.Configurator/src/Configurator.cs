/*
 * Runs the modem jobs (configuration, connectivity check with recovery, diagnostic, firmware
 * update and adapter reset) on background threads, each exposed as a Begin/End pair. The
 * constructor binds one private delegate to each worker method. Begin validates the arguments and
 * starts the worker through the delegate's BeginInvoke. End blocks until the worker finishes and
 * returns its result or rethrows its exception. Workers report progress through the
 * NewStateMessage and NewReport events, which are raised on the worker thread. Configurate and
 * Checking flash firmware from the local provider without restoring the configuration; Update uses
 * the remote provider and asks the modem to restore it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using log4net;
using Nordavo.Configurator.FirmwareUpdate;
using Nordavo.EthernetHelper;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.Shared;
using Nordavo.Shared.Exceptions;
using Nordavo.Utils;

namespace Nordavo.Configurator
{
    public class Configurator : IConfigurator
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof (Configurator));
        /// <summary>
        /// Each delegate field wraps exactly one worker, so its BeginInvoke and EndInvoke run that
        /// worker asynchronously and hand back its return value.
        /// </summary>
        private readonly CheckingDelegate _checkingDelegate;
        private readonly ConfigurateDelegate _configurate;

        private readonly DiagnosticDelegate _diagnosticDelegate;
        private readonly IEthernetAdapterConfigurator _ethernetAdapterConfigurator;
        private readonly IFirmwareProvider _localFirmwareProvider;
        private readonly IFirmwareProvider _remoteFirmwareProvider;
        private readonly SetDynamicConfigurationDelegate _setDynamicConfigurationDelegate;
        private readonly UpdateDelegate _updateDelegate;

        /// <summary>
        /// These signatures mirror the private workers one to one; a worker's signature and its
        /// delegate must change together.
        /// </summary>
        private delegate bool CheckingDelegate(IModemConfigurator modemConfigurator, string adapterDescription);
        private delegate void ConfigurateDelegate(IModemConfigurator modemConfigurator, string adapterDescription);
        private delegate ReportBase DiagnosticDelegate(IModemConfigurator modemConfigurator, bool askCredentials);
        private delegate void SetDynamicConfigurationDelegate(string adapterDescription);
        private delegate ReportBase UpdateDelegate(IModemConfigurator modemConfigurator, bool askCredentials);

        /// <summary>
        /// All three dependencies are required, and a null one fails immediately with
        /// ArgumentNullException.
        /// </summary>
        public Configurator(IEthernetAdapterConfigurator ethernetAdapterConfigurator, IFirmwareProvider localFirmwareProvider, IFirmwareProvider remoteFirmwareProvider)
        {
            if (ethernetAdapterConfigurator == null)
            {
                throw new ArgumentNullException("ethernetAdapterConfigurator");
            }
            if (localFirmwareProvider == null)
            {
                throw new ArgumentNullException("localFirmwareProvider");
            }
            if (remoteFirmwareProvider == null)
            {
                throw new ArgumentNullException("remoteFirmwareProvider");
            }
            _ethernetAdapterConfigurator = ethernetAdapterConfigurator;
            _localFirmwareProvider = localFirmwareProvider;
            _remoteFirmwareProvider = remoteFirmwareProvider;

            // Using += on a still-null delegate field just assigns it, so each field ends up with
            // a single target and EndInvoke returns that target's result.
            _configurate += Configurate;
            _diagnosticDelegate += Diagnostic;
            _updateDelegate += Update;
            _checkingDelegate += Checking;
            _setDynamicConfigurationDelegate += SetDynamicConfiguration;
        }

        public IFirmwareProvider RemoteFirmwareProvider { get; set; }

        #region IConfigurator Members

        /// <summary>
        /// The null check runs on the caller's thread, so a missing modem fails here instead of
        /// surfacing only at EndConfigurate.
        /// </summary>
        public IAsyncResult BeginConfigurate(IModemConfigurator modemConfigurator, string adapterDescription, AsyncCallback callback)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            // Passing this makes the configurator the AsyncState of the returned IAsyncResult, so
            // the callback can reach it to call EndConfigurate.
            return _configurate.BeginInvoke(modemConfigurator, adapterDescription, callback, this);
        }

        /// <summary>
        /// Ends the configurate.
        /// </summary>
        /// <param name="result">async result</param>
        public void EndConfigurate(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }
            // EndInvoke waits for Configurate to finish and rethrows any exception the worker
            // threw.
            _configurate.EndInvoke(result);
        }

        public IAsyncResult BeginChecking(IModemConfigurator modemConfigurator, string adapterDescription, AsyncCallback callback)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            return _checkingDelegate.BeginInvoke(modemConfigurator, adapterDescription, callback, this);
        }

        /// <summary>
        /// Ends the checking.
        /// </summary>
        /// <param name="result">async result</param>
        public bool EndChecking(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }
            // Returns the bool computed by Checking: true only if the final Ethernet test passed.
            return _checkingDelegate.EndInvoke(result);
        }

        public IAsyncResult BeginDiagnostic(IModemConfigurator modemConfigurator, bool askCredentials, AsyncCallback callback)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            return _diagnosticDelegate.BeginInvoke(modemConfigurator, askCredentials, callback, this);
        }

        /// <summary>
        /// Waits for Diagnostic and returns its combined report.
        /// </summary>
        public ReportBase EndDiagnostic(IAsyncResult result)
        {
            return _diagnosticDelegate.EndInvoke(result);
        }

        public IAsyncResult BeginUpdate(IModemConfigurator modemConfigurator, bool askCredentials, AsyncCallback callback)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            return _updateDelegate.BeginInvoke(modemConfigurator, askCredentials, callback, this);
        }

        /// <summary>
        /// Waits for Update and returns its result report.
        /// </summary>
        public ReportBase EndUpdate(IAsyncResult result)
        {
            return _updateDelegate.EndInvoke(result);
        }

        /// <summary>
        /// A null description is rejected here even though SetDynamicConfiguration itself would
        /// simply do nothing with it.
        /// </summary>
        public IAsyncResult BeginSetDynamicConfiguration(string adapterDescription, AsyncCallback callback)
        {
            if (adapterDescription == null)
            {
                throw new ArgumentNullException("adapterDescription");
            }
            return _setDynamicConfigurationDelegate.BeginInvoke(adapterDescription, callback, this);
        }

        public void EndSetDynamicConfiguration(IAsyncResult result)
        {
            _setDynamicConfigurationDelegate.EndInvoke(result);
        }

        public event Action<string> NewStateMessage;
        public event Action<ReportBase> NewReport;

        #endregion

        #region Private

        #region Configurate

        /// <summary>
        /// Tests the link, flashes a newer local firmware if one exists, then runs the modem's own
        /// configuration, forwarding its progress text to NewStateMessage.
        /// </summary>
        internal void Configurate(IModemConfigurator modemConfigurator, string adapterDescription)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            _log.Info("Start applying config...");
                
            // Only the unreachable and restore-required modem exceptions are logged and swallowed,
            // so configuration proceeds anyway; any other exception ends the job and reaches
            // EndConfigurate.
            try
            {
                modemConfigurator.TestEthernet(true);
            }
            catch(Shared.Exceptions.ModemUnreachableException ex)
            {
                _log.Error(ex.ToString());
            }
            catch(ModemRestoreRequiedException ex)
            {
                _log.Error(ex.ToString());
            }
            // The newest local build is chosen by the modem itself from the provider's list; an
            // empty string means nothing newer is available.
            IList<string> localFirmwareVersionList = _localFirmwareProvider.GetFirmwareList();
            string localNewerVersion = modemConfigurator.GetNewerVersion(localFirmwareVersionList);
            if (localNewerVersion != string.Empty)
            {
                string localFirmwarePath = _localFirmwareProvider.GetFirmware(localNewerVersion);
                // restoreConfig is false because the full configuration is applied right after the
                // flash.
                modemConfigurator.UpdateFirmware(localFirmwarePath, false, SendNewStateMessage);
            }
            modemConfigurator.Configurate(SendNewStateMessage);  
        }

        #endregion

        #region SetDynamicConfiguration

        /// <summary>
        /// Resets the named network adapter with a default-constructed EthernetAdapterConfig. A
        /// null description makes the method return without doing anything.
        /// </summary>
        internal void SetDynamicConfiguration(string adapterDescription)
        {
            _log.Info("Start SetDynamicConfiguration...");
            if (adapterDescription != null)
            {
                _log.Info("adapterConfig != null && adapterDescription != null, applying config...");
                SendNewStateMessage("Настройка сетевого адаптера...");
                // The adapter is looked up through the static
                // EthernetAdapterConfiguratorManager.Current, while the change itself goes through
                // the injected configurator.
                EthernetAdapter adapter = EthernetAdapterConfiguratorManager.Current.GetAdapterByDescription(adapterDescription);
                if (adapter == null)
                {
                    // The user sees an error dialog and the exception then travels to
                    // EndSetDynamicConfiguration.
                    UserInformer.ShowError("Произошла ошибка. Сетевой адаптер не найден.", null, "@00000");
                    throw new EthernetConfigurationException("Сетевой адаптер не найден.");
                }
                try
                {
                    _ethernetAdapterConfigurator.ConfigurateAdapter(adapter, new EthernetAdapterConfig());
                    _log.Info("Ethetnet - OK");                       
                }
                catch (Exception ex)
                {
                    // Logged, then rethrown with throw; to keep the original stack trace for the
                    // End call.
                    _log.Error(ex);
                    throw;
                }
                
            }
        }

        #endregion

        #region Checking

        /// <summary>
        /// Recovers the modem link and reports whether it works. The first Ethernet test decides
        /// the recovery path: unreachable waits 10 seconds, restore-required flashes local
        /// firmware. If an adapter is named, it gets the static addresses from the modem's
        /// ConnectionSettings. Two final tests follow, and only the second decides the result.
        /// </summary>
        internal bool Checking(IModemConfigurator modemConfigurator, string adapterDescription)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            _log.Info("Start Checking...");
            // Delay in milliseconds: 10000 is a 10-second pause that gives an unreachable modem
            // time to come up before the later tests.
            int delay = 10000;
            try
            {
                modemConfigurator.TestEthernet(true);
            }
            catch(ModemUnreachableException ex)
            {
                _log.Error(ex.ToString());
                Thread.Sleep(delay);
            }
            catch(ModemRestoreRequiedException ex)
            {
                _log.Error(ex.ToString());

                IList<string> firmwareList = _localFirmwareProvider.GetFirmwareList();
                string newerVersion = modemConfigurator.GetNewerVersion(firmwareList);
                if (newerVersion != string.Empty)
                {
                    string firmwarePath = _localFirmwareProvider.GetFirmware(newerVersion);
                    modemConfigurator.UpdateFirmware(firmwarePath, false, SendNewStateMessage);
                }
            }
            if (adapterDescription != null)
            {
                _log.Info("adapterConfig != null && adapterDescription != null, applying config...");
                SendNewStateMessage("Настройка сетевого адаптера...");
                // Same lookup and failure handling as SetDynamicConfiguration, but the adapter
                // gets a static configuration instead of a default one.
                EthernetAdapter adapter = EthernetAdapterConfiguratorManager.Current.GetAdapterByDescription(adapterDescription);
                if (adapter == null)
                {
                    UserInformer.ShowError("Произошла ошибка. Сетевой адаптер не найден.", null, "@00000");
                    throw new EthernetConfigurationException("Сетевой адаптер не найден.");
                }
                // Gateway, IP, primary DNS and subnet come from the modem's connection settings,
                // so the PC ends up on the modem's subnet.
                AdapterSettings adapterConfig = modemConfigurator.ConnectionSettings.AdapterSettings;
                _ethernetAdapterConfigurator.ConfigurateAdapter(adapter,
                                                                new EthernetAdapterConfig
                                                                    {
                                                                        Gateway = adapterConfig.Gateway,
                                                                        Ip = adapterConfig.IP,
                                                                        PrimaryDns = adapterConfig.PrimaryDns,
                                                                        Subnet = adapterConfig.Subnet
                                                                    });
                _log.Info("Ethetnet - OK");
                // Waits 5 seconds after the adapter change so it can take effect before the link
                // is tested again.
                Thread.Sleep(5000);
            }
            // The first retest only warms up the connection: any failure is logged and ignored.
            try
            {
                modemConfigurator.TestEthernet(true);
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());
            }
            // The second retest decides the outcome. Any exception makes Checking return false
            // instead of throwing.
            try
            {
                modemConfigurator.TestEthernet(true);
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                return false;
            }


            return true;
        }

        #endregion

        #region Diagnostic

        /// <summary>
        /// Runs the modem's diagnostic, streaming intermediate reports to NewReport subscribers,
        /// then attaches the PC's IP configuration under the key InternetState.
        /// </summary>
        internal ReportBase Diagnostic(IModemConfigurator modemConfigurator, bool askCredentials)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            ReportBase report = modemConfigurator.Diagnostic(SendNewReport, askCredentials);
            ReportBase ipconfig  = NetInfo.GetIPConfig();
            // AddOrChangeItem overwrites any InternetState entry the modem diagnostic may have
            // produced.
            report.AddOrChangeItem("InternetState", ipconfig);
            return report;
        }

        #endregion

        #region Update

        /// <summary>
        /// Checks the remote firmware server and flashes a newer build if there is one. The result
        /// is a report with Result, Message and, after a successful flash, Configurate set to true.
        /// </summary>
        internal ReportBase Update(IModemConfigurator modemConfigurator, bool askCredentials)
        {
            if (modemConfigurator == null)
            {
                throw new ArgumentNullException("modemConfigurator");
            }
            ReportBase report = new ReportBase();
            SendNewStateMessage("Соединение с сервером обновлений...");
            IList<string> remoteFirmwareVersionList = _remoteFirmwareProvider.GetFirmwareList();
            SendNewStateMessage("Проверка наличия новый версий...");
            string newerVersion = modemConfigurator.GetNewerVersion(remoteFirmwareVersionList);
            // An empty string from GetNewerVersion means the installed firmware is already the
            // latest; the method returns Result true with no download.
            if (newerVersion == string.Empty)
            {
                report.AddOrChangeItem("Result", true);
                report.AddOrChangeItem("Message", "На Вашей точке доступа установленна последняя версия программного обеспечения.");
                return report;
            }
            SendNewStateMessage("Загрузка новой версии программного обеспечения...");
            string firmwarePath = _remoteFirmwareProvider.GetFirmware(newerVersion);

            // Обновляем прошивку
            if (modemConfigurator.UpdateFirmware(firmwarePath, true, SendNewStateMessage))
            {
                // Прошивка прошла успешно
                report.AddOrChangeItem("Result", true);
                // Configurate is added only on success, so a caller can tell that the modem should
                // be configured again after the flash.
                report.AddOrChangeItem("Configurate", true);
                report.AddOrChangeItem("Message", "Обновление точки доступа прошло успешно.");
            }
            else
            {
                // On failure the report carries Result false and no Configurate key.
                report.AddOrChangeItem("Result", false);
                report.AddOrChangeItem("Message", "Произошла ошибка при соединении с точкой доступа. Обновление прервано.");
            }
           
            return report;
        }

        #endregion

        /// <summary>
        /// NewReport is null when nobody has subscribed; the check keeps the raise from throwing in
        /// that case.
        /// </summary>
        private void SendNewReport(ReportBase report)
        {
            if(NewReport != null)
            {
                NewReport(report);
            }
        }

        /// <summary>
        /// Same guard for NewStateMessage: progress text is dropped when nobody listens.
        /// </summary>
        private void SendNewStateMessage(string message)
        {
            if(NewStateMessage != null)
            {
                NewStateMessage(message);
            }
        }

        #endregion
    }
}
