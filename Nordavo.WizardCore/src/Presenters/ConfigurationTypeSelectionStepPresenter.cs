/*
 * Wizard step that records whether the modem is to be set up as a router or a bridge. Nothing is
 * written while the step is shown; the choice reaches the shared configuration only when the user
 * moves forward. PppoeCredentialsStepPresenter and ServicesSelectionStepPresenter later read it
 * from there.
 */
using Nordavo.Configurator;
using Nordavo.Configurator.Settings;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    /// <summary>
    /// Maps the radio choice to a configuration type: checked means Router, unchecked means
    /// Bridge.
    /// </summary>
    internal class ConfigurationTypeSelectionStepPresenter : CustomStepPresenter<IConfigurationTypeSelectionStepView>
    {
        public ConfigurationTypeSelectionStepPresenter(string id, IConfigurationTypeSelectionStepView view,
            ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        { }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);

            // Back navigation leaves the stored type as it was.
            if (e.Direction != NavigateDirection.Forward) return;

                WizardContext.CurrentConfig.ModemInfo.SelectedConfigurationType = View.RouterConfigurationTypeChecked
                    ? ConfigurationType.Router
                    : ConfigurationType.Bridge;
        }
    }
}
