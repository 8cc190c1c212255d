using System;
using System.Runtime.InteropServices;

namespace Nordavo.Wizard2Gui.Views
{
    /// <summary>
    /// The user32 functions the wizard window uses to grey out its close box.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        public static extern int EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);
    }
}
