/*
 * Shows the licence text and keeps Next disabled until the user ticks the acceptance box. The text
 * is read once, in the constructor. The step is skipped when SkipEulaStep is set or no text was
 * loaded.
 */
using System.IO;
using System.Text;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;


namespace Nordavo.WizardCore.Presenters
{
    public class EulaStepPresenter : CustomStepPresenter<IEulaStepView>
    {
        public EulaStepPresenter(string id, IEulaStepView view, ICustomWizardContext wizardContext, string eulaFile)
            : base(id, view, wizardContext)
        {
            View.Checked += View_Checked;
            // A null, empty or absent path leaves _eula null, which later makes the step skip
            // itself; the text is decoded with Encoding.Default.
            if (!string.IsNullOrEmpty(eulaFile))
            {
                if (File.Exists(eulaFile))
                {
                    _eula = File.ReadAllText(eulaFile, Encoding.Default);
                }
            }
        }

        private string _eula { get; set; }

        void View_Checked(object sender, System.EventArgs e)
        {
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs
            {
                NextButtonEnabled = View.IsChecked
            });
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);

            if (WizardContext.SkipEulaStep || string.IsNullOrEmpty(_eula))
            {
                e.Skip = true;
                return;
            }

            // Next starts disabled on every display, so acceptance is required each time the step
            // is entered; View_Checked re-enables it.
            InvokeUpdateNavigateControlsState(new NavigateControlsStateEventArgs { NextButtonEnabled = false });
            View.SetEula(_eula);
            View.ClearSelection();
        }
    }
}
