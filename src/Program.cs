/*
 * Starts the installer by configuring Windows Forms rendering, then runs the main installer form's
 * message loop until that form closes.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using XENAX_Ethernet_Installer.Properties;
using TransferXENAXData;

namespace XENAX_Ethernet_Installer
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new XENAX_Ethernet_Installer_App());
        }
    }
}
