/*
 * Probes internet reachability against one fixed host, either by ping, which gives the round-trip
 * time, or by fetching its start page over HTTP. GetIPConfig runs the HTTP probe, retries once
 * after a pause, and records the outcome in a ReportBase item.
 */
using System;
using System.Net;
using System.Text;

using Nordavo.Shared;

using log4net;

namespace Nordavo.EthernetHelper
{
    public static class NetInfo
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(NetInfo));

        private const string _checkURL = "www.provider.example";

        private static bool CheckHttpResource(string ip)
        {
            try
            {
                _log.Info("http://" + ip);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(@"http://" + ip);
                // Setting Proxy to null sends the request directly, bypassing any system proxy.
                httpWebRequest.Proxy = null;
                httpWebRequest.Timeout = 30000;
                httpWebRequest.Method = "GET";

                using (var resp = (HttpWebResponse)httpWebRequest.GetResponse())
                using (var sr = new System.IO.StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                {
                    string htmlSrc = sr.ReadToEnd();
                    return htmlSrc.IndexOf("404 Not Found", StringComparison.OrdinalIgnoreCase) < 0;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the round-trip milliseconds of a successful ping with a 12-second timeout. It
        /// returns -1 on a failed status or on a PingException, SocketException or
        /// NotSupportedException, and any other exception propagates.
        /// </summary>
        public static long InternetConnectionExists()
        {
            System.Net.NetworkInformation.PingReply pingReply;
            try
            {
                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                pingReply = ping.Send(_checkURL, 12000);
            }
            catch (System.Net.NetworkInformation.PingException ex)
            {
                _log.Error("Exception throw while Testing Channel Ex - " + ex);
                return -1;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                _log.Error("Exception throw while Testing Channel Ex - " + ex);
                return -1;
            }
            catch (NotSupportedException ex)
            {
                _log.Error("Exception throw while Testing Channel Ex - " + ex);
                return -1;
            }
            if (pingReply == null)
            {
                _log.Error("pingReply == null");
                return -1;
            }
            if (pingReply.Status != System.Net.NetworkInformation.IPStatus.Success)
            {
                _log.Error("pingReply.Status = " + pingReply.Status);
                return -1;
            }
            return pingReply.RoundtripTime;
        }

        public static ReportBase GetIPConfig()
        {
            var setting = new ReportBase();
            bool result = CheckHttpResource(_checkURL);
            if (!result)
            {
                _log.Info("First InternetConnection test failed ");
                // Waits 20 seconds before the single retry, so a host that never answers can hold
                // the caller for about 80 seconds: two 30-second timeouts plus the pause.
                System.Threading.Thread.Sleep(20000);
                result = CheckHttpResource(_checkURL);
            }
            setting.AddOrChangeItem("InternetConnection",  result ? Status.Successfully : Status.Error);
            return setting;
        }
    }
}
