using System;
using System.Windows.Forms;

namespace XENAX_Ethernet_Installer.GUI
{
    /// <summary>
    /// Message boxes of the installer and a helper to run an action on a control's thread.
    /// </summary>
    public static class GUIHelper
    {
        const string Caption = "XENAX® Ethernet Installer";

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Runs the action on the thread that owns the control, waiting for it when called from
        /// another thread.
        /// </summary>
        public static void InvokeIfRequired<T>(T control, Action<T> action) where T : Control
        {
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)(() => action(control)));
            }
            else
            {
                action(control);
            }
        }
    }
}
