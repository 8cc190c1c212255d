/*
 * Holds the mutable state that the step presenters share through WizardContext: the current
 * configuration, the modem list, the chosen password, and the update and password-change outcomes.
 * SkipEulaStep starts as true, so EulaStepPresenter skips its step unless something sets it to
 * false first.
 */
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Settings;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore
{
    public class CustomWizardContext : ICustomWizardContext
    {
        public CustomWizardContext()
        {
            SkipEulaStep = true;
        }

        public Config CurrentConfig { get; set; }

        public ModemsInfo Modems { get; set; }

        public WizardMode CurrentMode { get; set; }

        public int Platform { get; set; }

        public string NewModemPassword { get; set; }

        public bool PasswordChangingResult { get; set; }

        public string PasswordChangingMessage { get; set; }

        public bool SkipEulaStep { get; set; }

        public string UpdateMessage { get; set; }

        public bool UpdateResult { get; set; }

        public bool DoUpdate { get; set; }
    }
}
