using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.UI.Controls
{
    /// <summary>
    /// The wizard's radio button; it looks and behaves as the standard one.
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
    }
}
