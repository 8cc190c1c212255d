/*
 * Wraps an IMakeHttpRequest with retries, login handling and error mapping for a web-managed
 * modem. Every response body is tested against a regex, and when it asks for authorization the
 * helper sends the login request, optionally shows a credentials form if login is rejected, and
 * repeats the original call. The two request paths make up to three attempts and the upload paths
 * make one. After the last network failure, a message containing 404 becomes
 * UnknownModemDetectedException, otherwise ModemUnreachableException when a response is expected,
 * or an empty string.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using log4net;
using Nordavo.Configurator.Properties;
using Nordavo.Shared;
using Nordavo.Shared.Exceptions;

namespace Nordavo.Configurator
{
    internal class ZteHttpHelper : DisposedObject, IHttpHelper
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof (ZteHttpHelper));
        /// <summary>
        /// Builds the login request from the current settings; it is invoked anew on each
        /// DoAuthorization.
        /// </summary>
        private readonly Func<ConnectionSettings, HttpWebRequest> _authorizationRequest;
        /// <summary>
        /// Tested against every response body; a match triggers login and a repeat of the request.
        /// </summary>
        private readonly Regex _authorizationRequireRegex;
        private readonly IMakeHttpRequest _iMakeHttpRequest;
        /// <summary>
        /// Tested against the login response; a match means the credentials were rejected.
        /// </summary>
        private readonly Regex _incorrectAuthorizationRegex;
        private ICredentialsForm _credentialsForm;

        public ZteHttpHelper(ConnectionSettings connectionSettings, ICredentialsForm credentialsForm,
                             IMakeHttpRequest makeHttpRequest, Func<ConnectionSettings, HttpWebRequest> authorizationRequest,
                             Regex authorizationRequireRegex, Regex incorrectAuthorizationRegex)
        {
            // Only the settings are checked. The form is used only when credentials are rejected
            // and askCredentials is true, and Dispose tolerates a null form.
            if (connectionSettings == null) throw new ArgumentNullException("connectionSettings");

            CurrentConnectionSettings = connectionSettings;
            _credentialsForm = credentialsForm;
            _iMakeHttpRequest = makeHttpRequest;
            _incorrectAuthorizationRegex = incorrectAuthorizationRegex;
            _authorizationRequireRegex = authorizationRequireRegex;
            _authorizationRequest = authorizationRequest;
        }

        /// <summary>
        /// Each request and login reads this property, so replacing it affects the next call.
        /// </summary>
        public ConnectionSettings CurrentConnectionSettings { get; set; }

        public string MakeHttpWebRequest(string url, string parameters, string method, bool askCredentials, int timeout, bool expectResponse)
        {
            _log.InfoFormat("expectResponse - {0}", expectResponse);
            // Placeholder only: the code after the loop runs only when all three attempts failed,
            // so by then it holds the last caught exception.
            Exception exception = new Exception();
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    // Waits 2 seconds before every attempt, including the first, so three failures
                    // cost at least 6 seconds plus the request timeouts.
                    System.Threading.Thread.Sleep(2000);
                    var response = _iMakeHttpRequest.MakeHttpRequest(url, parameters, method, timeout, expectResponse, CurrentConnectionSettings);
                    if (_authorizationRequireRegex.IsMatch(response))
                    {
                        DoAuthorization(askCredentials);
                        // DoAuthorization runs inside the try, so a network error during login
                        // counts as a failed attempt. The recursive call starts a fresh
                        // three-attempt budget for the repeated request.
                        return MakeHttpWebRequest(url, parameters, method, askCredentials, timeout, expectResponse);
                    }
                    return response;
                }
                catch (System.IO.IOException e)
                {
                    exception = e;
                    _log.Error(exception.ToString());
                    continue;
                }
                catch (WebException e)
                {
                    exception = e;
                    _log.Error(exception.ToString());
                    continue;
                }
            }
            // Example: a WebException whose message contains 404 becomes
            // UnknownModemDetectedException even when expectResponse is false. The message reads
            // as the error text, then the url and method.
            if (exception.Message.Contains("404"))
                throw new UnknownModemDetectedException(string.Format("{2} url {0} method {1}", url, method, exception.Message), exception);
            if (expectResponse)
                throw new ModemUnreachableException(string.Format("{2} url {0} method {1}", url, method, exception.Message), exception);
            // With expectResponse false, exhausted retries leave only the log entries behind.
            return string.Empty;
        }

        public void MakeHttpWebRequest(string urlAndParams, bool expectResponse)
        {
            // Uses GET, allows the credential prompt and takes the timeout from application
            // settings; any response text is discarded.
            MakeHttpWebRequest(urlAndParams, string.Empty, "GET", true, Properties.Settings.Default.RequestTimeout, expectResponse);
        }

        public string MakeHttpWebRequest(string urlAndParams)
        {
            return MakeHttpWebRequest(urlAndParams, string.Empty, "GET", true, Properties.Settings.Default.RequestTimeout, true);
        }

        public string MakeHttpWebRequest(string url, string parameter)
        {
            return MakeHttpWebRequest(url, parameter, "GET", true, Properties.Settings.Default.RequestTimeout, true);
        }

        public string MakeHttpWebRequest(string url, string parameter, string method)
        {
            return MakeHttpWebRequest(url, parameter, method, true, Properties.Settings.Default.RequestTimeout, true);
        }

        public string MakeHttpWebRequest(string url, string parameter, string method, bool askCredentials)
        {
            return MakeHttpWebRequest(url, parameter, method, askCredentials, Properties.Settings.Default.RequestTimeout, true);
        }
		
        public string MakeHttpWebRequest(string url, string parameter, bool expectResponse)
        {
            // Unlike the other shorthand overloads, this one sends POST.
            return MakeHttpWebRequest(url, parameter, "POST", true, Properties.Settings.Default.RequestTimeout, expectResponse);
        }

        /// <summary>
        /// Makes a single attempt with no delay; after a successful login it calls itself once more
        /// with the same arguments.
        /// </summary>
        public string UploadFile(string uploadfile, string url, string fileFormName, string contenttype, string referer, bool askCredentials, bool expectResponse)
        {
            _log.InfoFormat("expectResponse - {0}", expectResponse);
            // Assigned only in the catches. Other exception types propagate, so the checks below
            // always see a caught exception.
            Exception exception;
            try
            {
                var response = _iMakeHttpRequest.UploadFile(uploadfile, url, fileFormName, contenttype, referer, expectResponse, CurrentConnectionSettings);
                if (_authorizationRequireRegex.IsMatch(response))
                {
                    DoAuthorization(askCredentials);
                    return UploadFile(uploadfile, url, fileFormName, contenttype, referer, askCredentials, expectResponse);
                }
                return response;
            }
            catch (System.IO.IOException e)
            {
                exception = e;
                _log.Error(exception.ToString());
            }
            catch (WebException e)
            {
                exception = e;
                _log.Error(exception.ToString());
            }
            if (exception.Message.Contains("404"))
                throw new UnknownModemDetectedException(string.Format("url {0} method {1}", url, exception.Message), exception);
            if (expectResponse)
                throw new ModemUnreachableException(string.Format("url {0} method {1}", url, exception.Message), exception);
            return string.Empty;
        }

        /// <summary>
        /// Follows the same single-attempt flow as UploadFile, sending form data instead of a file.
        /// </summary>
        public string UploadData(string uploadData, string url, string formName, bool askCredentials, bool expectResponse)
        {
            _log.InfoFormat("expectResponse - {0}", expectResponse);
            Exception exception;
            try
            {
                var response = _iMakeHttpRequest.UploadData(uploadData, url, formName, expectResponse, CurrentConnectionSettings);
                if (_authorizationRequireRegex.IsMatch(response))
                {
                    DoAuthorization(askCredentials);
                    return UploadData(uploadData, url, formName, askCredentials, expectResponse);
                }
                return response;
            }
            catch (System.IO.IOException e)
            {
                exception = e;
                _log.Error(exception.ToString());
            }
            catch (WebException e)
            {
                exception = e;
                _log.Error(exception.ToString());
            }
            if (exception.Message.Contains("404"))
                throw new UnknownModemDetectedException(string.Format("url {0} method {1}", url, exception.Message), exception);
            if (expectResponse)
                throw new ModemUnreachableException(string.Format("url {0} method {1}", url, exception.Message), exception);
            return string.Empty;
        }

        /// <summary>
        /// Uses the same retry and error mapping as the URL overload, but the caller builds the
        /// request, so CurrentConnectionSettings is not passed on.
        /// </summary>
        public string MakeHttpRequest(HttpWebRequest request, bool askCredentials, bool expectResponse)
        {
            _log.InfoFormat("expectResponse - {0}", expectResponse);
            Exception exception = new Exception();
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    System.Threading.Thread.Sleep(2000);
                    var response = _iMakeHttpRequest.MakeHttpRequest(request, expectResponse);
                    if (_authorizationRequireRegex.IsMatch(response))
                    {
                        DoAuthorization(askCredentials);
                        // After login, the same request object is sent again through a new round
                        // of attempts.
                        return MakeHttpRequest(request, askCredentials, expectResponse);
                    }
                    return response;
                }
                catch (System.IO.IOException e)
                {
                    exception = e;
                    _log.Error(exception.ToString());
                    continue;
                }
                catch (WebException e)
                {
                    exception = e;
                    _log.Error(exception.ToString());
                    continue;
                }

            }
            if (exception.Message.Contains("404"))
                throw new UnknownModemDetectedException(string.Format("url {0} method {1}", request.RequestUri, exception.Message), exception);
            if (expectResponse)
                throw new ModemUnreachableException(string.Format("url {0} method {1}", request.RequestUri, exception.Message), exception);
            return string.Empty;
        }

        private void DoAuthorization(bool askCredentials)
        {
            // The login request is sent with expectResponse true. Errors are not caught here, so
            // they reach the caller, where the retrying overloads count IOException and
            // WebException as failed attempts.
            var response = _iMakeHttpRequest.MakeHttpRequest(_authorizationRequest.Invoke(CurrentConnectionSettings),true);
            if (_incorrectAuthorizationRegex.IsMatch(response))
            {
                // Without askCredentials, rejected credentials fail at once. With it, the form is
                // shown and login is retried until it succeeds or the user cancels.
                if (askCredentials)
                {
                    // The form is given the modem settings of the selected connection type, so the
                    // next login request is built from that same entry.
                    _credentialsForm.ShowDialog(CurrentConnectionSettings.ModemSettings);
                    // If the user cancels, the login fails instead of the caller repeating its request.
                    if (_credentialsForm.ShowDialogResult)
                        DoAuthorization(askCredentials);
                    else
                        throw new ModemAuthorizationException("Authorization incorrect");
                }
                else
                {
                    throw new ModemAuthorizationException("Authorization incorrect");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Skips a form that is already disposing. The field is cleared so that a second
                // Dispose call does nothing to it.
                if (_credentialsForm != null && !_credentialsForm.Disposing)
                {
                    _credentialsForm.Dispose();
                    _credentialsForm = null ;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Explicit implementation that exposes the base disposed flag through the interface.
        /// </summary>
        bool IHttpHelper.IsDisposed
        {
            get
            {
                return base.IsDisposed;
            }
        }
    }
}
