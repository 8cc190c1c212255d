/*
 * Lets the user pick a manufacturer and model from WizardContext.Modems, shows a thumbnail for the
 * current choice, and on forward navigation rejects unknown names or copies the matching catalogue
 * Router into CurrentConfig.ModemInfo. Lookups use a DictionaryEntry of manufacturer and model as
 * the key into ModemsDictionary.
 */
using System.Collections;
using Nordavo.Configurator;
using Nordavo.WizardCore.Views;
using Nordavo.WizardEngine;

namespace Nordavo.WizardCore.Presenters
{
    internal class ManualSelectionStepPresenter : CustomStepPresenter<IManualSelectionStepView>
    {
        public ManualSelectionStepPresenter(string id, IManualSelectionStepView view, ICustomWizardContext wizardContext)
            : base(id, view, wizardContext)
        {
            // Subscribed once in the constructor, so the thumbnail updates for the whole life of
            // the presenter.
            View.ModemSelected += View_ModemSelected;
        }

        private void View_ModemSelected(object sender, System.EventArgs e)
        {
            DictionaryEntry de = new DictionaryEntry(View.SelectedManufacturer, View.SelectedModel);
            System.Drawing.Image image = null;
            if (WizardContext.Modems.ModemsDictionary.ContainsKey(de))
            {
                image = WizardContext.Modems.ModemsDictionary[de].ThumbnailImage;
            }
            // Null is passed for any pair not in the catalogue, which clears the picture.
            View.SetSelectedModemImage(image);
        }

        public override void OnBeforeShowStep(OnBeforeShowStepEventArgs e)
        {
            base.OnBeforeShowStep(e);
            // The list is filled only when arriving forward, so coming back from a later step
            // keeps the user's current selection.
            if (e.Direction == NavigateDirection.Forward)
            {
                View.SetAvailableModems(WizardContext.Modems.Manufacturers);
            }
        }

        public override void OnValidateStep(OnValidateStepEventArgs e)
        {
            base.OnValidateStep(e);
            if (e.Direction != NavigateDirection.Forward)
            {
                return;
            }

            // Manufacturer is checked first; an unknown name flags only that field and blocks
            // navigation.
            if (!WizardContext.Modems.Manufacturers.ContainsKey(View.SelectedManufacturer))
            {
                View.SetManufacturerError(true);
                e.Cancel = true;
                return;
            }

            // The model must belong to the chosen manufacturer's list, not just exist somewhere in
            // the catalogue.
            if (!WizardContext.Modems.Manufacturers[View.SelectedManufacturer].Contains(View.SelectedModel))
            {
                View.SetModelError(true);
                e.Cancel = true;
                return;
            }
            DictionaryEntry de = new DictionaryEntry(View.SelectedManufacturer, View.SelectedModel);
            // Both checks passed, so this key is assumed to exist in ModemsDictionary.
            WizardContext.CurrentConfig.ModemInfo = WizardContext.Modems.ModemsDictionary[de];
        }
    }
}
