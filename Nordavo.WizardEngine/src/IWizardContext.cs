/*
 * Shared wizard state: CurrentMode picks the entry of each step's per-mode next and previous id
 * arrays.
 */
namespace Nordavo.WizardEngine
{
    public interface IWizardContext
    {
        WizardMode CurrentMode { get; set; }

        int Platform { get; set; }
    }
}
