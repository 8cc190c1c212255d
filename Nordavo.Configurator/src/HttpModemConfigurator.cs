/*
 * Shared base for modem configurators driven over the modem's HTTP interface. The constructor
 * builds a BasicHttpHelper from the connection settings and the credentials form; subclasses
 * implement the device-specific tests, reset and flashing, and the base composes them into
 * reports. Reachability counts as success when TestEthernet returns without throwing. Line and
 * PPPoE checks retry once after 20 seconds. Disposal releases the HTTP helper.
 */
using System;
using System.IO;
using System.Threading;
using log4net;
using Nordavo.Shared;
using Nordavo.Shared.Exceptions;
using Nordavo.Utils;

namespace Nordavo.Configurator
{
    public abstract class HttpModemConfigurator : DisposedObject, IDslConfigurator
    {
        protected static readonly ILog _log = LogManager.GetLogger(typeof(HttpModemConfigurator));
        /// <summary>
        /// Starts empty; GetModemState reports it only when it is non-empty.
        /// </summary>
        protected string firmwareVersion = string.Empty;

        
        
        public abstract void Reset();
        public abstract void SetPPPoEConfiguration(string login, string password, bool reset);
        public abstract bool SetNewPassword(string password);
        public abstract void TestEthernet(bool askCredentials);
        public abstract Status TestDSL();
        public abstract Status TestPPPoE();
        protected abstract void OnSetDefaultConfiguration();
        protected abstract bool OnUpdateFirmware();
        
        /// <summary>
        /// Connection settings are required; firmwarePath may be null, which only makes
        /// NewFirmwareAvailable false.
        /// </summary>
        protected HttpModemConfigurator(string firmwarePath, ConnectionSettings connectionSettings, ICredentialsForm credentialsForm)
        {
            if (connectionSettings == null)
            {
                throw new ArgumentNullException("connectionSettings");
            }
            this.firmwarePath = firmwarePath;
           
            this.httpHelper = new BasicHttpHelper(connectionSettings, credentialsForm, new HttpRequestHelper());
        }

        #region Protected

        protected string firmwarePath{ get; set; }
        
        protected internal IHttpHelper httpHelper { get; set; }


        

        /// <summary>
        /// Leaves httpHelper null, so any member that uses it fails until it is assigned; Dispose
        /// tolerates the null.
        /// </summary>
        protected HttpModemConfigurator()
        {}

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Disposes the helper at most once, then clears the reference, before the base
            // disposal runs.
            if (disposing && httpHelper != null && !httpHelper.IsDisposed)
            {
                httpHelper.Dispose();
                httpHelper = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region IHttpConfigurator Members

        /// <summary>
        /// The device is reset first, then the stored modem settings are reset to match it.
        /// </summary>
        public void SetDefaultConfiguration()
        {
            OnSetDefaultConfiguration();
            httpHelper.CurrentConnectionSettings.ModemSettings.Reset();
        }

        public virtual ReportBase GetModemState(bool askCredentials)
        {
            ReportBase report = new ReportBase();
            // TestEthernet signals failure by throwing, so the three Successfully entries below
            // are added only when it returns normally.
            TestEthernet(askCredentials);
            report.AddOrChangeItem("ModemConnection", Status.Successfully);
            report.AddOrChangeItem("ModemDetection", Status.Successfully);
            report.AddOrChangeItem("ModemAuthorization", Status.Successfully);
            
            if (!string.IsNullOrEmpty(firmwareVersion))
            {
                report.AddOrChangeItem("Firmware", firmwareVersion);
            }
            return report;
        }

        public virtual ReportBase GetModemLineState()
        {
            ReportBase report = new ReportBase();
            // One retry after a 20-second pause, and the second result is reported whatever it is.
            Status status = TestDSL();
            if (status != Status.Successfully)
            {
                _log.Info("First DslConnection test failed ");
                Thread.Sleep(20000);
                status = TestDSL();
            }
            report.AddOrChangeItem("DslConnection", status);
            return report;
        }

        public virtual ReportBase GetPppoeState()
        {
            ReportBase report = new ReportBase();
            Status status = TestPPPoE();
            if (status != Status.Successfully)
            {
                _log.Info("First PppoeConnection test failed ");
                Thread.Sleep(20000);
                status = TestPPPoE();
            }
            report.AddOrChangeItem("PppoeConnection", status);
            return report;
        }

        /// <summary>
        /// True only when a firmware path was given and the file exists on disk at the time of the
        /// call.
        /// </summary>
        public bool NewFirmwareAvailable
        {
            get
            {
                return !String.IsNullOrEmpty(firmwarePath)
                    && File.Exists(firmwarePath);
            }
        }
        
        /// <summary>
        /// Returns false without calling the subclass when no firmware file is present; otherwise
        /// returns what OnUpdateFirmware returns.
        /// </summary>
        public bool UpdateFirmware()
        {
            if( !NewFirmwareAvailable ) {
                return false;
            }
            if( !OnUpdateFirmware() ) {
                return false;
            }
            return true;
        }

        #endregion
        
        #region Protected

        /// <summary>
        /// The candidate password is stored in the shared connection settings before the test and
        /// stays there even if the test fails. Only UriFormatException is turned into false with an
        /// error dialog; any other exception from TestEthernet reaches the caller.
        /// </summary>
        protected bool TestNewPassword(string password)
        {
            try
            {
                httpHelper.CurrentConnectionSettings.ModemSettings.Password = password;
                TestEthernet(false);
            }
            catch (UriFormatException ex)
            {
                UserInformer.ShowError("Произошла внутренняя ошибка, при проверке пароля.", ex, "@00000");
                return false;
            }
            _log.Info("OK");
            return true;
        }

        #endregion
    }
}
