/*
 * Presenter for the page shown after a failed router check; it adds nothing to the shared
 * CustomStepPresenter behaviour.
 */
using Nordavo.WizardEngine;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
    internal class RouterCheckingFailedStepPresenter : CustomStepPresenter<IStepView>
    {
        public RouterCheckingFailedStepPresenter(string id, IStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
        }

    }
}
