/*
 * A step's UI surface: StepPresenter forwards validation, showing, reset, and name or description
 * changes to it.
 */
namespace Nordavo.WizardEngine.Views
{
    public interface IStepView
    {
        void OnValidateStep(OnValidateStepEventArgs e);

        void OnShowStep(NavigateDirection direction);

        void OnResetStep();

        void UpdateName(string name);
        
        void UpdateDescription (string description);
    }
}
