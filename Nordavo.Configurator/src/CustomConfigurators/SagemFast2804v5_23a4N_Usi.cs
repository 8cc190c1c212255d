/*
 * Drives a Sagem router through its web admin pages: each operation fetches a page through
 * httpHelper, pulls values out with regular expressions or an XPath query, then sends a GET with a
 * query string to a .cgi, .wl or .cmd endpoint. Most write endpoints carry a session key scraped
 * from a page fetched just before, so each read must come before its write. TestEthernet fills
 * firmwareVersion and _firmwareNumber, which GetNewerVersion then compares against. TestThreeG and
 * TestPPPoE share one HtmlDocument, which each reloads. Reboot, restore and upload calls block on
 * fixed sleeps before returning.
 */
namespace Nordavo.Configurator.CustomConfigurators
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Web;
    using System.Xml.Serialization;
    using HtmlAgilityPack;
    using Nordavo.Shared;
    using Nordavo.Shared.Exceptions;

    /// <summary>
    /// This class configures Sagem Fast 2804 router
    /// </summary>
    public class SagemFast2804v5_23a4N_Usi : HttpRouterConfigurator, IWifiRouterConfigurator, IThreeGRouterConfigurator
    {
        /// <summary>
        /// Captures the whole firmware token into "firm" and its leading digit, dot and two digits
        /// into "num"; for "Software Version: 5.26a4N_TT" that gives firm "5.26a4N_TT" and num
        /// "5.26".
        /// </summary>
        private static readonly Regex _firmRegex = new Regex(@"Software\sVersion:\s(?<firm>(?<num>\d{1}\.\d{2})\S*_(TT))", RegexOptions.Compiled);

        /// <summary>
        /// Same token pattern without the "Software Version:" prefix, for bare version strings in
        /// GetNewerVersion; an entry without a "d.dd..._TT" token yields an empty num, and
        /// int.Parse then throws FormatException.
        /// </summary>
        private static readonly Regex _firmVersionRegex = new Regex(@"(?<num>\d{1}\.\d{2})\S*_TT", RegexOptions.Compiled);

        /// <summary>
        /// \S+ stops at the first whitespace, so an SSID containing a space is read only up to that
        /// space.
        /// </summary>
        private static readonly Regex _ssidRegex = new Regex(@"Wireless\sSSID:\s(?<ssid>\S+)", RegexOptions.Compiled);

        private static readonly Regex _wpaKeyRegex = new Regex(@"WPA\sKey:\s(?<wpakey>\S+)", RegexOptions.Compiled);

        /// <summary>
        /// The class allows letters, digits, spaces, slashes and hyphens, so multi-word values such
        /// as "Mixed WPA2/WPA" are captured whole; the text must then equal a key of
        /// _encryptionStrings exactly, including any trailing spaces.
        /// </summary>
        private static readonly Regex _authTypeKeyRegex = new Regex(@"Wireless\sAuthentication\sType:\s(?<authtype>[a-zA-Z \/0-9\-]+)", RegexOptions.Compiled);

        /// <summary>
        /// The session key appears in two page layouts: as a JS variable here, and appended to a
        /// URL in _sessionKeyInUrlRegex; each page has to be read with the regex that matches its
        /// layout.
        /// </summary>
        private static readonly Regex _sessionKeyRegex = new Regex(@"var\ssessionKey='(?<sessionkey>\d+)'", RegexOptions.Compiled);

        /// <summary>
        /// Read from /wlsecurity.html; only the exact value "enabled" turns WPSEnabled on in
        /// GetWiFiAccessPointConfiguration.
        /// </summary>
        private static readonly Regex _wscModeRegex = new Regex(@"var\s+WscMode\s+=\s+'(?<wscMode>\S+)'", RegexOptions.Compiled);

        /// <summary>
        /// Requires a closing quote right after the digits; with no match,
        /// Groups["sessionkey"].Value is an empty string and the following request is sent with an
        /// empty key.
        /// </summary>
        private static readonly Regex _sessionKeyInUrlRegex = new Regex(@"sessionKey=(?<sessionkey>\d+)'", RegexOptions.Compiled);
     
        /// <summary>
        /// Maps each Encryption to the wlAuthMode form value; an Encryption absent from this table
        /// makes SetWiFiAccessPointConfiguration throw KeyNotFoundException.
        /// </summary>
        private Dictionary<Encryption, string> _encryptionTypes = new Dictionary<Encryption, string>
                                                                {
                                                                    { Encryption.Open, "open" },
                                                                    { Encryption.Shared, "shared" },
                                                                    { Encryption.Radius, "radius" },
                                                                    { Encryption.WPA, "wpa" },
                                                                    { Encryption.WPA_PSK, "psk" },
                                                                    { Encryption.WPA2, "wpa2" },
                                                                    { Encryption.WPA2_PSK, "psk2" },
                                                                    { Encryption.WPA_WPA2, "wpa wpa2" },
                                                                    { Encryption.PSK_PSK2, "psk psk2" }
                                                                };

        /// <summary>
        /// Maps the auth-type text shown on /vstatus.cmd back to an Encryption; text not listed
        /// here leaves the WPA default in GetWiFiAccessPointConfiguration.
        /// </summary>
        private Dictionary<string, Encryption> _encryptionStrings = new Dictionary<string, Encryption>
                                                                {
                                                                    { "NONE", Encryption.Open },
                                                                    { "WEP-128", Encryption.Shared },
                                                                    { "radius", Encryption.Radius },
                                                                    { "WPA", Encryption.WPA },
                                                                    { "WPA-PSK", Encryption.WPA_PSK },
                                                                    { "WPA2", Encryption.WPA2 },
                                                                    { "WPA2-PSK", Encryption.WPA2_PSK },
                                                                    { "Mixed WPA2/WPA", Encryption.WPA_WPA2 },
                                                                    { "Mixed WPA/WPA2-PSK", Encryption.PSK_PSK2 }
                                                                };
        /// <summary>
        /// Reused by TestThreeG and TestPPPoE; each LoadHtml replaces the previous page, so a query
        /// sees only the page loaded in that same call.
        /// </summary>
        private readonly HtmlAgilityPack.HtmlDocument _htmlDocument = new HtmlAgilityPack.HtmlDocument();
      
        /// <summary>
        /// Holds the firmware "d.dd" with the dot removed (5.26 becomes 526); it stays
        /// Int32.MinValue until TestEthernet succeeds, so before that any parsable entry in
        /// GetNewerVersion counts as newer.
        /// </summary>
        private int _firmwareNumber = Int32.MinValue;

        public SagemFast2804v5_23a4N_Usi(ConnectionSettings connectionSettings, ICredentialsForm credentialsForm)
            : base(connectionSettings, credentialsForm)
        {
            // Placeholder held until TestEthernet replaces it with the version read from the
            // device.
            this.firmwareVersion = "5.37a4N_STK";
        }

        public void SetThreeGConfiguration(bool enable, string pin)
        {
            var resp = this.httpHelper.MakeHttpWebRequest("/modeminfo.html", string.Empty);
            // /modeminfo.html carries the key in a URL, hence _sessionKeyInUrlRegex.
            var sessionKey = _sessionKeyInUrlRegex.Match(resp).Groups["sessionkey"].Value;

            this.httpHelper.MakeHttpWebRequest(string.Format("/modeminfo.cgi?enableBackup={0}&Pin={1}&sessionKey={2}", enable ? "1" : "0", pin, sessionKey));
        }

        /// <summary>
        /// Tests the GPRS-EDGE row once, and if that is not Successfully waits 20 seconds and tests
        /// again; the report holds only the second result in that case.
        /// </summary>
        public ReportBase GetThreeGState(WanConnectionType wanConnectionType)
        {
            ReportBase threeGState = new ReportBase();
            Status threeGConnection = this.TestThreeG(wanConnectionType);

            if (threeGConnection != Status.Successfully)
            {
                _log.Info("First ThreeGConnection test failed ");
                Thread.Sleep(20000);
                threeGConnection = this.TestThreeG(wanConnectionType);
            }

            threeGState.AddOrChangeItem("ThreeGConnection", threeGConnection);

            return threeGState;
        }


        /// <summary>
        /// Configures access point
        /// </summary>
        /// <param name="enable">To enable or to disable</param>
        /// <param name="wifiConfigurationSettings">Wifi configuration settings</param>
        public void SetWiFiAccessPointConfiguration(bool enable, WifiConfigurationSettings wifiConfigurationSettings)
        {
            // The sequence is: basic settings (SSID, enable flag) with a key from /wlcfg.html,
            // then the security settings with a key read fresh from /wlsecurity.html, sent twice,
            // with 5-second pauses between steps. The key is read again before every write rather
            // than reused.
            var resp = this.httpHelper.MakeHttpWebRequest("/wlcfg.html", string.Empty);
            var sessionKey = _sessionKeyInUrlRegex.Match(resp).Groups["sessionkey"].Value;

            // The SSID is URL encoded, so spaces or symbols such as & in it reach the device as typed.
            this.httpHelper.MakeHttpWebRequest(string.Format("/wlcfg.wl?wlSsidIdx=0&wlEnbl={2}&wlHide=0&wlAPIsolation=0&wlSsid={0}&wlCountry=RU&wlMaxAssoc=16&wlDisableWme=0&wlEnableWmf=0&wlSyncNvram=1&sessionKey={1}", HttpUtility.UrlEncode(wifiConfigurationSettings.SSID), sessionKey, enable ? "1" : "0"));
            
            Thread.Sleep(5000);
            resp = this.httpHelper.MakeHttpWebRequest("/wlsecurity.html", string.Empty);
            // /wlsecurity.html gives the key as a JS variable, so the other session-key regex is
            // used here.
            sessionKey = _sessionKeyRegex.Match(resp).Groups["sessionkey"].Value;
            Thread.Sleep(5000);    
            
            // The _encryptionTypes lookup runs after the basic wlcfg.wl request has gone out, so
            // an unmapped Encryption throws with SSID and enable flag already sent.
            this.httpHelper.MakeHttpWebRequest(string.Format("/wlsecurity.wl?wl_wsc_mode={0}&wl_wsc_reg=enabled&wsc_config_state=1&wlAuthMode={1}&wlAuth=0&wlWpaPsk={2}&wlWpaGtkRekey=0&wlNetReauth=36000&wlWep=disabled&wlWpa=tkip+aes&wlKeyBit=0&wlPreauth=0&wlSsidIdx=0&wlSyncNvram=1&sessionKey={3}",
                wifiConfigurationSettings.WPSEnabled ? "enabled" : "disabled", this._encryptionTypes[wifiConfigurationSettings.Encryption], HttpUtility.UrlEncode(wifiConfigurationSettings.Key), sessionKey));

            Thread.Sleep(5000);
            resp = this.httpHelper.MakeHttpWebRequest("/wlsecurity.html", string.Empty);
            sessionKey = _sessionKeyRegex.Match(resp).Groups["sessionkey"].Value;

            Thread.Sleep(5000);    

            
            // Repeats the security request unchanged except for the freshly read session key.
            this.httpHelper.MakeHttpWebRequest(string.Format("/wlsecurity.wl?wl_wsc_mode={0}&wl_wsc_reg=enabled&wsc_config_state=1&wlAuthMode={1}&wlAuth=0&wlWpaPsk={2}&wlWpaGtkRekey=0&wlNetReauth=36000&wlWep=disabled&wlWpa=tkip+aes&wlKeyBit=0&wlPreauth=0&wlSsidIdx=0&wlSyncNvram=1&sessionKey={3}",
                wifiConfigurationSettings.WPSEnabled ? "enabled" : "disabled", this._encryptionTypes[wifiConfigurationSettings.Encryption], HttpUtility.UrlEncode(wifiConfigurationSettings.Key), sessionKey));

            _log.Debug("After WiFi Reseting");
            // The returned settings are discarded; the call only writes the read-back SSID,
            // security type and masked key to the debug log.
            this.GetWiFiAccessPointConfiguration();                      
        }

        /// <summary>
        /// Reads SSID, key and auth type from /vstatus.cmd and the WPS mode from /wlsecurity.html;
        /// any field not found comes back as an empty string, and Encryption falls back to WPA.
        /// </summary>
        public WifiConfigurationSettings GetWiFiAccessPointConfiguration()
        {
            var settings = new WifiConfigurationSettings();

            var resp = this.httpHelper.MakeHttpWebRequest("/vstatus.cmd", string.Empty);
            settings.SSID = _ssidRegex.Match(resp).Groups["ssid"].Value;
            settings.Key = _wpaKeyRegex.Match(resp).Groups["wpakey"].Value;
            var encryption = Encryption.WPA;
            try
            {
                var authtype = _authTypeKeyRegex.Match(resp).Groups["authtype"].Value;
                // The ContainsKey guard keeps WPA for unknown or empty text instead of throwing.
                if (_encryptionStrings.ContainsKey(authtype))
                {
                    encryption = _encryptionStrings[authtype];
                }
            }
            catch(Exception ex)
            {
                _log.Error("Error getting AuthType", ex);
            }


            var resp2 = this.httpHelper.MakeHttpWebRequest("/wlsecurity.html", string.Empty);
            var wscMode = _wscModeRegex.Match(resp2).Groups["wscMode"].Value;

            // Any mode other than exactly "enabled", including a missing one, gives WPSEnabled
            // false.
            settings.WPSEnabled = (wscMode == "enabled");
            settings.Encryption = encryption;



            _log.Debug(string.Format("SSID: {0}", settings.SSID ));
            
            // Logs the XmlEnum name of the chosen member; [0] is read without a length check, so
            // every Encryption value that reaches here needs that attribute.
            var valuesAttributes = settings.Encryption.GetType().GetField(settings.Encryption.ToString()).GetCustomAttributes(typeof(XmlEnumAttribute), true) as XmlEnumAttribute[];
            _log.Debug(string.Format("Security: {0}", valuesAttributes[0]. Name));
            _log.Debug(string.Format("Key: {0}", string.IsNullOrEmpty(settings.Key) ? "<empty>" : "***"));
            
            return settings;
        }
        /// <summary>
        /// Loads the WAN view and checks the status cell of the first row whose text contains
        /// "GPRS-EDGE"; only the exact text "Connected" counts, and a missing row is an error too.
        /// </summary>
        private Status TestThreeG(WanConnectionType wanConnectionType)
        {
            string response = this.httpHelper.MakeHttpWebRequest("/wancfg.cmd?action=view", string.Empty);

            this._htmlDocument.LoadHtml(response);

            // td[last()-1] selects the second-to-last cell of the row, which holds the status.
            HtmlNode normalStateStatus = this._htmlDocument.DocumentNode.SelectSingleNode("//tr[contains(.,'GPRS-EDGE')]/td[last()-1]");
            if (normalStateStatus == null || normalStateStatus.InnerText != "Connected")
            {
                return Status.Error;
            }

            return Status.Successfully;
        }
        /// <summary>
        /// Сбрасывает устройство
        /// </summary>
        public override void Reset()
        {
            var resp = this.httpHelper.MakeHttpWebRequest("/resetrouter.html");
            // /resetrouter.html gives the key as a JS variable, unlike the defaults page.
            var sessionKey = _sessionKeyRegex.Match(resp).Groups["sessionkey"].Value;
            this.httpHelper.MakeHttpWebRequest("/rebootinfo.cgi?sessionKey=" + sessionKey);
            // Blocks 90 seconds after asking for the reboot before returning.
            Thread.Sleep(90000);
        }
        
        /// <summary>
        /// Sets PPPoE configuration.
        /// </summary>
        /// <param name="login">user's login</param>
        /// <param name="password">user's password</param>            
        /// <param name="reset"> </param>            
        public override void SetPPPoEConfiguration(string login, string password, bool reset)
        {
            // One request with URL-encoded login and password and no session key.
            this.httpHelper.MakeHttpWebRequest(string.Format("/wancfg.cmd?action=pppinterconn&pppcmd=Save&pppUserName={0}&pppPassword={1}", HttpUtility.UrlEncode(login), HttpUtility.UrlEncode(password)));
        }

        /// <summary>
        /// Установка пароля
        /// </summary>
        /// <param name="password">Пароль</param>
        /// <returns>True - в случае удачной установки</returns>
        public override bool SetNewPassword(string password)
        {
            this.httpHelper.MakeHttpWebRequest("/password.cgi?sysPassword=" + HttpUtility.UrlEncode(password));
            // TestNewPassword stores the new password in the connection settings and reruns
            // TestEthernet; it returns false only for UriFormatException, and other exceptions
            // from TestEthernet propagate.
            return TestNewPassword(password);
        }

        /// <summary>
        /// Проверяет доступ к модему и тип устройства
        /// </summary>
        /// <param name="askCredentials"> </param>
        public override void TestEthernet(bool askCredentials)
        {
            // The checks run in order: an empty response means unreachable, the recovery-page text
            // means a restore is needed, and no firmware match means an unknown device; only after
            // all three are the firmware fields set.
            string response = this.httpHelper.MakeHttpWebRequest("/vstatus.cmd", string.Empty, "GET", askCredentials);
            if (string.IsNullOrEmpty(response))
            {
                throw new ModemUnreachableException("Response is empty");
            }

            if (response.Contains("Obtain an updated software image file or configuration file from Sagem"))
            {
                throw new ModemRestoreRequiedException("5.26a4N_TT");
            }

            if (!_firmRegex.IsMatch(response))
            {
                throw new UnknownModemDetectedException(string.Format("{0} is not Sagem fast 5.26a4N_USI", httpHelper.CurrentConnectionSettings.ModemSettings.Host));
            }

            var match = _firmRegex.Match(response);
            this.firmwareVersion = match.Groups["firm"].Value;
            // The num group here is always a digit, a dot and two digits, so removing the dot
            // leaves three digits, e.g. "5.26" becomes 526.
            _firmwareNumber = int.Parse(match.Groups["num"].Value.Replace(".", string.Empty));
        }

        /// <summary>
        /// Заливает конфиг
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        public override void SetSelectedConfig(string fileName)
        {

            // A missing file raises the same generic message as a failed upload.
            if (!File.Exists(fileName))
            {
                throw new Exception("Config upload failed!");
            }
           
            try
            {
                string referer = this.httpHelper.CurrentConnectionSettings.ModemSettings.Host + "/updatesettings.html";
                this.httpHelper.UploadFile(fileName, "/uploadsettings.cgi", @"filename", @"application/octet-stream", referer, true, false);
                // Fixed 60-second wait after the upload before returning.
                Thread.Sleep(60000);
            }
            catch (IOException ex)
            {
                _log.Error(ex.ToString());
                throw new Exception("Config upload failed!", ex);
            }
            catch (WebException ex)
            {
                _log.Error(ex.ToString());
                throw new Exception("Config upload failed!", ex);
            }
        }

        /// <summary>
        /// Функция тестирует соединение с роутера с всеми провайдерами
        /// </summary>
        /// <returns>статус тестирования</returns>
        public override Status TestWan(WanConnectionType wanConnectionType)
        {
            string response = this.httpHelper.MakeHttpWebRequest("/vstatus.cmd");
            // Plain substring check against the device text; note "ETH State:UP" has no space
            // after the colon, unlike the DSL string, and every type other than Adsl uses the ETH
            // check.
            string status = wanConnectionType == WanConnectionType.Adsl ? "DSL State: UP" : "ETH State:UP";

            if (!response.Contains(status))
            {
                return Status.Error;
            }

            return Status.Successfully;
        }

        /// <summary>
        /// Функция тестирует соединение с роутера по PPPoE
        /// </summary>
        /// <returns>статус тестирования</returns>
        public override Status TestPPPoE(WanConnectionType wanConnectionType)
        {
            Status result = Status.Error;
            string response = this.httpHelper.MakeHttpWebRequest("/wancfg.cmd?action=view");

            this._htmlDocument.LoadHtml(response);

            // Takes the second-to-last cell of the first row whose text contains any of the listed
            // connection names; either the localized or the English "connected" label counts.
            HtmlNode normalStateStatus = this._htmlDocument.DocumentNode.SelectSingleNode("//tr[contains(.,'Internet') or contains(.,'inet') or contains(.,'Inet') or contains(.,'pppoe_eth0') or contains(.,'pppoe_0_1_33') or contains(.,'pppoe_0_0_33')]/td[last()-1]");
            if (normalStateStatus != null && (normalStateStatus.InnerText == "Подсоединен" || normalStateStatus.InnerText == "Connected"))
            {
                result = Status.Successfully;
            }

            return result;
        }

        /// <summary>
        /// Заливает конфиг сброса к заводским
        /// </summary>
        protected override void OnSetDefaultConfiguration()
        {
            var resp = this.httpHelper.MakeHttpWebRequest("/defaultsettings.html");
            // /defaultsettings.html carries the key in a URL, hence _sessionKeyInUrlRegex; the
            // base SetDefaultConfiguration resets ModemSettings after this returns.
            var sessionKey = _sessionKeyInUrlRegex.Match(resp).Groups["sessionkey"].Value;
            this.httpHelper.MakeHttpWebRequest("/restoreinfo.cgi?sessionKey=" + sessionKey);
            Thread.Sleep(90000);
        }

        /// <summary>
        /// Функция обновляет прошивку роутера
        /// </summary>
        /// <param name="firmwarePath">Полный путь к файлу прошивки</param>
        /// <returns>Флаг - были ли изменены параметры</returns>
        protected override bool OnUpdateFirmware(string firmwarePath)
        {
            // Returns false for a missing file or an IO or web failure, and true only after the
            // upload and a 120-second wait; other exceptions propagate.
            if (!File.Exists(firmwarePath))
            {
                return false;
            }

            try
            {
                string referer = this.httpHelper.CurrentConnectionSettings.ModemSettings.Host + "/upload.html";
                this.httpHelper.UploadFile(firmwarePath, "/upload.cgi", @"filename", @"application/octet-stream", referer, true, false);
                Thread.Sleep(120000);
                return true;
            }
            catch (IOException ex)
            {
                _log.Error(ex.ToString());

                return false;
            }
            catch (WebException ex)
            {
                _log.Error(ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// Returns the entry whose number is highest and strictly above the current firmware, or an
        /// empty string if none is. With current 526 and ["5.37x_TT", "5.30y_TT"], 537 beats 526
        /// and is picked, and 530 does not beat 537. On equal numbers the earlier entry is kept.
        /// </summary>
        public override string GetNewerVersion(IList<string> versionList)
        {
            var maxNum = this._firmwareNumber;
            var maxFirm = string.Empty;

            foreach (var firm in versionList)
            {
                var num = int.Parse(_firmVersionRegex.Match(firm).Groups["num"].Value.Replace(".", string.Empty));
                if (maxNum < num)
                {
                    maxNum = num;
                    maxFirm = firm;
                }
            }

            return maxFirm;
        }

        /// <summary>
        /// Возвращает текущий конфиг
        /// </summary>
        /// <param name="savedConfigFilename">Имя файла в который будет сохранен конфиг (html)</param>
        public override void GetCurrentConfig(string savedConfigFilename)
        {
            try
            {
                var backupLink = "/backupsettings.conf";
                // The backup file is fetched as text and written unchanged to the target path,
                // replacing any existing file.
                var response = this.httpHelper.MakeHttpWebRequest(backupLink, string.Empty, "GET");

                File.WriteAllText(savedConfigFilename, response);
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so the caller does not go on as if the settings were saved.
                _log.Error(ex);
                throw;
            }
        }
    }
}
