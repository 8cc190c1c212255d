namespace Nordavo.Wizard2Gui.Views.Steps
{
    /// <summary>
    /// For steps whose presenter takes a bare IStepView: only the name and description that
    /// StepViewBase shows.
    /// </summary>
    public class PlainStepView : StepViewBase
    {
    }
}
