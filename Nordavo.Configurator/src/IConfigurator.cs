/*
 * Asynchronous contract for modem jobs: each Begin method starts a job and returns an
 * IAsyncResult, and the matching End method, called with that result, waits for the job and
 * returns its outcome. The two events carry progress text and intermediate reports while a job
 * runs.
 */
using System;
using Nordavo.EthernetHelper.Ethernet;
using Nordavo.Shared;

namespace Nordavo.Configurator
{
    public interface IConfigurator
    {
        IAsyncResult BeginChecking(IModemConfigurator modemConfigurator, string adapterDescription, AsyncCallback callback);
        /// <summary>
        /// True when the modem answered the final Ethernet test.
        /// </summary>
        bool EndChecking(IAsyncResult result);
        IAsyncResult BeginConfigurate(IModemConfigurator modemConfigurator, string adapterDescription, AsyncCallback callback);
        void EndConfigurate(IAsyncResult result);

        IAsyncResult BeginDiagnostic(IModemConfigurator modemConfigurator, bool askCredentials, AsyncCallback callback);
        ReportBase EndDiagnostic(IAsyncResult result);

        IAsyncResult BeginUpdate(IModemConfigurator modemConfigurator, bool askCredentials, AsyncCallback callback);
        ReportBase EndUpdate(IAsyncResult result);

        IAsyncResult BeginSetDynamicConfiguration(string adapterDescription, AsyncCallback callback);
        void EndSetDynamicConfiguration(IAsyncResult result);

        event Action<string> NewStateMessage;
        event Action<ReportBase> NewReport;
    }
}
