/*
 * Wraps an IMakeHttpRequest transport with retries, pacing and error translation for requests to
 * the modem described by CurrentConnectionSettings. Every MakeHttpWebRequest overload fills in
 * defaults and passes the call to the six-argument version. That version retries failed attempts,
 * can pause before each try, and turns the failure text into modem-specific exceptions. On an
 * authorization failure it can show the credentials form for the modem settings and start over.
 * UploadFile and UploadData make a single attempt with the same 404 and unreachable mapping. The
 * class disposes the credentials form together with itself.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using Nordavo.Configurator.Properties;
using Nordavo.Shared;
using log4net;
using Nordavo.Shared.Exceptions;
using System.IO;

namespace Nordavo.Configurator
{
	public class BasicHttpHelper : DisposedObject, IHttpHelper
    {

        #region Properties

        /// <summary>
        /// When true, each attempt in the retrying MakeHttpWebRequest is preceded by a two-second
        /// pause. The constructor turns this on.
        /// </summary>
        public bool EnableRequestInterval
        {
            get;
            set;
        }

        /// <summary>
        /// This is passed to the transport on every call and to the credentials form, so replacing
        /// it redirects all later requests.
        /// </summary>
        public ConnectionSettings CurrentConnectionSettings
        {
            get;set;
        }


        #endregion


		#region Constructor

        private readonly IMakeHttpRequest _iMakeHttpRequest;
        private ICredentialsForm _credentialsForm;

        private static readonly ILog _log = LogManager.GetLogger(typeof(BasicHttpHelper));

        public BasicHttpHelper(ConnectionSettings connectionSettings, ICredentialsForm credentialsForm, IMakeHttpRequest makeHttpRequest)
		{
			if (connectionSettings == null) throw new ArgumentNullException("connectionSettings");
			if (makeHttpRequest == null) throw new ArgumentNullException("makeHttpRequest");

			CurrentConnectionSettings = connectionSettings;
		    _credentialsForm = credentialsForm;
		    _iMakeHttpRequest = makeHttpRequest;

		    EnableRequestInterval = true;
		}

		#endregion

		#region IHttpHelper Members
		/// <summary>
		/// Makes up to three attempts. An IOException or a 401 WebException is retried, and any
		/// other WebException ends the loop at once. After the loop, the last caught exception
		/// decides the outcome: a 401 leads to the credentials prompt or
		/// ModemAuthorizationException, and a 404 leads to UnknownModemDetectedException. Any other
		/// failure throws ModemUnreachableException when a response is expected and returns an
		/// empty string otherwise.
		/// </summary>
		public string MakeHttpWebRequest(string url, string parameters, string method, bool askCredentials, int timeout, bool expectResponse)
        {
            _log.InfoFormat("expectResponse - {0}", expectResponse);
			// The loop only ends without returning after catching an exception, so this initial
			// value is always replaced before the message checks below.
			Exception exception = new Exception();
		    int tryCount;
		    for (tryCount = 0; tryCount < 3; ++tryCount)
			{
				try
                {
                    if (EnableRequestInterval)
                    {
                        // With the interval on, three failed attempts spend at least 6 seconds
                        // sleeping on top of each request's own timeout.
                        Thread.Sleep(2000);
                    }
                    return _iMakeHttpRequest.MakeHttpRequest(url, parameters, method, timeout, expectResponse, CurrentConnectionSettings);
				}
                catch (IOException e)
                {
                    exception = e;
                    _log.Error(exception.ToString());
                }
				catch (WebException e)
				{
					exception = e;
					_log.Error(exception.ToString());
					if (!exception.Message.Contains("401"))
						break;
				}
			}
			// Failures are classified by a substring of the exception message, so a status is
			// recognized only when its number appears in that text.
			if (exception.Message.Contains("401")) // Authorization
			{
				if (askCredentials)
				{
					// If ShowDialogResult is true, the whole method runs again with a fresh set of
					// three attempts, and each further 401 shows the dialog again.
					_credentialsForm.ShowDialog(CurrentConnectionSettings.ModemSettings);
					if (_credentialsForm.ShowDialogResult)
						return MakeHttpWebRequest(url, parameters, method, askCredentials, timeout, expectResponse);
				}
				// The message puts the exception text first, then the url, then the method, e.g.
				// "...(401) Unauthorized. url /x method GET".
				throw new ModemAuthorizationException(string.Format("{2} url {0} method {1}", url, method, exception.Message));
			}
			else if (exception.Message.Contains("404"))
			{
				throw new UnknownModemDetectedException(string.Format("{2} url {0} method {1}", url, method, exception.Message));
			}
			else if (expectResponse)
			{
				throw new ModemUnreachableException(string.Format("{2} url {0} method {1}", url, method, exception.Message));
			}

			// This is reached only when expectResponse is false and the failure was neither a 401
			// nor a 404.
			return string.Empty;
		}

        public void MakeHttpWebRequest(string urlAndParams, bool expectResponse)
		{
            MakeHttpWebRequest(urlAndParams, String.Empty, "GET", true, Properties.Settings.Default.RequestTimeout, expectResponse);
		}
        public string MakeHttpWebRequest(string urlAndParams)
		{
			return MakeHttpWebRequest(urlAndParams, String.Empty, "GET", true, Properties.Settings.Default.RequestTimeout, true);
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
			// Unlike the other short overloads, this one sends a POST.
			return MakeHttpWebRequest(url, parameter, "POST", true, Properties.Settings.Default.RequestTimeout, expectResponse);
		}

		/// <summary>
		/// Makes one attempt, with no pause and no credentials prompt. A missing or unreadable
		/// upload file raises IOException in the transport, so it is reported like an unreachable
		/// modem when expectResponse is true.
		/// </summary>
		public string UploadFile(string uploadfile, string url, string fileFormName, string contenttype, string referer, bool askCredentials, bool expectResponse)
        {
            if (url == null) throw new ArgumentNullException("url");
		    if (fileFormName == null) throw new ArgumentNullException("fileFormName");

            _log.InfoFormat("expectResponse - {0}", expectResponse);
            Exception exception;
			try
			{
                return _iMakeHttpRequest.UploadFile(uploadfile, url, fileFormName, contenttype, referer, expectResponse, CurrentConnectionSettings);
			}
            catch (IOException e)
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
			{
				throw new UnknownModemDetectedException(string.Format("url {0} method {1}", url, exception.Message));
			}
			if (expectResponse)
			{
				throw new ModemUnreachableException(string.Format("url {0} method {1}", url, exception.Message));
			}

		    return string.Empty;

		}

		public string UploadData(string uploadData, string url, string formName, bool askCredentials, bool expectResponse)
		{
			if (url == null) throw new ArgumentNullException("url");
			if (formName == null) throw new ArgumentNullException("formName");

            _log.InfoFormat("expectResponse - {0}", expectResponse);
		    Exception exception;
			try
			{
                return _iMakeHttpRequest.UploadData(uploadData, url, formName, expectResponse, CurrentConnectionSettings);
			}
            catch (IOException e)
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
			{
				throw new UnknownModemDetectedException(string.Format("url {0} method {1}", url, exception.Message));
			}
			if (expectResponse)
			{
				throw new ModemUnreachableException(string.Format("url {0} method {1}", url, exception.Message));
			}

		    return string.Empty;
		}

        /// <summary>
        /// The form is disposed only during managed disposal and only when it is not already
        /// disposing. The field is then cleared so a second Dispose skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _credentialsForm != null && !_credentialsForm.Disposing)
            {
                _credentialsForm.Dispose();
                _credentialsForm = null;
            }
            base.Dispose(disposing);
        }

        bool IHttpHelper.IsDisposed
        {
            get { return base.IsDisposed; }
        }

        #endregion
    }


}
