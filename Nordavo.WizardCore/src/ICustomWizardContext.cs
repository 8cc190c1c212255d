/*
 * Shared state that step presenters read and write across wizard steps: the configuration being
 * built, the modem catalogue, and the password-change and router-update requests and their
 * outcomes.
 */
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Settings;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore
{
  public interface ICustomWizardContext : IWizardContext
  {
    Config CurrentConfig { get; set; }
    ModemsInfo Modems { get; set; }
    string NewModemPassword { get; set; }
    bool PasswordChangingResult { get; set; }
    bool SkipEulaStep { get; set; }
    string PasswordChangingMessage { get; set; }
    string UpdateMessage { get; set; }
    bool UpdateResult { get; set; }
    bool DoUpdate { get; set; }
  }
}
