/*
 * Operations of a configurator for a router that connects over WAN, with reports for a given WAN
 * connection type, flashing from an explicit path, and saving and selecting configuration files.
 */
using System;
using System.Collections.Generic;
using Nordavo.Shared;

namespace Nordavo.Configurator
{
    public interface IRouterConfigurator : IDisposable
    {
        bool NewFirmwareAvailable { get; }
        void Reset();
        void SetDefaultConfiguration();
        void SetSelectedConfig(string fileName);
        void SetPPPoEConfiguration(string login, string password, bool reset);
        bool SetNewPassword(string password);
        void TestEthernet(bool askCredentials);
        ReportBase GetModemState(bool askCredentials);
        ReportBase GetModemWanState(WanConnectionType wanConnectionType);
        ReportBase GetPppoeState(WanConnectionType wanConnectionType);
        bool UpdateFirmware(string firmwarePath);
        /// <summary>
        /// Picks a newer firmware from the given list of versions.
        /// </summary>
        string GetNewerVersion(IList<string> versionList);
        void GetCurrentConfig(string savedConfigFilename);
    }
}
