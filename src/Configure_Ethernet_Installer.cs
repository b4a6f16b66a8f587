using System;
using System.Windows.Forms;
using XENAX_Ethernet_Installer.Properties;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Network speed (the search timeouts) and the IP range that a search keeps. OK saves the
    /// settings, Cancel leaves them as they are.
    /// </summary>
    public partial class Configure_Ethernet_Installer : Form
    {
        public Configure_Ethernet_Installer()
        {
            InitializeComponent();
            radioButtonSlow.Checked = Settings.Default.netSpeed == "slow";
            radioButtonFast.Checked = Settings.Default.netSpeed == "fast";
            radioButtonDefault.Checked = !radioButtonSlow.Checked && !radioButtonFast.Checked;
            checkBoxUseIPRange.Checked = Settings.Default.useIPRange;
            textBoxLowerBoundary.Text = Settings.Default.lowerBoundary;
            textBoxUpperBoundary.Text = Settings.Default.upperBoundary;
        }

        /// <summary>
        /// The search parses both boundaries, so a range is only taken with two valid addresses.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (checkBoxUseIPRange.Checked &&
                (!XENAX_Ethernet_Installer_App.isIP(textBoxLowerBoundary.Text) ||
                 !XENAX_Ethernet_Installer_App.isIP(textBoxUpperBoundary.Text)))
            {
                MessageBox.Show("The lower and upper boundary must be valid IP addresses.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Settings.Default.netSpeed = radioButtonSlow.Checked ? "slow" : radioButtonFast.Checked ? "fast" : "default";
            Settings.Default.useIPRange = checkBoxUseIPRange.Checked;
            Settings.Default.lowerBoundary = textBoxLowerBoundary.Text;
            Settings.Default.upperBoundary = textBoxUpperBoundary.Text;
            Settings.Default.Save();

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
