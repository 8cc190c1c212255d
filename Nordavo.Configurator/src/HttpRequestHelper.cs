/*
 * Builds and sends HttpWebRequest calls to the modem whose base address and Authorization header
 * come from ConnectionSettings.ModemSettings. Form requests, file uploads and text-field uploads
 * each build a request and write its body. Each then hands the request to
 * MakeHttpRequest(HttpWebRequest, bool), which reads the reply and decides whether web errors are
 * thrown or swallowed. Creating an instance first sets the framework's unsafe header parsing flag
 * through reflection.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using log4net;
using System.Reflection;
using System.Net.Configuration;


namespace Nordavo.Configurator
{
    public class HttpRequestHelper : IMakeHttpRequest
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(HttpRequestHelper));

        #region CTOR

        public HttpRequestHelper()
        {
            // Разрешаем устанавливать поле Authorization в Http запросе, если этого не сделать будет выдано исключение Authorization header cannot be set
            var success = SetAllowUnsafeHeaderParsing20();
            // The flag is only logged, and a failed switch does not stop construction.
            _log.Info("SetAllowUnsafeHeaderParsing20 == " + success);
        }

        #endregion

        #region IMakeHttpRequest Members

        public string MakeHttpRequest(string url, string parameters, string method, int timeout, bool expectResponse, ConnectionSettings connectionSettings)
        {
            if (url == null) throw new ArgumentNullException("url");
            if (parameters == null) throw new ArgumentNullException("parameters");
            if (method == null) throw new ArgumentNullException("method");
            if (connectionSettings == null) throw new ArgumentNullException("connectionSettings");
            // Host and url are joined without a separator, so one of them must supply the slash.
            string fullUrl = connectionSettings.ModemSettings.Host + url;

            // UrlPathEncode escapes characters such as spaces ("a b" becomes "a%20b") but leaves &
            // and = alone, so a prepared query string keeps its structure.
            parameters = HttpUtility.UrlPathEncode(parameters);

            // The method is compared case-sensitively, so "get" neither appends the query nor
            // counts as POST.
            if (method.Equals("GET") && parameters.Length > 0)
                fullUrl += "?" + parameters;

            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(fullUrl);
            // Each call opens a direct connection with no proxy and no reuse, and a redirect
            // response is not followed.
            request.Proxy = null;
            request.KeepAlive = false;
            // The timeout is in milliseconds.
            request.Timeout = timeout;
            request.Method = method;
            request.AllowAutoRedirect = false;
            request.Headers.Add("Authorization", connectionSettings.ModemSettings.AuthorizationHeader);
            _log.Info("Authorization header set");


            Encoding encode = Encoding.ASCII;
            if (method.Equals("POST"))
            {
                request.ContentType = "application/x-www-form-urlencoded";
                // Turning off Expect: 100-continue sends the body with the headers instead of
                // waiting for an interim reply.
                request.ServicePoint.Expect100Continue = false;
                byte[] data = encode.GetBytes(parameters);
                // ContentLength is the ASCII byte count of the encoded parameters and is set
                // before the request stream is opened.
                request.ContentLength = data.Length;
                request.GetRequestStream().Write(data, 0, data.Length);
            }
                

            return MakeHttpRequest(request, expectResponse);
        }

        /// <summary>
        /// GetResponse throws WebException for error statuses such as 401 or 404 and for network
        /// failures. With expectResponse true, the exception is rethrown for the caller to
        /// classify. With expectResponse false, it is swallowed and an empty string is returned,
        /// just as for a successful reply.
        /// </summary>
        public string MakeHttpRequest(HttpWebRequest request, bool expectResponse)
        {
            if (request == null) throw new ArgumentNullException("request");

            HttpWebResponse response = null;
            try
            {
                Encoding  encode = Encoding.UTF8;
                response = (HttpWebResponse) request.GetResponse();
                if (!expectResponse) // Don't wait an answer
                    return string.Empty;
                // The reply is decoded as UTF-8, while request bodies are written as ASCII.
                var sr = new StreamReader(response.GetResponseStream(), encode);
                var content = sr.ReadToEnd();
                _log.Info("OK");
                return content;
            }
            catch (WebException)
            {
                if (expectResponse)
                    throw;
                return string.Empty;
            }
            finally
            {
                // This also runs on the early empty-string return, so a response that was obtained
                // is closed on every path.
                if (response != null)
                    response.Close();
            }
        }

        /// <summary>
        /// Sends a multipart/form-data POST with one file part. An empty form name defaults to
        /// "file" and an empty content type to "application/octet-stream". The part's filename is
        /// the last segment of the path. The whole file is read into memory before the body is
        /// written, and no timeout is set, so the HttpWebRequest default applies.
        /// </summary>
        public string UploadFile(string uploadfile, string url, string fileFormName, string contenttype, string referer, bool expectResponse, ConnectionSettings connectionSettings)
        {
            if (string.IsNullOrEmpty(fileFormName))
            {
                fileFormName = "file";
            }
            if (string.IsNullOrEmpty(contenttype))
            {
                contenttype = "application/octet-stream";
            }

            // The boundary is a run of dashes plus the current tick count in hex.
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");

            HttpWebRequest request;

            request = (HttpWebRequest)WebRequest.Create(connectionSettings.ModemSettings.Host + url);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.Method = "POST";
            request.Proxy = null;
            request.KeepAlive = false;
            request.ServicePoint.Expect100Continue = false;
            request.Headers.Add("Authorization", connectionSettings.ModemSettings.AuthorizationHeader);
            request.Referer = referer;

            string header = String.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n", boundary, fileFormName, Path.GetFileName(uploadfile), contenttype);
            byte[] headerBytes = Encoding.ASCII.GetBytes(header);
            byte[] footerBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            byte[] contents = File.ReadAllBytes(uploadfile);

            // Example: a 200-byte header, a 1000-byte file and a 50-byte footer give a
            // ContentLength of 1250. The value must match the bytes written below exactly.
            request.ContentLength = headerBytes.Length + contents.Length + footerBytes.Length;

            Stream postData = request.GetRequestStream();
            postData.Write(headerBytes, 0, headerBytes.Length);
            postData.Write(contents, 0, contents.Length);
            postData.Write(footerBytes, 0, footerBytes.Length);
            // Closing the stream completes the body before the response is requested.
            postData.Close();

            return MakeHttpRequest(request, expectResponse);
        }

        /// <summary>
        /// Builds the same multipart POST as UploadFile, but its part carries uploadData as text
        /// with no filename or content type.
        /// </summary>
        public string UploadData(string uploadData, string url, string formName, bool expectResponse, ConnectionSettings connectionSettings)
        {
            if (string.IsNullOrEmpty(formName))
            {
                formName = "file";
            }
            
            var boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");

            var request = (HttpWebRequest)WebRequest.Create(connectionSettings.ModemSettings.Host + url);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.Method = "POST";
            request.Proxy = null;
            request.KeepAlive = false;
            request.ServicePoint.Expect100Continue = false;
            request.Headers.Add("Authorization", connectionSettings.ModemSettings.AuthorizationHeader);

            string header = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}",
                                          boundary, formName, uploadData);
            // ASCII encoding turns each non-ASCII character of uploadData into '?'. Because the
            // data sits inside the header bytes, the length below is only header plus footer.
            byte[] headerBytes = Encoding.ASCII.GetBytes(header);
            byte[] footerBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            request.ContentLength = headerBytes.Length + footerBytes.Length;

            Stream postData = request.GetRequestStream();
            postData.Write(headerBytes, 0, headerBytes.Length);
            postData.Write(footerBytes, 0, footerBytes.Length);
            postData.Close();


            return MakeHttpRequest(request, expectResponse);
        }

        // Разрешаем устанавливать поле Authorization в Http запросе, если этого не сделать будет выдано исключение Authorization header cannot be set
        static private bool SetAllowUnsafeHeaderParsing20()
        {
            //Get the assembly that contains the internal class
            Assembly aNetAssembly = Assembly.GetAssembly(typeof(SettingsSection));

            if (aNetAssembly != null)
            {
                //Use the assembly in order to get the internal type for the internal class
                Type aSettingsSectionType = aNetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");

                if (aSettingsSectionType != null)
                {
                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created allready the property will create it for us.
                    object anInstance = aSettingsSectionType.InvokeMember("Section",
                                                                BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, new object[0]);

                    if (anInstance != null)
                    {
                        //Locate the private bool field that tells the framework is unsafe header parsing should be allowed or not
                        var aUseUnsafeHeaderParsing = aSettingsSectionType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);

                        if (aUseUnsafeHeaderParsing != null)
                        {
                            // The flag is set on the shared static section instance, so it applies
                            // to later requests made anywhere in the application domain.
                            aUseUnsafeHeaderParsing.SetValue(anInstance, true);
                            return true;
                        }
                    }
                }
            }
            // This is reached when any lookup returns null, and nothing is changed in that case.
            return false;
        }

        #endregion
    }
}
