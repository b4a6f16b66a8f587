/*
 * Lets the user pick update files for one XENAX device and returns the chosen update kinds as
 * flags in Updates. Each update kind has a row made of a checkbox, a read-only path textbox and a
 * Browse button. The constructor fills the path textboxes from InstallerPersistentSettings and
 * disables rows by device type. A Browse click goes through initFilter to set up the file dialog,
 * then through getPath, which writes the chosen path to the textbox and to
 * InstallerPersistentSettings and ticks the row. The Update click checks each ticked row in a
 * fixed order and sets DialogResult to OK only if every ticked row passes; closing the form copies
 * the persistent paths into the application settings and saves them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Window for selecting the updates shown at update mode
    /// </summary>
    public partial class XENAX_Update : Form, IXENAX_Update
    {
        /// <summary>
        /// Device data used throughout the form. Type selects which settings slots are read and
        /// saved and which rows are disabled; IsXPort selects the file filters and, in getPath, the
        /// 75 settings slots.
        /// </summary>
        private XenaxData xenax;

        /// <summary>
        /// Represents the update types selected
        /// </summary>
        public UpdateTypes Updates { get; private set; }

        /// <summary>
        /// Constructor of update window that initializes update types and data of textboxes
        /// </summary>
        /// <param name="xenax"></param>
        public XENAX_Update(XenaxData xenax)
        {
            // Has to run first, because every control assigned below is created inside it.
            InitializeComponent();
            this.xenax = xenax;
            // Appends the device type to the title, for example "XENAX® Update Xvi75V8".
            this.Text += " " + xenax.Type;
            Updates = UpdateTypes.None;

            // Bus module and SMU paths use one shared slot for every device type. They are loaded
            // before the switch so the Xvi48V8 case can replace the SMU path with "n/a".
            textBoxBusModule.Text = InstallerPersistentSettings.Busmodule;
            textBoxSMUFW.Text = InstallerPersistentSettings.FirmwareSMU;

            // Loaded for every type; the Xvi75V8 and Xvi48V8 cases overwrite it with "n/a". A type
            // that matches no case keeps the designer default "C:\\" in the firmware, WebMotion,
            // GUI and application boxes.
            textBoxSIGFW.Text = InstallerPersistentSettings.FirmwareSignateq;

            // Hide unavailable types and get update files
            switch (xenax.Type)
            {
                // Xvi75V8 has no GUI updater or Signateq rows. Their checkboxes are disabled, so
                // the user cannot tick them and their "n/a" paths are never validated.
                case "Xvi75V8":
                    buttonUpdateGUI.Enabled = false;
                    checkBoxUpdateGUI.Enabled = false;
                    textBoxUpdateGUI.Text = "n/a";

                    buttonSIGFW.Enabled = false;
                    checkBoxSIGFW.Enabled = false;

                    textBoxSIGFW.Text = "n/a";

                    textBoxFirmware.Text = InstallerPersistentSettings.FirmwareXvi75;
                    textBoxWebMotion.Text = InstallerPersistentSettings.WebMotion75;
                    textBoxApplication.Text = InstallerPersistentSettings.Applikation75;

                    break;
                case "Xvi75V8S":
                    textBoxFirmware.Text = InstallerPersistentSettings.FirmwareXvi75S;
                    textBoxWebMotion.Text = InstallerPersistentSettings.WebMotion75S;
                    textBoxUpdateGUI.Text = InstallerPersistentSettings.WebMotionBoot75S;
                    textBoxApplication.Text = InstallerPersistentSettings.Applikation75S;
                    break;
                case "Xvi48V8":
                    buttonSMUFW.Enabled = false;
                    // Here the SMU checkbox stays enabled, but AutoCheck false stops clicks from
                    // toggling it. Its Browse button is disabled, so getPath can never tick it
                    // either.
                    checkBoxSMUFW.AutoCheck = false;
                    textBoxSMUFW.Text = "n/a";

                    buttonSIGFW.Enabled = false;
                    checkBoxSIGFW.Enabled = false;

                    textBoxSIGFW.Text = "n/a";

                    textBoxFirmware.Text = InstallerPersistentSettings.FirmwareXvi48;
                    textBoxWebMotion.Text = InstallerPersistentSettings.WebMotion48;
                    textBoxUpdateGUI.Text = InstallerPersistentSettings.WebMotionBoot48;
                    textBoxApplication.Text = InstallerPersistentSettings.Applikation48;
                    break;
            }
            this.Refresh();
        }

        /// <summary>
        /// Opens file dialog and sets path in textboxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Browse_Click(object sender, EventArgs e)
        {
            // Every handler wired to this method is a Browse button, and the button's Name decides
            // the row in both helpers.
            var button = sender as Button;

            // A new dialog is created on each click, so Multiselect set for the application row
            // does not carry over to other rows.
            var openFileDialog = new OpenFileDialog();
            initFilter(button, openFileDialog);
            // Paths and settings change only when the dialog returns OK; Cancel leaves everything
            // as it was.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                getPath(button, openFileDialog);
        }

        /// <summary>
        /// Write settings to file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XENAX_Update_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The bus module and SMU paths are assigned for every type, but Save is called only
            // inside a matching case. For any other type these assignments are not saved by this
            // handler.
            XENAX_Ethernet_Installer.Properties.Settings.Default.FirmwareBusmodulePath = InstallerPersistentSettings.Busmodule;
            XENAX_Ethernet_Installer.Properties.Settings.Default.FirmwareSMUPath = InstallerPersistentSettings.FirmwareSMU;

            // Only the Xvi75V8S case copies the Signateq path, which matches the constructor
            // leaving that row enabled for this type.
            switch (xenax.Type)
            {
                case "Xvi75V8":
                    XENAX_Ethernet_Installer.Properties.Settings.Default.Firmware75Path = InstallerPersistentSettings.FirmwareXvi75;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.WebMotion75Path = InstallerPersistentSettings.WebMotion75;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.Applikation75Path = InstallerPersistentSettings.Applikation75;

                    XENAX_Ethernet_Installer.Properties.Settings.Default.Save();
                    break;
                case "Xvi75V8S":
                    XENAX_Ethernet_Installer.Properties.Settings.Default.Firmware75SPath = InstallerPersistentSettings.FirmwareXvi75S;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.WebMotion75SPath = InstallerPersistentSettings.WebMotion75S;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.WebMotionBoot75SPath = InstallerPersistentSettings.WebMotionBoot75S;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.Applikation75SPath = InstallerPersistentSettings.Applikation75S;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.FirmwareSignateqPath = InstallerPersistentSettings.FirmwareSignateq;

                    XENAX_Ethernet_Installer.Properties.Settings.Default.Save();
                    break;
                case "Xvi48V8":
                    XENAX_Ethernet_Installer.Properties.Settings.Default.Firmware48Path = InstallerPersistentSettings.FirmwareXvi48;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.WebMotion48Path = InstallerPersistentSettings.WebMotion48;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.WebMotionBoot48Path = InstallerPersistentSettings.WebMotionBoot48;
                    XENAX_Ethernet_Installer.Properties.Settings.Default.Applikation48Path = InstallerPersistentSettings.Applikation48;

                    XENAX_Ethernet_Installer.Properties.Settings.Default.Save();
                    break;
            }
        }

        /// <summary>
        /// Validates the current update selection and sets the final update type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Resets the flags on each click, so a retry after a failed check does not keep flags
            // from the earlier attempt.
            Updates = UpdateTypes.None;

            // Firmware validation
            if (checkBoxFirmware.Checked)
                if (File.Exists(textBoxFirmware.Text))
                    Updates |= UpdateTypes.Firmware;
                else
                {
                    messageInvalidPath("Firmware");
                    return;
                }
            // WebMotion validation
            if (checkBoxWebMotion.Checked)
                if (File.Exists(textBoxWebMotion.Text))
                    Updates |= UpdateTypes.WebMotion;
                else
                {
                    messageInvalidPath("WebMotion");
                    return;
                }
            // GUI Updater Validation
            if (checkBoxUpdateGUI.Checked)
                if (File.Exists(textBoxUpdateGUI.Text))
                    Updates |= UpdateTypes.UpdateGUI;
                else
                {
                    messageInvalidPath("Update GUI");
                    return;
                }
            // Application validation
            if (checkBoxApplication.Checked)
            {
                // A single existing file replaces UpdateApplications with a one-item list,
                // dropping any earlier multi-selection.
                if (File.Exists(textBoxApplication.Text))
                {
                    InstallerPersistentSettings.UpdateApplications = new List<string>();
                    InstallerPersistentSettings.UpdateApplications.Add(textBoxApplication.Text);
                }
                else
                {
                    // The text ends with the " - Multiple" marker that getPath writes for a
                    // multi-selection. That text is not a file, so it arrives here. With no stored
                    // list there is nothing to install, so the user is asked to browse again.
                    if (textBoxApplication.Text.EndsWith("\\ - Multiple") && InstallerPersistentSettings.UpdateApplications == null)
                    {
                        messageReselectFiles("Application");
                        return;
                    }
                    else if (!textBoxApplication.Text.EndsWith("\\ - Multiple"))
                    {
                        // Any other path that is not an existing file is rejected. The marker with
                        // a non-null list falls through and keeps the stored list.
                        messageInvalidPath("Application");
                        return;
                    }
                }

                // Reached for an existing single file, or for the marker text when a list is held.
                Updates |= UpdateTypes.Applications;
            }
            // BusModule FW validation
            if (checkBoxBusModule.Checked)
                if (File.Exists(textBoxBusModule.Text))
                    Updates |= UpdateTypes.BusModule;
                else
                {
                    messageInvalidPath("Bus Module Firwmare");
                    return;
                }
            // Firmware SMU validation
            if (checkBoxSMUFW.Checked)
                if (File.Exists(textBoxSMUFW.Text))
                    Updates |= UpdateTypes.FirmwareSMU;
                else
                {
                    messageInvalidPath("SMU Firmware");
                    return;
                }
            // Firmware Signateq validation
            if (checkBoxSIGFW.Checked)
                if (File.Exists(textBoxSIGFW.Text))
                    Updates |= UpdateTypes.FirmwareSIG;
                else
                {
                    messageInvalidPath("SIGNATEQ® Firmware");
                    return;
                }

            // Close raises FormClosing, which saves the paths, after DialogResult is already OK
            // for the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Displays a message window about an invalid path of the given type
        /// </summary>
        /// <param name="type"></param>
        private void messageInvalidPath(string type)
        {
            // For example, "Firmware path is invalid or file does not exist." The method returns
            // once the user confirms.
            MessageBox.Show(type + " path is invalid or file does not exist.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Displays a message window about selecting multiple Application files again
        /// </summary>
        /// <param name="type"></param>
        private void messageReselectFiles(string type)
        {
            // For example, "Please browse for Application files again.", shown under the caption
            // "Info" but with the exclamation icon.
            MessageBox.Show("Please browse for " + type + " files again.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Refreshes the warning that previous Application data will be lost
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxApplication_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when getPath ticks the checkbox, so choosing application files shows the
            // data-loss warning at once.
            labelAppWarning.Visible = checkBoxApplication.Checked;
        }

        /// <summary>
        /// Sets the proper file filter for the browse button functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="fileDialog"></param>
        private void initFilter(Button sender, OpenFileDialog fileDialog)
        {
            // The cases must match the Name strings set in the designer. A button that matches no
            // case opens the dialog with default settings.
            switch (sender.Name)
            {
                case "buttonFirmware":
                    // Starts the dialog in the folder of the current path, or in C:\ if that
                    // folder cannot be used (see checkForDirectory).
                    fileDialog.InitialDirectory = checkForDirectory(textBoxFirmware.Text);
                    fileDialog.Filter = $"Firmware {xenax.Type} (*.mot)|*.mot";
                    break;
                case "buttonWebMotion":
                    fileDialog.InitialDirectory = checkForDirectory(textBoxWebMotion.Text);
                    // XPort devices browse for .lxi files; all others browse for .mot files.
                    if (xenax.IsXPort) fileDialog.Filter = $"WebMotion file (*.lxi)|*.lxi";
                    else fileDialog.Filter = $"WebMotion file (*.mot)|*.mot";
                    break;
                case "buttonUpdateGUI":
                    fileDialog.InitialDirectory = checkForDirectory(textBoxUpdateGUI.Text);
                    if (xenax.IsXPort) fileDialog.Filter = $"WebMotion file (*.lxi)|*.lxi";
                    else fileDialog.Filter = $"WebMotion file (*.mot)|*.mot";
                    break;
                case "buttonApplication":
                    fileDialog.InitialDirectory = checkForDirectory(textBoxApplication.Text);
                    // Multiselect is turned on only for this row. The filter is set only for
                    // non-XPort devices, so an XPort device gets a dialog with no filter.
                    fileDialog.Multiselect = true;
                    if (!xenax.IsXPort) fileDialog.Filter = $"Applikation file (*.txt;*.json)|*.txt;*.json";
                    break;
                case "buttonBusModule":
                    fileDialog.InitialDirectory = checkForDirectory(textBoxBusModule.Text);
                    fileDialog.Filter = $"Firmware Busmodule (*.flash)|*.flash";
                    break;
                case "buttonSMUFW":
                    fileDialog.InitialDirectory = checkForDirectory(textBoxSMUFW.Text);
                    fileDialog.Filter = $"Firmware SMU (*.smu)|*.smu";
                    break;
                case "buttonSIGFW":
                    fileDialog.InitialDirectory = checkForDirectory(textBoxSIGFW.Text);
                    fileDialog.Filter = $"Firmware SIGNATEQ (*.stq)|*.stq";
                    break;
            }
        }

        /// <summary>
        /// Get and check the path in the selected dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="fileDialog"></param>
        private void getPath(Button sender, OpenFileDialog fileDialog)
        {
            // Each case writes the chosen path to the textbox, stores it in the settings slot for
            // the device, and ticks the row so Update will validate it.
            switch (sender.Name)
            {
                case "buttonFirmware":
                    textBoxFirmware.Text = fileDialog.FileName;
                    // IsXPort is tested before Type, so an XPort device always uses the 75 slot. A
                    // non-XPort device that is neither Xvi48V8 nor Xvi75V8S only gets its textbox
                    // updated.
                    if (xenax.IsXPort)
                        InstallerPersistentSettings.FirmwareXvi75 = fileDialog.FileName;
                    else if(xenax.Type == "Xvi48V8")
                        InstallerPersistentSettings.FirmwareXvi48 = fileDialog.FileName;
                    else if(xenax.Type == "Xvi75V8S")
                        InstallerPersistentSettings.FirmwareXvi75S = fileDialog.FileName;
                    checkBoxFirmware.Checked = true;
                    break;
                case "buttonWebMotion":
                    textBoxWebMotion.Text = fileDialog.FileName;
                    if (xenax.IsXPort)
                        InstallerPersistentSettings.WebMotion75 = fileDialog.FileName;
                    else if (xenax.Type == "Xvi48V8")
                        InstallerPersistentSettings.WebMotion48 = fileDialog.FileName;
                    else if (xenax.Type == "Xvi75V8S")
                        InstallerPersistentSettings.WebMotion75S = fileDialog.FileName;
                    checkBoxWebMotion.Checked = true;
                    break;
                case "buttonUpdateGUI":
                    textBoxUpdateGUI.Text = fileDialog.FileName;
                    // This row has no IsXPort branch, so only Xvi48V8 and Xvi75V8S store a GUI
                    // updater path.
                    if (xenax.Type == "Xvi48V8")
                        InstallerPersistentSettings.WebMotionBoot48 = fileDialog.FileName;
                    else if (xenax.Type == "Xvi75V8S")
                        InstallerPersistentSettings.WebMotionBoot75S = fileDialog.FileName;
                    checkBoxUpdateGUI.Checked = true;
                    break;
                case "buttonApplication":
                    // Zero or one name counts as a single file, and the plain path is shown and
                    // stored.
                    if (fileDialog.FileNames.Count() <= 1)
                    {
                        textBoxApplication.Text = fileDialog.FileName;
                        if (xenax.IsXPort)
                            InstallerPersistentSettings.Applikation75 = fileDialog.FileName;
                        else if (xenax.Type == "Xvi48V8")
                            InstallerPersistentSettings.Applikation48 = fileDialog.FileName;
                        else if (xenax.Type == "Xvi75V8S")
                            InstallerPersistentSettings.Applikation75S = fileDialog.FileName;
                    }
                    else
                    {
                        // For example, choosing C:\fw\a.txt and C:\fw\b.json gives "C:\fw\ -
                        // Multiple". This marker text, not a file path, goes into the settings
                        // slot, and buttonUpdate_Click looks for it.
                        textBoxApplication.Text = Path.GetDirectoryName(fileDialog.FileName) + "\\ - Multiple";
                        InstallerPersistentSettings.UpdateApplications = new List<string>(fileDialog.FileNames);
                        if (xenax.IsXPort)
                            InstallerPersistentSettings.Applikation75 = textBoxApplication.Text;
                        else if (xenax.Type == "Xvi48V8")
                            InstallerPersistentSettings.Applikation48 = textBoxApplication.Text;
                        else if (xenax.Type == "Xvi75V8S")
                            InstallerPersistentSettings.Applikation75S = textBoxApplication.Text;
                    }

                    // Runs after both branches, so even a single selection leaves
                    // UpdateApplications as a list of every chosen name.
                    InstallerPersistentSettings.UpdateApplications = new List<string>(fileDialog.FileNames);
                    checkBoxApplication.Checked = true;
                    break;
                case "buttonBusModule":
                    textBoxBusModule.Text = fileDialog.FileName;
                    // Stored in the shared slot whatever the device type, matching the constructor
                    // and FormClosing.
                    InstallerPersistentSettings.Busmodule = fileDialog.FileName;
                    checkBoxBusModule.Checked = true;
                    break;
                case "buttonSMUFW":
                    textBoxSMUFW.Text = fileDialog.FileName;
                    InstallerPersistentSettings.FirmwareSMU = fileDialog.FileName;
                    checkBoxSMUFW.Checked = true;
                    break;
                case "buttonSIGFW":
                    textBoxSIGFW.Text = fileDialog.FileName;
                    InstallerPersistentSettings.FirmwareSignateq = fileDialog.FileName;
                    checkBoxSIGFW.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Parses a valid directory from the full path given
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string checkForDirectory(string fileName)
        {
            // Turns a stored path into a folder the dialog can open, falling back to C:\ whenever
            // no usable folder results.
            string dir;
            try
            {
                // Can throw for a path with invalid characters; the catch turns that into C:\.
                dir = Path.GetDirectoryName(fileName);
            }
            catch
            {
                dir = "C:\\";
            }
            // Null, empty or missing folders fall back as well. For example, the default text
            // "C:\\" has no parent, so GetDirectoryName returns null and the result is "C:\\". An
            // existing "C:\fw\a.mot" gives "C:\fw", and the marker "C:\fw\ - Multiple" also gives
            // "C:\fw".
            if (String.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                dir = "C:\\";

            return dir;
        }
    }
}
