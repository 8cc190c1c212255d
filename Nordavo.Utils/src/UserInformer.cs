/*
 * Shows the user an error or a warning box under one fixed caption. The shorter overloads pass
 * null for the exception and the code they lack, so each call ends in a three-argument form that
 * builds its text with Compose.
 */
using System;
using System.Windows.Forms;

namespace Nordavo.Utils
{
    /// <summary>
    /// Tells the user of an error or a warning in a message box, with the exception's message and
    /// the error code when they are given.
    /// </summary>
    public static class UserInformer
    {
        private const string Caption = "Мастер настройки";

        public static void ShowError(string message)
        {
            ShowError(message, null);
        }

        public static void ShowError(string message, Exception ex)
        {
            ShowError(message, ex, null);
        }

        public static void ShowError(string message, Exception ex, string code)
        {
            MessageBox.Show(Compose(message, ex, code), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string message)
        {
            ShowWarning(message, null);
        }

        public static void ShowWarning(string message, Exception ex)
        {
            ShowWarning(message, ex, null);
        }

        public static void ShowWarning(string message, Exception ex, string code)
        {
            MessageBox.Show(Compose(message, ex, code), Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Puts each part on its own line. For example, message "A", an exception whose message is
        /// "B" and code "7" give three lines, the last being "Код ошибки: 7". A null exception or
        /// an empty code leaves its line out.
        /// </summary>
        private static string Compose(string message, Exception ex, string code)
        {
            string text = message;
            if (ex != null)
            {
                text += Environment.NewLine + ex.Message;
            }

            if (!string.IsNullOrEmpty(code))
            {
                text += Environment.NewLine + "Код ошибки: " + code;
            }

            return text;
        }
    }
}
