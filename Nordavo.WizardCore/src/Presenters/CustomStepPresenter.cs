/*
 * Generic base for this wizard's step presenters. It keeps the typed view and the
 * application-specific ICustomWizardContext in properties, so derived presenters reach
 * CurrentConfig, Modems and CurrentMode without casts.
 */
using Nordavo.WizardEngine.Presenters;
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardCore.Presenters
{
    public class CustomStepPresenter<TView> : StepPresenter<TView> where TView : IStepView
    {
        protected CustomStepPresenter(string id, TView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
            // Both values are stored again here as their exact generic and custom types.
            View = view;
            WizardContext = wizardContext;
        }

        public TView View { get; protected set; }

        public ICustomWizardContext WizardContext { get; protected set; }
    }
}
