/*
 * Operations of a DSL modem driven over HTTP, from reset and PPPoE setup to firmware flashing and
 * state reports.
 */
using System;
using Nordavo.Shared;

namespace Nordavo.Configurator
{
    public interface IDslConfigurator : IDisposable
    {
        bool NewFirmwareAvailable { get; }
        void Reset();
        void SetDefaultConfiguration();
        void SetPPPoEConfiguration(string login, string password, bool reset);
        bool SetNewPassword(string password);
        /// <summary>
        /// Signals failure by throwing; it returns nothing.
        /// </summary>
        void TestEthernet(bool askCredentials);
        bool UpdateFirmware();
        ReportBase GetModemState(bool askCredentials);
        ReportBase GetModemLineState();
        ReportBase GetPppoeState();
    }
}
