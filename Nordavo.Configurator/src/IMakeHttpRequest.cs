using System.Net;

namespace Nordavo.Configurator
{
    public interface IMakeHttpRequest
    {
        // Выполняем запрос с заданными параметрами.
        string MakeHttpRequest(string url, string parameters, string method, int timeout, bool expectResponse, ConnectionSettings connectionSettings);

        /// <summary>
        /// Overload for a prebuilt request: URL, method and timeout come from the request itself,
        /// and no ConnectionSettings are passed.
        /// </summary>
        string MakeHttpRequest(HttpWebRequest request, bool expectResponse);

        // Выполняем запрос с заданными параметрами.
        string UploadFile(string uploadfile, string url, string fileFormName, string contenttype, string referer, bool expectResponse, ConnectionSettings connectionSettings);
        // Выполняем запрос с заданными параметрами.
        string UploadData(string uploadData, string url, string formName, bool expectResponse, ConnectionSettings connectionSettings);
    }
}
