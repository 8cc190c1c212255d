/*
 * Adds a View typed as TView that hides the base IStepView property. The constructor sets both to
 * the same object, so subclasses get typed access without casts while the base class and
 * WizardPresenter keep using the base View.
 */
using Nordavo.WizardEngine.Views;

namespace Nordavo.WizardEngine.Presenters
{
    public abstract class StepPresenter<TView>:StepPresenter where TView : IStepView
    {
        #region Properties

        public TView View { get; protected set; }

        #endregion

        #region Constructor

        protected StepPresenter(string id, TView view, IWizardContext wizardContext) : base(id, view, wizardContext)
        {
            View = view;
        }

        #endregion
    }
}
