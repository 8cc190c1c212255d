namespace Nordavo.Configurator
{
    using System;
    using System.Collections.Generic;
    using log4net;
    using Nordavo.Shared;
    using Nordavo.Shared.Exceptions;
    using Nordavo.Utils;

    /// <summary>
    /// Базовый класс для конфигуратора, работающего через WEB-интерфейс.
    /// </summary>
    public abstract class HttpRouterConfigurator : DisposedObject, IRouterConfigurator
    {
        /// <summary>
        /// The logger is static and shared by all subclasses, so their entries appear under this
        /// base type's name.
        /// </summary>
        protected static readonly ILog _log = LogManager.GetLogger(typeof(HttpRouterConfigurator));
        /// <summary>
        /// Holds a default version until TestEthernet reads the real one from the device;
        /// GetModemState reports it only when it is non-empty.
        /// </summary>
        protected string firmwareVersion = string.Empty;

        /// <summary>
        /// Handles all web-requests to device
        /// </summary>
        protected internal IHttpHelper httpHelper { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRouterConfigurator"/> class. 
        /// </summary>
        /// <param name="connectionSettings">Connection settings</param>
        /// <param name="credentialsForm">Form for input of credentials</param>
        protected HttpRouterConfigurator(ConnectionSettings connectionSettings, ICredentialsForm credentialsForm)
        {
            // The parameterless constructor below leaves httpHelper null, so a subclass built that
            // way must set it before any request is made.
            if (connectionSettings == null)
            {
                throw new ArgumentNullException("connectionSettings");
            }

            this.httpHelper = new BasicHttpHelper(connectionSettings, credentialsForm, new HttpRequestHelper());
        }

        protected HttpRouterConfigurator()
        {
        }

        /// <summary>
        /// Функция выполняется при установке сброса модема на стандартное ПО
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// Установка конфигурации PPPoE
        /// </summary>
        /// <param name="login">Имя пользователя PPPoE</param>
        /// <param name="password">Пароль пользователя PPPoE</param>
        /// <param name="reset"> </param>
        public abstract void SetPPPoEConfiguration(string login, string password, bool reset);

        /// <summary>
        /// Тест нового пароля
        /// </summary>       
        /// <param name="password">Новы пароль</param>
        /// <returns>True - если пароль подходит</returns>
        public abstract bool SetNewPassword(string password);

        /// <summary>
        /// Функция тестирует соединение с роутером напрямую
        /// </summary>
        /// <param name="askCredentials"> </param>
        public abstract void TestEthernet(bool askCredentials);

        /// <summary>
        /// Заливает заданный конфиг
        /// </summary>
        /// <param name="fileName">Имя файла со шлюза</param>
        public abstract void SetSelectedConfig(string fileName);

        public abstract string GetNewerVersion(IList<string> versionList);

        /// <summary>
        /// Функция тестирует соединение с роутера с всеми провайдерами
        /// </summary>
        /// <returns>статус тестирования</returns>
        public abstract Status TestWan(WanConnectionType wanConnectionType);

        /// <summary>
        /// Функция тестирует соединение с роутера по PPPoE
        /// </summary>
        /// <returns>статус тестирования</returns>
        public abstract Status TestPPPoE(WanConnectionType wanConnectionType);

        /// <summary>
        /// Заливает конфиг для сброса к завод­ским настрой­кам
        /// </summary>
        public void SetDefaultConfiguration ()
        {
            // The device-specific reset runs first, then the stored modem settings are reset so
            // later requests use the factory defaults again.
            OnSetDefaultConfiguration();
            httpHelper.CurrentConnectionSettings.ModemSettings.Reset();
        }

        /// <summary>
        /// Заливает конфиг для сброса к завод­ским настрой­кам
        /// </summary>
        protected abstract void OnSetDefaultConfiguration();

        /// <summary>
        /// Функция обновляет прошивку роутера
        /// </summary>
        /// <param name="firmwarePath">Полный путь к файлу прошивки</param>
        /// <returns>Флаг - были ли изменены параметры</returns>
        protected abstract bool OnUpdateFirmware(string firmwarePath);

        /// <summary>
        /// Возвращает текущий конфиг
        /// </summary>
        /// <param name="savedConfigFilename">Имя файла в который будет сохранен конфиг (html)</param>
        public abstract void GetCurrentConfig(string savedConfigFilename);

        /// <summary>
        /// Позволяет получить состояние модема, возвращается набор параметров в виде словаря
        /// </summary>
        /// <param name="askCredentials">True - если необходимо запросить новые учетные данные</param>
        /// <returns>Состояние модема</returns>
        public virtual ReportBase GetModemState(bool askCredentials)
        {
            // TestEthernet throws if the modem cannot be reached or is not recognised, so the
            // three OK entries are added only after it returns.
            var modemState = new ReportBase();
            this.TestEthernet(askCredentials);
            modemState.AddOrChangeItem("ModemConnection", Status.Successfully);
            modemState.AddOrChangeItem("ModemDetection", Status.Successfully);
            modemState.AddOrChangeItem("ModemAuthorization", Status.Successfully);
            // Skipped when empty so the report has no blank firmware entry.
            if (!string.IsNullOrEmpty(this.firmwareVersion))
            {
                modemState.AddOrChangeItem("Firmware", this.firmwareVersion);
            }

            return modemState;
        }

        /// <summary>
        /// Позволяет проверить состояние PPPoE соединения, возвращается набор параметров в виде словаря
        /// </summary>
        /// <param name="wanConnectionType">Тип подключения на WAN-интерфейсе</param>
        /// <returns>Состояние PPPoE соединения</returns>
        public virtual ReportBase GetPppoeState(WanConnectionType wanConnectionType)
        {
            var pppoeState = new ReportBase();
            Status pppoeConnection = this.TestPPPoE(wanConnectionType);

            // One retry after 20 seconds gives a connection that is still coming up time to come
            // up; the result of the second test is reported whatever it is.
            if (pppoeConnection != Status.Successfully)
            {
                _log.Info("First PppoeConnection test failed ");
                // This blocks the calling thread for 20 seconds, so it should not be called on the
                // UI thread.
                System.Threading.Thread.Sleep(20000);
                pppoeConnection = this.TestPPPoE(wanConnectionType);
            }

            pppoeState.AddOrChangeItem("PppoeConnection", pppoeConnection);
            return pppoeState;
        }

        /// <summary>
        /// Позволяет получить состояние WAN соединения, возвращается набор параметров в виде словаря
        /// </summary>
        /// <returns>Состояние WAN соединения</returns>
        public ReportBase GetModemWanState(WanConnectionType wanConnectionType)
        {
            var wanState = new ReportBase();
            Status dslConnection = this.TestWan(wanConnectionType);

            // Same single retry after 20 seconds as for PPPoE; the worst case is two tests plus 20
            // seconds of waiting.
            if (dslConnection != Status.Successfully)
            {
                _log.Info("First WanConnection test failed ");
                System.Threading.Thread.Sleep(20000);
                dslConnection = this.TestWan(wanConnectionType);
            }

            wanState.AddOrChangeItem("DslConnection", dslConnection);

            return wanState;
        }

        /// <summary>
        /// Проверяет есть ли новые противки
        /// </summary>
        /// <returns>True - если есть. иначе False</returns>
        public bool NewFirmwareAvailable
        {
            // Always false in this class, whatever firmware the device reports.
            get { return false; }
        }

        /// <summary>
        /// Прошивает роутер указанным файлом, в случае если вернуть Null - роутер необходимо сбросить к заводским настройкам
        /// </summary>
        /// <param name="firmwarePath">полный путь к используемому файлу прошивки</param>
        /// <returns>True - прошивка выполнена успешно, иначе False</returns>
        public bool UpdateFirmware(string firmwarePath)
        {
            // Returns whatever OnUpdateFirmware returns; it never returns null, despite the
            // summary.
            if (!this.OnUpdateFirmware(firmwarePath))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Switches the stored password to the new one and then logs in again with it, so a failed
        /// TestEthernet leaves the new password stored.
        /// </summary>
        protected bool TestNewPassword(string password)
        {
            // Only UriFormatException is caught here; connection or login failures from
            // TestEthernet pass up to the caller.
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
        #region IDisposable implementation

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing">If true indicates the call comes from <see cref="M:Dispose()"/> method.
        /// Otherwise, it comes from the destructor.</param>
        protected override void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (disposing && httpHelper != null && !httpHelper.IsDisposed)
            {
                // Cleared after disposing so a second Dispose call does not reach the helper
                // again.
                httpHelper.Dispose();
                httpHelper = null;
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }

        #endregion
    }
}
