/*
 * Modem operations used by Configurator: choosing a newer firmware from a list, testing the link,
 * configuring, diagnosing, changing the password and flashing.
 */
using System;
using System.Collections.Generic;
using Nordavo.Shared;

namespace Nordavo.Configurator
{
    public interface IModemConfigurator
    {
        ConnectionSettings ConnectionSettings { get; }

        /// <summary>
        /// Configurator treats an empty string returned here as "no newer version".
        /// </summary>
        string GetNewerVersion(IList<string> versionList);

        void TestEthernet(bool askCredentials);

        void Configurate(Action<string> newStateMessage);

        ReportBase Diagnostic(Action<ReportBase> newStateMessage, bool askCredentials);

        bool SetNewPassword(string password);

        /// <summary>
        /// The restoreConfig flag selects whether settings are restored after the flash.
        /// </summary>
        bool UpdateFirmware(string filename, bool restoreConfig, Action<string> newStateMessage);
    }
}
