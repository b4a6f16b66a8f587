using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Update window for controllers of different types: only applications can be loaded, one
    /// file for all or several files matched to the controllers by IP.
    /// </summary>
    public partial class XENAX_Update_Applications : Form, IXENAX_Update
    {
        /// <summary>
        /// Represents the update types selected
        /// </summary>
        public UpdateTypes Updates { get; private set; }

        public XENAX_Update_Applications()
        {
            InitializeComponent();
            Updates = UpdateTypes.None;
            textBoxApplication.Text = InstallerPersistentSettings.Applications;
        }

        /// <summary>
        /// Opens the file dialog for one or several application files
        /// </summary>
        private void btn_Browse_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = $"Applikation file (*.txt;*.json)|*.txt;*.json";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Several files are shown as their folder with the " - Multiple" marker, as in
                // XENAX_Update.
                if (openFileDialog.FileNames.Count() <= 1)
                    textBoxApplication.Text = openFileDialog.FileName;
                else
                    textBoxApplication.Text = Path.GetDirectoryName(openFileDialog.FileName) + "\\ - Multiple";
                InstallerPersistentSettings.Applications = textBoxApplication.Text;
                InstallerPersistentSettings.UpdateApplications = new List<string>(openFileDialog.FileNames);
            }
        }

        /// <summary>
        /// Validates the application path as XENAX_Update does
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            Updates = UpdateTypes.None;

            if (File.Exists(textBoxApplication.Text))
            {
                InstallerPersistentSettings.UpdateApplications = new List<string>();
                InstallerPersistentSettings.UpdateApplications.Add(textBoxApplication.Text);
            }
            else if (textBoxApplication.Text.EndsWith("\\ - Multiple") && InstallerPersistentSettings.UpdateApplications == null)
            {
                MessageBox.Show("Please browse for Application files again.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else if (!textBoxApplication.Text.EndsWith("\\ - Multiple"))
            {
                MessageBox.Show("Application path is invalid or file does not exist.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Updates = UpdateTypes.Applications;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Write the application path to the settings
        /// </summary>
        private void XENAX_Update_Applications_FormClosing(object sender, FormClosingEventArgs e)
        {
            XENAX_Ethernet_Installer.Properties.Settings.Default.ApplicationDir = InstallerPersistentSettings.Applications;
            XENAX_Ethernet_Installer.Properties.Settings.Default.Save();
        }
    }
}
