/*
 * Dialog contract for asking the user for modem credentials.
 */
using System;

namespace Nordavo.Configurator
{
    public interface ICredentialsForm : IDisposable
    {
        bool Disposing { get; }
        /// <summary>
        /// The settings as edited in the dialog.
        /// </summary>
        ModemSettings ModemSettings { get; }
        void ShowDialog(ModemSettings modemSettings);
        bool ShowDialogResult { get; }
    }
}
