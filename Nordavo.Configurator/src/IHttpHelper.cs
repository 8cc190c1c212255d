/*
 * HTTP transport to the modem shared by configurators. It holds the current connection settings
 * and offers request overloads that differ by method, parameters, timeout, credential prompting
 * and whether a response body is expected. UploadFile and UploadData send a file or form data.
 */
using System;

namespace Nordavo.Configurator
{
    public interface IHttpHelper : IDisposable
    {
        ConnectionSettings CurrentConnectionSettings { get; set; }
        string MakeHttpWebRequest(string url, string parameters, string method, bool askCredentials, int timeout, bool expectResponse);
        void MakeHttpWebRequest(string urlAndParams, bool expectResponse);
        string MakeHttpWebRequest(string urlAndParams);
        string MakeHttpWebRequest(string url, string parameter);
        string MakeHttpWebRequest(string url, string parameter, string method);
        string MakeHttpWebRequest(string url, string parameter, string method, bool askCredentials);
        string MakeHttpWebRequest(string url, string parameter, bool expectResponse);
        string UploadFile(string uploadfile, string url, string fileFormName, string contenttype, string referer, bool askCredentials, bool expectResponse);
        string UploadData(string uploadData, string url, string formName, bool askCredentials, bool expectResponse);
        bool IsDisposed { get; }
    }
}
