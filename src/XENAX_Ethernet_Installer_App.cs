/*
 * Finds controllers on one chosen local IPv4 interface by UDP broadcast to port 30718, reads their
 * settings with further UDP commands and their live state with text commands on TCP port 10001,
 * and lists them in a grid bound to listXenax. Edited addresses, masks, names and tree values are
 * written back per selected row on tasks, and updates and backups run as transfers whose callbacks
 * release the waiting task through a per-row AutoResetEvent. Most network work runs off the UI
 * thread and reaches the grid through Invoke, while searchFinish, setIPFinish and startUpdate
 * decide which buttons may act.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using XENAX_Ethernet_Installer.GUI;
using Tftp.Net;
using System.IO;
using System.Threading.Tasks;
using System.Diagnostics;

using TransferXENAXData;
using TransferXENAXData.Data;
using System.Runtime.InteropServices;

namespace XENAX_Ethernet_Installer {
    /// <summary>
    /// The grid, the tree view and the worker tasks all read and write the same XenaxData objects
    /// held in listXenax, so a state set by a task is the state the grid colours when
    /// updateTableStatus next runs for that row.
    /// </summary>
    public class XENAX_Ethernet_Installer_App : Form {
        /// <summary>
        /// Four-byte UDP command headers. The last byte picks the command, and replies are
        /// recognised by their fourth byte: F6 and F2 are answered with F7, F8 with F9, E2 with D2,
        /// 80 with 81, FD and FA with FB, and C2 with B2. The variants named noReboot differ from
        /// the others only in their second byte, 0x01 instead of 0x00.
        /// </summary>
        static readonly byte[] sendCommand03 = { 0x00, 0x00, 0x00, 0x03 };
        static readonly byte[] sendCommandF2noReboot = { 0x00, 0x01, 0x00, 0xf2 };
        static readonly byte[] sendCommandF6noReboot = { 0x00, 0x01, 0x00, 0xf6 };
        static readonly byte[] sendCommandF8noReboot = { 0x00, 0x01, 0x00, 0xf8 };
        static readonly byte[] sendCommandFC = { 0x00, 0x00, 0x00, 0xfc };
        static readonly byte[] sendCommandFCnoReboot = { 0x00, 0x01, 0x00, 0xfc };
        static readonly byte[] sendCommandFD = { 0x00, 0x00, 0x00, 0xfd };
        static readonly byte[] sendCommandFDnoReboot = { 0x00, 0x01, 0x00, 0xfd };
        static readonly byte[] sendCommandFA = { 0x00, 0x00, 0x00, 0xfa };
        static readonly byte[] sendCommandE2 = { 0x00, 0x00, 0x00, 0xe2 };
        static readonly byte[] sendCommandC2noReboot = { 0x00, 0x01, 0x00, 0xc2 };
        static readonly byte[] sendCommand80noReboot = { 0x00, 0x01, 0x00, 0x80 };
        /// <summary>
        /// Eight bytes that setNewIP copies to offset 4 of the FC packet, between the four-byte
        /// header and the MAC bytes at offset 14.
        /// </summary>
        static readonly byte[] cmdIPSetup = { 0x49, 0x50, 0x2d, 0x53, 0x45, 0x54, 0x55, 0x50 };

        /// <summary>
        /// Grid columns created here and configured in initDataGridView. Their Name strings
        /// ("Select", "Namen", "NewIPAddress", "SubNetMask", "Status" and so on) are the keys every
        /// Cells[...] lookup in this class uses, so renaming a column means changing those lookups
        /// too.
        /// </summary>
        DataGridViewColumn SelectBox = new DataGridViewCheckBoxColumn(),
                            TypeBox = new DataGridViewTextBoxColumn(),
                            Namen = new DataGridViewTextBoxColumn(),
                            IpAddress = new DataGridViewTextBoxColumn(),
                            MACAddress = new DataGridViewTextBoxColumn(),
                            NewIPAddress = new DataGridViewTextBoxColumn(),
                            SubNetMask = new DataGridViewTextBoxColumn(),
                            Status = new DataGridViewTextBoxColumn(),
                            Progress = new DataGridViewProgressColumn();

        /// <summary>
        /// UDP port every configuration command is sent to, whether by broadcast or to one
        /// controller.
        /// </summary>
        const int UDP_CONFIG_SOCKET = 30718;
        /// <summary>
        /// TCP port of the text command channel used by getTCPInfoFromXENAX and sendCmd.
        /// </summary>
        const int TCP_CONFIG_SOCKET = 10001;

        /// <summary>
        /// Check box laid over the Select column header; a click or Space on it copies its Checked
        /// value into every row's Select cell.
        /// </summary>
        CheckBox headerCheckBox;
        /// <summary>
        /// True once a search or an Add Device has run. dataGridView_RowEnter fills the tree only
        /// when it is set, so entering rows while the grid is being rebuilt does no TCP work.
        /// </summary>
        bool searchFinish = false;
        /// <summary>
        /// Set by the Write Config worker when at least one row was sent. While it is true, Write
        /// Config, IP Increment, Update and Identify only show messBoxNewSearch, the IpAddress link
        /// is off, and the new address of a ConfigChange row becomes the link instead. A search
        /// clears it and Refresh recomputes it.
        /// </summary>
        bool setIPFinish = false;
        /// <summary>
        /// Set when an update dialog is accepted and cleared by a search. While it is set, starting
        /// another update first warns if a selected row did not end in a finished or online state,
        /// without stopping the update.
        /// </summary>
        bool startUpdate = false;
        /// <summary>
        /// Raised by the context menu handlers while they change rows. dataGridView_RowEnter fires
        /// as rows are removed, re-added or sorted, and while this is set it neither queries a
        /// controller nor rebuilds the tree. Each handler restores the previous value.
        /// </summary>
        bool blockRowEnter = false;
        /// <summary>
        /// True only while checkListBoxSelectIP_ItemCheck unchecks the other entries itself, so
        /// those unchecks are not turned back into checks.
        /// </summary>
        bool unchecking = false;
        private BindingSource dataGridSource;


        /// <summary>
        /// Per-MAC flag telling btn_SetNewIP_Click whether a row's name was edited. Entries start
        /// false when a row is added and turn true on any change to the Namen cell, and only
        /// changed names are checked against the allowed characters.
        /// </summary>
        Dictionary<string, bool> nameChanged = new Dictionary<string, bool>();

        /// <summary>
        /// Fixed top-level tree nodes, created once and named in treeViewInit. fillTreeView adds
        /// all of them again and removes those that have no data, looking each one up by its Name.
        /// </summary>
        TreeNode nodeVersion = new TreeNode(),
                 nodeBusModule = new TreeNode(),
                 nodeSMU = new TreeNode(),
                 nodeSignateq = new TreeNode(),
                 nodeXENAXState = new TreeNode(),
                 nodeLicense = new TreeNode(),
                 nodeSubnetmask = new TreeNode(),
                 nodeTCPBusy = new TreeNode();

        ManualResetEvent timeOutObject = new ManualResetEvent(false);
        /// <summary>
        /// IPv4 addresses of the interfaces that are up, filled once by checkAvailableNIC when the
        /// form loads.
        /// </summary>
        List<System.Net.IPAddress> availableIPAddress = new List<System.Net.IPAddress>();
        /// <summary>
        /// Local address every UdpClient and TcpClient here binds to, so all traffic leaves and
        /// returns through the chosen interface. It holds the IPAddress.Any instance until the form
        /// load or the list check handler picks an address.
        /// </summary>
        System.Net.IPAddress selectedIP = System.Net.IPAddress.Any;
        /// <summary>
        /// Data source of the grid through dataGridSource. Adding or removing an item adds or
        /// removes its row, which is why background code adds to it through Invoke.
        /// </summary>
        SortableBindingList<XenaxData> listXenax = new SortableBindingList<XenaxData>();
        /// <summary>
        /// Controllers found by address rather than by broadcast; each search probes them again by
        /// unicast after the broadcast so they stay in the list. Probe results are appended here
        /// too, and a failed probe is removed together with its entry.
        /// </summary>
        SortableBindingList<XenaxData> listXenaxAddDevice = new SortableBindingList<XenaxData>();

        /// <summary>
        /// Backup results per controller IP. Each value holds one inner list that the backup
        /// transfer fills and StoreApplications reads, with "n/a" standing for a failed backup.
        /// </summary>
        Dictionary<string, List<List<string>>> applications;
        /// <summary>
        /// Number of backups still running. It is set before the backup tasks start and counted
        /// down once per finished or failed transfer by GetAppProgress.
        /// </summary>
        private int expectedApps = 0;

        /// <summary>
        /// Everything a transfer task needs for one row. Being a struct, it is copied into each
        /// task and into the transfer's UserContext, but the copies refer to the same row, file
        /// list and event. A callback that sets transFinishEv therefore releases the task waiting
        /// on it, and a row state it sets is seen by that task.
        /// </summary>
        struct loadDataStartObj
        {
            public XenaxData row;
            public List<List<string>> fileName;
            public System.Threading.AutoResetEvent transFinishEv;
            public UpdateTypes upType;
            public bool lastUpdate;
        }

        /// <summary>
        /// Largest number of transfers loadDataToXenaxStart runs at once. For example, 32 selected
        /// rows run in batches of 15, 15 and 2, each batch awaited before the next.
        /// </summary>
        const int
            MAXNOFUPDATES = 15;

        /// <summary>
        /// Octet patterns. OneIPPlace tries 250-255, then 200-249, then 0-199 with at most one
        /// leading 0 or 1, so "7", "07" and "255" match and "256" does not.
        /// </summary>
        const string
            From0To199 = @"[01]?[0-9][0-9]?",
            From200To249 = @"2[0-4][0-9]",
            From250To255 = @"25[0-5]",
            OneIPPlace = @"(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)";
        /// <summary>
        /// Milliseconds set by setTimeouts. It is used directly as the broadcast receive timeout
        /// and divided by 50 for the TCP connect wait.
        /// </summary>
        int connectionTimeout;

        Regex nameRegex;
        /// <summary>
        /// Row last under the mouse pointer, recorded by dataGridView_CellMouseEnter. The This, All
        /// But This and Same Type menu entries act relative to it.
        /// </summary>
        XenaxData rowUnderMouse;

        /// <summary>
        /// Delegates for Control.Invoke, which runs updateTableStatus or updateTableSearch on the
        /// UI thread when network code on another thread has new data for the grid.
        /// </summary>
        private delegate void updateTableStatusCallback(XenaxData xenaxData);
        private delegate void updateTableSearchCallback(IPEndPoint ip, XenaxData.commandAnswerF7 cmdAF7);

        /// <summary>
        /// The grid is bound and configured before the header check box is added to it, and the
        /// fixed tree nodes are named before any fillTreeView call looks them up. The header box
        /// stays hidden until the Load handler positions it.
        /// </summary>
        public XENAX_Ethernet_Installer_App() {
            InitializeComponent();
            initDataGridView();
            addHeaderCheckbox();
            progressBar.Style = ProgressBarStyle.Blocks;
            treeViewInit();
        }

        /// <summary>
        /// Lists the usable IPv4 addresses and checks the one saved at the last close, falling back
        /// to the first entry. It also copies the saved update paths into
        /// InstallerPersistentSettings and applies the timeout setting.
        /// </summary>
        private void XENAX_Ethernet_Installer_Load(object sender, EventArgs e) {
            availableIPAddress.Clear();
            checkAvailableNIC();
            // Items are added in the order of availableIPAddress, so index i is the same address
            // in both lists.
            for (int i = 0; i < availableIPAddress.Count; i++) {
                checkListBoxSelectIP.Items.Add(availableIPAddress[i]);
                // Checking the item also raises checkListBoxSelectIP_ItemCheck, which sets
                // selectedIP as well and unchecks any other entry.
                if (Properties.Settings.Default.SelectedNIC.Equals(availableIPAddress[i].ToString())) {
                    checkListBoxSelectIP.SetItemChecked(i, true);
                    selectedIP = availableIPAddress[i];
                }
            }
            // IPAddress has no == operator of its own, so this compares references. It is true
            // only while selectedIP is still the IPAddress.Any instance it started as, that is,
            // when no saved address matched.
            if (checkListBoxSelectIP.Items.Count > 0 && selectedIP == System.Net.IPAddress.Any) {
                checkListBoxSelectIP.SetItemChecked(0, true);
                selectedIP = (System.Net.IPAddress)checkListBoxSelectIP.Items[0];
            }
            // Copies saved update file paths into the static InstallerPersistentSettings, from
            // where the update dialogs and loadDataToXenaxStart read them.
            InstallerPersistentSettings.FirmwareXvi75 = Properties.Settings.Default.Firmware75Path;
            InstallerPersistentSettings.WebMotion75 = Properties.Settings.Default.WebMotion75Path;
            InstallerPersistentSettings.Applikation75 = Properties.Settings.Default.Applikation75Path;
            InstallerPersistentSettings.FirmwareXvi48 = Properties.Settings.Default.Firmware48Path;
            InstallerPersistentSettings.WebMotion48 = Properties.Settings.Default.WebMotion48Path;
            InstallerPersistentSettings.WebMotionBoot48 = Properties.Settings.Default.WebMotionBoot48Path;
            InstallerPersistentSettings.Applikation48 = Properties.Settings.Default.Applikation48Path;
            InstallerPersistentSettings.FirmwareXvi75S = Properties.Settings.Default.Firmware75SPath;
            InstallerPersistentSettings.WebMotion75S = Properties.Settings.Default.WebMotion75SPath;
            InstallerPersistentSettings.WebMotionBoot75S = Properties.Settings.Default.WebMotionBoot75SPath;
            InstallerPersistentSettings.Applikation75S = Properties.Settings.Default.Applikation75SPath;
            InstallerPersistentSettings.FirmwareSMU = Properties.Settings.Default.FirmwareSMUPath;
            InstallerPersistentSettings.Busmodule = Properties.Settings.Default.FirmwareBusmodulePath;
            InstallerPersistentSettings.FirmwareSignateq = Properties.Settings.Default.FirmwareSignateqPath;
            InstallerPersistentSettings.Applications = Properties.Settings.Default.ApplicationDir;

            setTimeouts();
            setLocationHeaderCheckbox();
        }

        /// <summary>
        /// Maps the netSpeed setting to connectionTimeout: "slow" gives 6000 ms, "fast" 500 ms and
        /// any other value 3000 ms. It is called again after the Configure dialog closes.
        /// </summary>
        private void setTimeouts() {
            switch (Properties.Settings.Default.netSpeed) {
                case "slow":
                    connectionTimeout = 6000;
                    break;
                case "fast":
                    connectionTimeout = 500;
                    break;
                default:
                    connectionTimeout = 3000;
                    break;
            }
        }

        /// <summary>
        /// Stores the chosen interface address so the next start checks the same entry.
        /// </summary>
        private void XENAX_Ethernet_Installer_FormClosing(object sender, FormClosingEventArgs e) {
            Properties.Settings.Default.SelectedNIC = selectedIP.ToString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Starts a new search only when an interface is checked. The grid, tree, log and increment
        /// box are cleared and the controls disabled, and backgroundWorkerSearch runs the network
        /// part; its completion handler restores the controls. nameChanged keeps old entries, which
        /// the next search overwrites key by key.
        /// </summary>
        private void btn_SearchXENAX_Click(object sender, EventArgs e) {
            if (checkListBoxSelectIP.CheckedItems.Count > 0) {
                listXenax.Clear();
                dataGridView.Rows.Clear();
                treeView.Nodes.Clear();
                searchFinish = false;
                richTextBoxErrorDetail.Clear();
                textBox_IncIP.Text = String.Empty;
                textBox_IncIP.BackColor = System.Drawing.SystemColors.Window;
                deactivateViewElement();
                progressBar.Style = ProgressBarStyle.Marquee;
                progressBar.MarqueeAnimationSpeed = 5;
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // RunWorkerAsync returns at once; the DoWork handler runs on a pool thread and
                // RunWorkerCompleted comes back on the UI thread.
                backgroundWorkerSearch.RunWorkerAsync();
                Refresh();
            } else {
                GUIHelper.ShowInfo("No Network Interface Card selected");
            }
        }

        /// <summary>
        /// Validates every selected row before anything is sent, and backgroundWorkerSetIP starts
        /// only when no message applies. An empty new address skips the row, a placeholder
        /// "a.b.c.x" matching the row's own first three octets is replaced by the current address,
        /// another non-address marks the cell red, and an edited name must match the pattern.
        /// Messages are checked in the order names, format, duplicates. The placeholder warning is
        /// shown but does not block.
        /// </summary>
        private void btn_SetNewIP_Click(object sender, EventArgs e) {
            int errorCount = 0, noMacCounter = 0, equalCounter = 0, equalAddressCounter = 0, errorsName=0;

            if (setIPFinish) {
                messBoxNewSearch();
            } else if (dataGridView.RowCount <= 0) {
                messBoxNoXenax();
            } else {
                foreach (DataGridViewRow row in dataGridView.Rows) {
                    XenaxData xenaxData = row.DataBoundItem as XenaxData;
                    if (xenaxData.Select) {
                        // Compares this row's new address with every row's current address, its
                        // own row included, so entering the unchanged current address counts as a
                        // duplicate. The placeholder is replaced only afterwards and so never
                        // matches. Once one duplicate is found, the loop condition stops this loop
                        // in every later row.
                        for (int i = 0; i <= dataGridView.RowCount - 1 && equalCounter == 0; i++) {
                            if (row.Cells["NewIPAddress"].Value.ToString() == dataGridView.Rows[i].Cells["IpAddress"].Value.ToString()) {
                                equalCounter++;
                            }
                        }
                        // A row with no new address is left out of every later check, the name
                        // check included.
                        if (String.IsNullOrEmpty(xenaxData.NewIPAddress)) {
                            row.Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.White;
                            continue;
                        }
                        if (!isIP(row.Cells["NewIPAddress"].Value.ToString())) {
                            Byte[] ipBytes = System.Net.IPAddress.Parse(row.Cells["IpAddress"].Value.ToString()).GetAddressBytes();
                            if (row.Cells["NewIPAddress"].Value.ToString() == ipBytes[0] + "." + ipBytes[1] + "." + ipBytes[2] + ".x") {
                                row.Cells["NewIPAddress"].Value = row.Cells["IpAddress"].Value;
                                noMacCounter++;
                            } else {
                                row.Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.Red;
                                errorCount++;
                            }

                        } else
                            row.Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.White;

                        // The pattern admits ASCII letters, digits, underscore and space, and also
                        // an empty name.
                        nameRegex = new Regex(@"^[a-zA-Z0-9_ ]*$");
                        if(nameChanged[xenaxData.MACAddress] && !nameRegex.IsMatch(row.Cells["Namen"].Value.ToString())) {
                            errorsName++;
                        }
                    }
                }
                if (noMacCounter > 0) {
                    GUIHelper.ShowWarning("One or more of the new IP Addresses have an default value\n"
                                        + "The current IP Addresses will not changed");
                }
                if (errorsName > 0) {
                    GUIHelper.ShowWarning("One or more of the Names contains invalid characters!\nAllowed characters are: small/capital letters\n(without any accents) as well as numbers and underscores.\n");
                } else {
                    if (errorCount > 0) {
                        GUIHelper.ShowWarning("One or more of the new IP Addresses have an invalid format");
                    } else {
                        if (equalCounter > 0) {
                            GUIHelper.ShowWarning("One or more of the new IP Addresses have already been assigned");
                        } else {
                            deactivateViewElement();
                            progressBar.Style = ProgressBarStyle.Marquee;
                            progressBar.MarqueeAnimationSpeed = 5;
                            Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            this.backgroundWorkerSetIP.RunWorkerAsync();
                        }
                    }
                }
            }
        }

        private void btn_IncrementIP_Click(object sender, EventArgs e) {
            if (setIPFinish) {
                messBoxNewSearch();
            } else if (dataGridView.RowCount <= 0) {
                messBoxNoXenax();
            } else if (!String.IsNullOrEmpty(textBox_IncIP.Text)) {
                if (isIP(textBox_IncIP.Text)) {
                    textBox_IncIP.BackColor = System.Drawing.SystemColors.Window;
                    Byte[] ipBytes = System.Net.IPAddress.Parse(textBox_IncIP.Text).GetAddressBytes();
                    {
                        string currentIp;
                        for (int i = 0; i < dataGridView.Rows.Count; i++) {
                            XenaxData xenaxData = dataGridView.Rows[i].DataBoundItem as XenaxData;
                            // Bootloader rows, whose firmware state is "BO", get no address and do
                            // not use one up.
                            if (xenaxData.Select && !xenaxData.CmdAnswerF7.fwState.Equals("BO")) {
                                currentIp = ipBytes[0] + "." + ipBytes[1] + "." + ipBytes[2] + "." + ipBytes[3];
                                if (isIP(currentIp)) {
                                    dataGridView.Rows[i].Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.White;
                                    xenaxData.NewIPAddress = currentIp;
                                } else {
                                    break;
                                }
                                if (ipBytes[3] == 255) {
                                    xenaxData.Select = false;
                                    xenaxData.NewIPAddress = String.Empty;
                                } else {
                                    ipBytes[3] = Convert.ToByte(ipBytes[3] + 1);
                                }
                            }
                        }
                    }
                } else {
                    textBox_IncIP.BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Toggles identification on each selected row that is not an xPort by sending command 80
        /// and expecting 0x81 in the fourth answer byte. A row whose IsIdentActive is true gets its
        /// saved StateOld back; any other row saves its state and becomes Ident. A row in a state
        /// not listed stops the loop with a message, leaving earlier rows already toggled. The
        /// Xvi75V8 message appears whenever no non-xPort row is selected, which includes an empty
        /// selection.
        /// </summary>
        private void btn_Ident_Click(object sender, EventArgs e) {
            if (setIPFinish) {
                messBoxNewSearch();
            } else if (dataGridView.RowCount > 0) {
                IEnumerable<XenaxData> selectedRows = listXenax.Where(row => row.Select && !row.IsXPort);
                UdpClient udpClient = null;
                if (selectedRows.ToList().Count == 0) {
                    richTextBoxErrorDetail.AppendText(">Info:  Identification is not possible on Xvi75V8 controllers.\n");
                    return;
                }
                foreach (XenaxData xenaxData in selectedRows) {
                    if (xenaxData.State != XenaxData.XenaxState.Online &&
                         xenaxData.State != XenaxData.XenaxState.OnlineBootloader &&
                         xenaxData.State != XenaxData.XenaxState.FwUpdateFinish &&
                         xenaxData.State != XenaxData.XenaxState.WebMotionUpdateFinish &&
                         xenaxData.State != XenaxData.XenaxState.Ident) {
                        GUIHelper.ShowInfo("Information in this state not possible.\nPlease perform a new search or refresh controllers");
                        return;
                    }
                    try {
                        udpClient = getUdpClient();
                        if (udpClient == null) {
                            return;
                        }

                        IPEndPoint recIp = new IPEndPoint(IPAddress.Any, 0);
                        IPEndPoint sendIp = new IPEndPoint(xenaxData.IpEndpoint.Address, UDP_CONFIG_SOCKET);

                        udpClient.Send(sendCommand80noReboot, sendCommand80noReboot.Length, sendIp);
                        // One second per answer; getUdpClient's 3000 ms default is shortened here.
                        udpClient.Client.ReceiveTimeout = 1000;
                        Byte[] receiveBytes = new byte[4];
                        receiveBytes = udpClient.Receive(ref recIp);

                        // An answer other than 0x81 marks the row Error, which updateTableStatus
                        // shows in red and unticks.
                        if (receiveBytes[3] == 0x81) {
                            if (xenaxData.IsIdentActive) {
                                xenaxData.State = xenaxData.StateOld;
                            } else {
                                xenaxData.StateOld = xenaxData.State;
                                xenaxData.State = XenaxData.XenaxState.Ident;
                            }
                        } else {
                            xenaxData.State = XenaxData.XenaxState.Error;
                        }

                        updateTableStatus(xenaxData);
                        if (udpClient != null) {
                            udpClient.Close();
                        }
                    } catch (SocketException error) {
                        if (udpClient != null) {
                            udpClient.Close();
                        }
                        // 10060 is the Winsock timeout code: the first controller that does not
                        // answer ends the whole loop with a message. Other socket errors are
                        // dropped and the next row is tried.
                        if (error.ErrorCode == 10060) {
                            GUIHelper.ShowError("XENAX® not reachable");
                            return;
                        }
                    }
                }
            } else {
                messBoxNoXenax();
            }
        }

        /// <summary>
        /// Adds one controller by address. The mask found for selectedIP only serves as a check
        /// that it is an IPv4 address of an interface on this machine; without a match nothing is
        /// probed, and an address already listed is refused. A successful probe is kept in
        /// listXenaxAddDevice so later searches probe it again, and it is added to listXenax
        /// directly, since this runs on the UI thread. Its UDP and TCP details are then read and
        /// searchFinish is set.
        /// </summary>
        private void AddDevice(string ipAddress)
        {
            BitArray subNetMask = null;

            if (isIP(ipAddress))
            {
                foreach (NetworkInterface netInt in NetworkInterface.GetAllNetworkInterfaces())
                {
                    foreach (UnicastIPAddressInformation uniCastIpAdd in netInt.GetIPProperties().UnicastAddresses)
                    {
                        if (uniCastIpAdd.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            if (selectedIP.Equals(uniCastIpAdd.Address))
                            {
                                subNetMask = new BitArray(uniCastIpAdd.IPv4Mask.GetAddressBytes());
                            }
                        }
                    }
                }

                BitArray ipToAdd = new BitArray(System.Net.IPAddress.Parse(ipAddress).GetAddressBytes());
                BitArray ipClient = new BitArray(selectedIP.GetAddressBytes());

                if (subNetMask != null)
                {
                    if (listXenax.Any(row => row.IpAddress.Equals(ipAddress)))
                    {
                        GUIHelper.ShowInfo("IP-Address is already present");
                    }
                    else
                    {
                        listXenaxAddDevice.Add(searchXENAXUnicast(System.Net.IPAddress.Parse(ipAddress)));
                        // The probe result is appended first and removed again if it is null.
                        if (listXenaxAddDevice[listXenaxAddDevice.Count - 1] == null)
                        {
                            listXenaxAddDevice.Remove(listXenaxAddDevice[listXenaxAddDevice.Count - 1]);
                            GUIHelper.ShowInfo("No XENAX® found");
                        }
                        else
                        {
                            listXenax.Add(listXenaxAddDevice[listXenaxAddDevice.Count - 1]);
                            getInfoFromXENAX(listXenax[listXenax.Count - 1]);
                            // Registers the row's name as unchanged; getInfoFromXENAX has just set
                            // the name read from the device.
                            nameChanged[listXenax[listXenax.Count - 1].MACAddress] = false;
                            getTCPInfoFromXENAX(listXenax[listXenax.Count - 1]);
                            searchFinish = true;
                        }
                    }
                }
                else
                {
                    GUIHelper.ShowInfo("Subnet-Mask not found");
                }

            }
            else
            {
                GUIHelper.ShowInfo("IP-Address is invalid");
            }
        }

        /// <summary>
        /// Sets searchFinish before the dialog so that rows entered after the add fill the tree.
        /// The view is disabled while the dialog is open and re-enabled afterwards whether or not
        /// an address was entered.
        /// </summary>
        private void btn_AddDevice_Click(object sender, EventArgs e)
        {
            AddDevice_Form addDevice_Form = new AddDevice_Form();

            searchFinish = true;
            deactivateViewElement();

            if (addDevice_Form.ShowDialog() == DialogResult.OK)
            {
                AddDevice(addDevice_Form.GetIP);
            }

            addDevice_Form.Dispose();
            activateViewElement();
        }

        /// <summary>
        /// Opens the update dialog for the selected rows; rows in identification block the update.
        /// After an earlier update, a row not in a finished or online state only brings a warning.
        /// On OK, the chosen UpdateTypes flags go to loadDataToXenaxStart on a task, which restores
        /// the controls when done.
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e) {
            IXENAX_Update xenaxUpdate = null;
            string type = String.Empty;

            if (setIPFinish) {
                messBoxNewSearch();
            } else if (dataGridView.RowCount > 0) {

                IEnumerable<XenaxData> selectedRows = listXenax.Where(row => row.Select);
                if (selectedRows.Count() == 0) {
                    GUIHelper.ShowInfo("No XENAX® for update selected");
                } else if (selectedRows.Any(row => row.State == XenaxData.XenaxState.Ident)) {
                    GUIHelper.ShowInfo(@"Update blocked since identification is active.");
                } else {
                    if (startUpdate == true) {
                        if (selectedRows.Any(row => row.State != XenaxData.XenaxState.WebMotionUpdateFinish &&
                                                    row.State != XenaxData.XenaxState.FwUpdateFinish &&
                                                    row.State != XenaxData.XenaxState.ApplDownloadFinish &&
                                                    row.State != XenaxData.XenaxState.Online &&
                                                    row.State != XenaxData.XenaxState.ApplBackupSaved)) {
                            GUIHelper.ShowInfo("After an update at least one XENAX® has an Error\n"
                                             + "Please perform a new search or refresh controllers.");
                        }
                    }
                    // The first selected row's Type is compared with every other. Any difference
                    // switches to XENAX_Update_Applications and marks the type "mixed"; otherwise
                    // XENAX_Update gets the first selected row.
                    type = selectedRows.First().Type;
                    if (selectedRows.Any(row => row.Type.Equals(type) != true)) {
                        xenaxUpdate = new XENAX_Update_Applications();
                        type = "mixed";
                    } else {
                        xenaxUpdate = new XENAX_Update(selectedRows.First());
                    }
                    if (xenaxUpdate.ShowDialog() == DialogResult.OK) {
                        startUpdate = true;
                        deactivateViewElement();
                        progressBar.Style = ProgressBarStyle.Marquee;
                        progressBar.MarqueeAnimationSpeed = 5;
                        Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        // The Updates flags travel as the task's state object and are cast back to
                        // UpdateTypes in loadDataToXenaxStart.
                        Task.Factory.StartNew(loadDataToXenaxStart, xenaxUpdate.Updates);
                    }
                }
            } else {
                messBoxNoXenax();
            }
        }

        /// <summary>
        /// Starts one BackupApplications transfer per selected row, all at once. Each row's IP keys
        /// an entry whose single empty inner list is given to the task as fileName, so the transfer
        /// writes into the list StoreApplications later reads. The keys must be distinct, because
        /// Dictionary.Add throws on a repeat. expectedApps is set before any task starts, so no
        /// early finish can reach zero first. The controls stay disabled until StoreApplications
        /// re-enables them.
        /// </summary>
        private void btn_AppBackup_Click(object sender, EventArgs e) {
            if (dataGridView.RowCount > 0) {
                IEnumerable<XenaxData> selectedRows = listXenax.Where(row => row.Select);
                if (selectedRows.Count() == 0) {
                    GUIHelper.ShowInfo("No XENAX® for application backup selected");
                } else {
                    //deactivate GUI
                    deactivateViewElement();
                    progressBar.Style = ProgressBarStyle.Marquee;
                    progressBar.MarqueeAnimationSpeed = 5;
                    Cursor = Cursors.WaitCursor;
                    Refresh();

                    // A fresh dictionary per backup run keeps entries of an earlier run out of the
                    // files.
                    this.applications = new Dictionary<string, List<List<string>>>();
                    this.expectedApps = selectedRows.Count();
                    foreach (var row in selectedRows) {
                        this.applications.Add(row.IpAddress, new List<List<string>> { new List<string>() });

                        loadDataStartObj startObj = default(loadDataStartObj);
                        startObj.row = row;
                        startObj.upType = UpdateTypes.BackupApplications;
                        startObj.transFinishEv = new System.Threading.AutoResetEvent(false);
                        startObj.fileName = this.applications[startObj.row.IpAddress];
                        startObj.lastUpdate = false;

                        Task.Factory.StartNew(loadDataToXenax, startObj);
                    }
                }
            }
        }

        /// <summary>
        /// Interlocked.Decrement lets transfer callbacks on different threads count down without
        /// losing a step. Only the call that reaches zero starts StoreApplications, on its own
        /// thread, so the callback returns at once. With three backups the count goes 2, 1, 0 and
        /// the third callback starts the save.
        /// </summary>
        private void GetAppProgress() {
            if (Interlocked.Decrement(ref this.expectedApps) == 0) {
                //write files
                new Thread(StoreApplications).Start();
            }
        }

        /// <summary>
        /// Runs off the UI thread after the last backup has ended; the save dialog is shown through
        /// Invoke and gives a base path. Each entry becomes a LegacyApplication when its list holds
        /// more than one entry and a JsonApplication when it holds one string, while "n/a" marks a
        /// failed controller. Parsing runs on parallel tasks, all awaited before the saves start.
        /// Every selected row is then marked saved or not saved, and a cancelled dialog marks them
        /// all not saved.
        /// </summary>
        private void StoreApplications() {
            SaveFileDialog dialog = new SaveFileDialog();
            DialogResult res = DialogResult.Abort;
            List<string> errors = new List<string>();
            bool succeeded = false;

            updateTableStatusCallback uiUpd = new updateTableStatusCallback(updateTableStatus);

            dialog.Title = "Save application(s) as";
            dialog.Filter = "txt files (*.txt)|*.txt|no extension (*)|*|All files (*.*)|*.*";
            dialog.FilterIndex = 3;
            dialog.RestoreDirectory = true;

            //call on the UI-thread
            this.Invoke((MethodInvoker)(() => {
                dialog.FileName = "Backup";
                res = dialog.ShowDialog();
            }));
            if (res == DialogResult.OK) {
                // copy to array
                Task[] dataConvTask = new Task[this.applications.Keys.Count];
                List<XenaxApplication> apps = new List<XenaxApplication>();
                int i = 0;
                foreach (string key in this.applications.Keys) {
                    // The first entry is "n/a" only when transferLoadData_OnError replaced the
                    // data of a failed backup.
                    if (this.applications[key][0][0] == "n/a") {
                        errors.Add(key);
                        //add empty task
                        dataConvTask[i++] = Task.Factory.StartNew(() => { });
                    } else {
                        XenaxApplication app;
                        if (this.applications[key][0].Count > 1) {
                            //1 is size: legacy file
                            app = new LegacyApplication();
                            app.FileName = key;
                            dataConvTask[i++] = Task.Factory.StartNew(app.parseData, this.applications[key][0]);
                        } else {
                            app = new JsonApplication();
                            //named aftet file
                            app.FileName = key + ".txt";
                            dataConvTask[i++] = Task.Factory.StartNew(app.parseData, this.applications[key][0][0]);
                        }

                        //as a complement to the name from download (compose of the controllers ip then name)
                        //add path and file name
                        if (dialog.FileName.EndsWith(@".txt"))
                            dialog.FileName = dialog.FileName.Substring(0, dialog.FileName.Length - 4);
                        app.FileName = dialog.FileName + @"_" + app.FileName;
                        apps.Add(app);
                    }
                }

                //wait for all conversions to finish before writing to disk
                Task.WaitAll(dataConvTask);
                // The saves also run in parallel. A failure in any of them surfaces from WaitAll
                // as an AggregateException, and only its first inner message is shown.
                Task[] saveTask = new Task[apps.Count];
                i = 0;
                foreach (var app in apps) {
                    saveTask[i++] = Task.Factory.StartNew(app.Save);
                }

                try {
                    Task.WaitAll(saveTask);
                    //set as success
                    succeeded = true;
                } catch (AggregateException e) {
                    this.Invoke((MethodInvoker)(() => {
                        GUIHelper.ShowError(e.InnerException.Message);
                    }));
                }
            }

            //update GUI
            //ensure to call on UI thread
            foreach (XenaxData row in listXenax.Where(row => row.Select)) {
                if (!succeeded) {
                    row.State = XenaxData.XenaxState.ApplBackupNSaved;
                } else {
                    row.State = errors.Contains(row.IpAddress) ? XenaxData.XenaxState.ApplBackupNSaved : XenaxData.XenaxState.ApplBackupSaved;
                }
                dataGridView.Invoke(uiUpd, row);
            }

            progressBar.Invoke((MethodInvoker)(() => {
                progressBar.Style = ProgressBarStyle.Blocks;
            }));

            this.Invoke((MethodInvoker)(() => {
                Cursor = System.Windows.Forms.Cursors.Default;

                activateViewElement();
            }));

            // The missing-controller warning is shown only when the files were written; a failed
            // save has already shown its error.
            if (succeeded && errors.Count > 0) {

                string xenaxListing = "";
                foreach (string ip in errors) {
                    xenaxListing += "\t- " + ip + "\n";
                }
                this.Invoke((MethodInvoker)(() => {
                    GUIHelper.ShowWarning("Could not get all the applications. Missing controller(s): \n"
                                            + xenaxListing + "\n"
                                            + "Check if controllers are available for connection.");
                }));
            } else if (succeeded) {
                this.Invoke((MethodInvoker)(() => {
                    GUIHelper.ShowInfo("All application data has been backed up successfully.");
                }));
            }
        }

        private void btn_About_Click(object sender, EventArgs e) {
            About_Form aboutForm = new About_Form();

            aboutForm.ShowDialog();
        }

        private bool ipInRange(string Address) {
            byte[] ip = IPAddress.Parse(Address).GetAddressBytes();
            Array.Reverse(ip);
            byte[] sip = IPAddress.Parse(Properties.Settings.Default.lowerBoundary).GetAddressBytes();
            Array.Reverse(sip);
            byte[] eip = IPAddress.Parse(Properties.Settings.Default.upperBoundary).GetAddressBytes();
            Array.Reverse(eip);

            UInt32 uip = BitConverter.ToUInt32(ip, 0);
            UInt32 usip = BitConverter.ToUInt32(sip, 0);
            UInt32 ueip = BitConverter.ToUInt32(eip, 0);

            return (usip <= uip && uip <= ueip);
        }

        /// <summary>
        /// Runs a broadcast search, then a unicast probe of each manually added controller the
        /// broadcast did not list, then reads UDP details for every row and TCP details for Xvi75V8
        /// rows in parallel. A false result makes the completion handler clear everything. It comes
        /// from a failed broadcast or any getInfoFromXENAX failure; an unreachable or wrongly
        /// answering controller still gives true.
        /// </summary>
        private void backgroundWorkerSearch_DoWork(object sender, DoWorkEventArgs e) {
            int idxListXenaxAddDevice;

            if (!searchXENAXBroadcast()) {
                e.Result = false;
                return;
            }

            if (listXenaxAddDevice.Count > 0) {
                // listXenaxAddDevice grows while it is walked. A fresh probe result is appended
                // and, on success, also added to listXenax, so when the loop reaches the appended
                // entry it is already listed and skipped. On failure, the null result and the
                // probed entry are both removed, and the index steps back so the entry that moved
                // up is not missed. The old entry of a controller that answered stays.
                for (idxListXenaxAddDevice = 0;
                     idxListXenaxAddDevice < listXenaxAddDevice.Count;
                     idxListXenaxAddDevice++) {
                    if (!listXenax.Any(row => row.IpAddress.Equals(listXenaxAddDevice[idxListXenaxAddDevice].IpAddress))) {
                        listXenaxAddDevice.Add(searchXENAXUnicast(System.Net.IPAddress.Parse(listXenaxAddDevice[idxListXenaxAddDevice].IpAddress)));
                        if (listXenaxAddDevice[listXenaxAddDevice.Count - 1] == null) {
                            listXenaxAddDevice.Remove(listXenaxAddDevice[listXenaxAddDevice.Count - 1]);
                            listXenaxAddDevice.Remove(listXenaxAddDevice[idxListXenaxAddDevice--]);
                        } else {
                            // listXenax is bound to the grid, so the row is added on the UI thread.
                            dataGridView.Invoke((MethodInvoker)(() => listXenax.Add(listXenaxAddDevice[listXenaxAddDevice.Count - 1])));
                            getInfoFromXENAX(listXenax[listXenax.Count - 1]);
                        }
                    }
                }
            }
            // Every row gets a task, a no-op for rows that are not Xvi75V8, so the array holds no
            // null slot when WaitAll runs.
            Task[] taskArray = new Task[listXenax.Count];
            int i = 0;
            foreach (XenaxData row in listXenax) {
                // A false here ends the search at once, with the remaining rows unread.
                if (!getInfoFromXENAX(row)) {
                    e.Result = false;
                    return;
                }

                if (row.Type == "Xvi75V8") {
                    taskArray[i++] = Task.Factory.StartNew(wrapperGetTCPInfoFromXENAX, row);
                } else {
                    taskArray[i++] = Task.Factory.StartNew(() => { return; });
                }
            }
            Task.WaitAll(taskArray);
            e.Result = true;

        }

        /// <summary>
        /// Sends F6 and F2 to the broadcast address and collects answers until a receive waits
        /// connectionTimeout without data; the loop has no other exit. Each answer with 0xF7 in its
        /// fourth byte is parsed and, when the IP range filter is off or the sender is in range,
        /// added through updateTableSearch on the UI thread. The logged count includes answers the
        /// range filter dropped. The Winsock timeout code 10060 is the normal end; any other socket
        /// error shows its message and returns false.
        /// </summary>
        private bool searchXENAXBroadcast() {
            updateTableSearchCallback uiUpdTable = new updateTableSearchCallback(updateTableSearch);
            UdpClient udpClient = getUdpClient();
            udpClient.Client.ReceiveTimeout = connectionTimeout;
            int nofXenax = 0;
            try {
                IPEndPoint recvIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
                IPEndPoint sendIpEndPoint = new IPEndPoint(IPAddress.Broadcast, UDP_CONFIG_SOCKET);
                udpClient.Send(sendCommandF6noReboot, sendCommandF6noReboot.Length, sendIpEndPoint);
                udpClient.Send(sendCommandF2noReboot, sendCommandF2noReboot.Length, sendIpEndPoint);
                while (true) {
                    Byte[] receiveBytes = new byte[30];
                    receiveBytes = udpClient.Receive(ref recvIpEndPoint);
                    if (receiveBytes[3] == 0xf7) {
                        if (!Properties.Settings.Default.useIPRange || ipInRange(recvIpEndPoint.Address.ToString())) {
                            dataGridView.Invoke(uiUpdTable, recvIpEndPoint, processDataF7(receiveBytes));
                        }
                        nofXenax++;
                    }
                }
            } catch (SocketException e) {
                if (e.ErrorCode != 10060) {
                    GUIHelper.ShowError(e.Message);
                    udpClient.Close();
                    udpClient = null;
                    return false;
                }
            }
            Invoke((MethodInvoker)delegate {
                richTextBoxErrorDetail.Visible = true;
                richTextBoxErrorDetail.AppendText(">Info:  " + nofXenax + " devices responded to the broadcast.\n");
            });
            udpClient.Close();
            udpClient = null;
            return true;
        }

        /// <summary>
        /// Probes one address with F6 and F2 and builds an Online row from the answer. The row gets
        /// a placeholder new address of the form "a.b.c.x" and SetManual set, so setNewIP uses the
        /// FD or FA command for it. Any failure returns null, including an absent answer, whose
        /// parsing throws inside getMACfromXENAX's return and lands in the catch here.
        /// </summary>
        private XenaxData searchXENAXUnicast(System.Net.IPAddress ipAddress) {
            XenaxData xenaxData = null;
            UdpClient udpClient = null;
            try {
                udpClient = getUdpClient();
                IPEndPoint recvIpEndPoint = new IPEndPoint(ipAddress, 0);
                XenaxData.commandAnswerF7 cmdAF7;
                Byte[] ipBytes = recvIpEndPoint.Address.GetAddressBytes();
                cmdAF7 = getMACfromXENAX(udpClient, recvIpEndPoint);
                xenaxData = new XenaxData(dataGridView, recvIpEndPoint, cmdAF7.macAddress, XenaxData.XenaxState.Online);
                if (cmdAF7.id != null) {
                    xenaxData.CmdAnswerF7 = cmdAF7;
                    xenaxData.Type = cmdAF7.id;
                    xenaxData.NewIPAddress = ipBytes[0] + "." + ipBytes[1] + "." + ipBytes[2] + ".x";
                    xenaxData.SetManual = true;
                } else {
                    xenaxData = null;
                }
                udpClient.Close();
                udpClient = null;

            } catch {
                xenaxData = null;
                if (udpClient != null) {
                    udpClient.Close();
                }
            }

            return xenaxData;
        }

        /// <summary>
        /// Sends F8, stores the answer in CmdAnswerF9 after checking for 0xF9 in its fourth byte,
        /// parses it, and derives the subnet mask from the host-bit count in byte 10. xPort rows
        /// need a second exchange, E2 answered by D2, for their name; other rows take name and
        /// socket port from the parsed F9 fields. A wrong answer marks the row Error and a timeout
        /// marks it NotReachable, both returning true. Other socket errors and any other exception
        /// show a message and return false, which aborts a search.
        /// </summary>
        private bool getInfoFromXENAX(XenaxData rowParam) {
            Byte[] receiveBytes = new byte[32];
            string name = String.Empty;
            UdpClient udpClient = getUdpClient();
            updateTableStatusCallback uiUpd = new updateTableStatusCallback(updateTableStatus);
            try {
                IPEndPoint recvIpEndPont = new IPEndPoint(IPAddress.Any, 0);
                IPEndPoint sendIpEndPoint = new IPEndPoint(rowParam.IpEndpoint.Address, UDP_CONFIG_SOCKET);

                udpClient.Send(sendCommandF8noReboot, sendCommandF8noReboot.Length, sendIpEndPoint);
                rowParam.CmdAnswerF9 = udpClient.Receive(ref recvIpEndPont);
                if (rowParam.CmdAnswerF9[3] != 0xf9) {
                    throw new WrongCommandException();
                }
                processDataF9(rowParam);
                // For example, a host-bit count of 8 gives 255.255.255.0.
                rowParam.SubNetMask = getSubnetmask(rowParam.CmdAnswerF9[10]);
                if (rowParam.IsXPort) {
                    udpClient.Send(sendCommandE2, sendCommandE2.Length, sendIpEndPoint);
                    rowParam.CmdAnswerD2 = udpClient.Receive(ref recvIpEndPont);

                    if (rowParam.CmdAnswerD2[3] != 0xd2) {
                        throw new WrongCommandException();
                    }

                    name = processDataD2(rowParam.CmdAnswerD2);
                    // The port parsed from F9 becomes the row's SocketPort, which is passed to
                    // TransferXENAX for updates, backups and resets.
                    rowParam.SocketPort = rowParam.CmdAnswerF9xPort.socketPort;
                } else {
                    name = Encoding.UTF8.GetString(rowParam.CmdAnswerF9Xvi48.ServoID);
                    rowParam.SocketPort = rowParam.CmdAnswerF9Xvi48.socketport;
                }
                rowParam.Namen = name;
                udpClient.Close();
                udpClient = null;
            } catch (WrongCommandException) {
                udpClient.Close();
                udpClient = null;
                rowParam.State = XenaxData.XenaxState.Error;
                // Invoke runs the grid update on the UI thread, directly when this code is already
                // on it, as when called from AddDevice.
                dataGridView.Invoke(uiUpd, rowParam);
            } catch (SocketException e) {
                udpClient.Close();
                udpClient = null;
                if (e.ErrorCode == 10060) {
                    rowParam.State = XenaxData.XenaxState.NotReachable;
                    rowParam.NewIPAddress = String.Empty;
                    dataGridView.Invoke(uiUpd, rowParam);
                } else {
                    GUIHelper.ShowError(e.Message);
                    return false;
                }
            } catch (Exception e) {
                GUIHelper.ShowError(e.Message);
                if (udpClient != null) {
                    udpClient.Close();
                    udpClient = null;
                }
                return false;
            }

            if (udpClient != null) {
                udpClient.Close();
                udpClient = null;
            }
            return true;
        }

        /// <summary>
        /// Adapts getTCPInfoFromXENAX to the object parameter that Task.Factory.StartNew passes;
        /// its result is dropped.
        /// </summary>
        private void wrapperGetTCPInfoFromXENAX(object rowParam) {
            this.getTCPInfoFromXENAX(rowParam as XenaxData);
        }

        /// <summary>
        /// Connects to port 10001, discards anything pending, checks an Xvi75V8 for its bootloader
        /// with "t", then parses "tdol" and collects the version replies. Returns true only after
        /// all of that. A failed connect, a bootloader answer or any exception returns false, which
        /// dataGridView_RowEnter shows as a busy TCP port. Every path closes the stream and the
        /// client.
        /// </summary>
        private bool getTCPInfoFromXENAX(XenaxData rowParam) {
            TcpClient client = null;
            NetworkStream netStream = null;

            try {
                client = getTcpClient();
                netStream = null;

                // The connect runs asynchronously so that it can be bounded. Its own wait handle
                // is signalled whether the connect succeeds or fails, so connects running in
                // parallel do not end each other's waits.
                IAsyncResult connect = client.BeginConnect(rowParam.IpEndpoint.Address, TCP_CONFIG_SOCKET, new AsyncCallback(this.TcpConnectCallBack), client);
                // The wait is connectionTimeout / 50. That is 60 ms for the default 3000, 10 ms
                // for "fast" (500) and 120 ms for "slow" (6000). If the connect has not completed
                // in that time, Connected is still checked before giving up.
                if (connect.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(connectionTimeout / 50), false)) {
                    netStream = client.GetStream();
                } else if (client.Connected) {
                    netStream = client.GetStream();
                } else {
                    client.Close();
                    return false;
                }
                // Stale bytes are read and dropped so the first reply read afterwards belongs to
                // the first command sent.
                while (netStream.DataAvailable) {
                    netStream.Read(new byte[4096], 0, 4096);
                }
                netStream.Flush();
                if (rowParam.Type.Equals("Xvi75V8")) {
                    // With checkBootloader, sendCmd keeps the whole reply of a single read.
                    // "T:Xv75V8" marks the row OnlineBootloader and stops before any other
                    // command.
                    if (sendCmd("t", netStream, true) == "T:Xv75V8") {
                        rowParam.State = XenaxData.XenaxState.OnlineBootloader;
                        netStream.Close();
                        client.Close();
                        return false;
                    }
                }
                // Set first so that, if sending or parsing "tdol" throws, the row keeps a fresh
                // default rather than an earlier answer.
                rowParam.CmdAnswerTDOL = new XenaxData.commandAnswerTDOL();  //default values
                rowParam.CmdAnswerTDOL = processDataTDOL(sendCmd("tdol", netStream));
                rowParam.VersionInfos = getVersionInfos(netStream, rowParam.VersionInfos);
                netStream.Close();
                netStream = null;
                client.Close();
                client = null;
                return true;
            } catch (Exception) {
                if (netStream != null) {
                    netStream.Close();
                    netStream = null;
                }
                if (client != null) {
                    client.Close();
                    client = null;
                }
                return false;
            }
        }

        /// <summary>
        /// Sends F6 and F2 to one controller and parses the first datagram received. Receive blocks
        /// up to the client's ReceiveTimeout, 3000 ms from getUdpClient, and also overwrites
        /// IpEndPointParam with the sender's endpoint. A timeout throws a SocketException that is
        /// dropped here, leaving receiveBytes null, and processDataF7 then throws to the caller.
        /// </summary>
        private XenaxData.commandAnswerF7 getMACfromXENAX(UdpClient udpClientParam, IPEndPoint IpEndPointParam) {
            IPEndPoint sendEndpoint = new IPEndPoint(IpEndPointParam.Address, UDP_CONFIG_SOCKET);
            byte[] receiveBytes = new byte[30];
            receiveBytes = null;
            try {
                udpClientParam.Send(sendCommandF6noReboot, sendCommandF6noReboot.Length, sendEndpoint);
                udpClientParam.Send(sendCommandF2noReboot, sendCommandF2noReboot.Length, sendEndpoint);
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                while (stopWatch.Elapsed.TotalMilliseconds <= 500d && receiveBytes == null) {
                    receiveBytes = udpClientParam.Receive(ref IpEndPointParam);
                }
                stopWatch.Stop();
                stopWatch = null;
            } catch (SocketException) {
                ;
            } catch (Exception e) {
                GUIHelper.ShowError(e.Message);
            }
            return processDataF7(receiveBytes);
        }

        /// <summary>
        /// Binds to selectedIP with port 0, so the system picks a free local port and broadcasts
        /// and replies use the chosen interface. The 3000 ms timeout is a default that callers
        /// override. On a bind failure the error is shown and null is returned.
        /// </summary>
        private UdpClient getUdpClient() {
            IPEndPoint endPoint = new IPEndPoint(selectedIP, 0);
            UdpClient udpClient;
            try {
                udpClient = new UdpClient(endPoint);
                udpClient.Client.ReceiveTimeout = 3000;
            } catch (SocketException e) {
                GUIHelper.ShowError(e.Message);
                return null;
            }
            return udpClient;
        }

        /// <summary>
        /// Uses the same binding as getUdpClient for the TCP client, so connects to port 10001
        /// leave through the chosen interface; returns null after a shown error.
        /// </summary>
        private TcpClient getTcpClient() {
            IPEndPoint endPoint = new IPEndPoint(selectedIP, 0);
            TcpClient tcpClient;
            try {
                tcpClient = new TcpClient(endPoint);
                tcpClient.Client.ReceiveTimeout = 3000;
            } catch (SocketException e) {
                GUIHelper.ShowError(e.Message);
                return null;
            }
            return tcpClient;
        }

        /// <summary>
        /// Sends one text command with a trailing carriage return and returns the reply as text.
        /// Reads use a 50 ms timeout and repeat until the last byte received is '&gt;' or five
        /// reads were made. With checkBootloader only one read is made and the reply is kept whole.
        /// Otherwise the first strCmd.Length + 1 bytes are dropped: for "tdol" the sent bytes are 5
        /// with the CR, so 6 received bytes go. Five reads without a final '&gt;' set the buffer to
        /// null, and decoding then throws to the caller.
        /// </summary>
        private string sendCmd(string strCommand, NetworkStream netStream, bool checkBootloader=false) {
            byte[] receiveBytes = new byte[1024];
            byte[] strCmd = Encoding.ASCII.GetBytes(strCommand);
            int read = 0, loop = 0;

            try {
                if (netStream != null && strCommand != null) {
                    // The extra byte becomes 0x0D, the carriage return that ends every command.
                    Array.Resize(ref strCmd, strCmd.Length + 1);
                    strCmd[strCmd.Length - 1] = 0x0d;
                    if (netStream.CanWrite) {
                        netStream.Write(strCmd, 0, strCmd.Length);
                    }
                    if (netStream.CanRead) {
                        netStream.ReadTimeout = 50;
                        do {
                            read += netStream.Read(receiveBytes, read, receiveBytes.Length - read);
                            loop++;
                        } while (receiveBytes[read - 1] != 0x3e && loop < 5 && !checkBootloader);  //0x3e = ">"
                        if (receiveBytes[read - 1] != 0x3e && loop >= 5) {
                            receiveBytes = null;
                        } else {
                            if (!checkBootloader) {
                                Array.Copy(receiveBytes, strCmd.Length + 1, receiveBytes, 0, read - (strCmd.Length + 1));
                                Array.Resize(ref receiveBytes, (read - (strCmd.Length + 1)));
                            } else {
                                Array.Copy(receiveBytes, receiveBytes, read);
                                Array.Resize(ref receiveBytes, read);
                            }
                        }
                    } else {
                        receiveBytes = null;
                    }
                }
            } catch (IOException) {
                ;
            } catch (SocketException e) {
                GUIHelper.ShowError(e.Message);
            }
            return Encoding.UTF8.GetString(receiveBytes);
        }

        /// <summary>
        /// Completion of the connect started in getTCPInfoFromXENAX. Failures in EndConnect are
        /// ignored here. The finally block always signals timeOutObject; getTCPInfoFromXENAX waits
        /// on the connect's own handle instead.
        /// </summary>
        private void TcpConnectCallBack(IAsyncResult asyncresult) {
            try {
                TcpClient _tcpclient = asyncresult.AsyncState as TcpClient;

                if (_tcpclient.Client != null ) {
                    _tcpclient.EndConnect(asyncresult);
                }
            } catch {
                return;
            } finally {
                if (timeOutObject != null) {
                    timeOutObject.Set();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after the search, and a false result empties the list, grid, names
        /// and tree. When rows exist, the increment box gets the first row's prefix as "a.b.c.x",
        /// and the tree shows that row when it is online. Each row is coloured by
        /// updateTableStatus, and bootloader rows get every edit cell except Select locked. The
        /// flags end in the state a fresh search means: search done, no configuration written, no
        /// update run.
        /// </summary>
        private void backgroundWorkerSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if ((bool)e.Result == false) {
                listXenax.Clear();
                dataGridView.Rows.Clear();
                nameChanged.Clear();
                treeView.Nodes.Clear();
            }
            if (dataGridView.Rows.Count > 0) {
                XenaxData xenaxData = dataGridView.Rows[0].DataBoundItem as XenaxData;
                Byte[] ipBytes = IPAddress.Parse(xenaxData.IpAddress).GetAddressBytes();
                textBox_IncIP.Text = ipBytes[0] + "." + ipBytes[1] + "." + ipBytes[2] + ".x";
                if (xenaxData.State == XenaxData.XenaxState.Online || xenaxData.State == XenaxData.XenaxState.OnlineBootloader) {
                    fillTreeView(xenaxData);
                }
                // Setting Checked in code raises neither MouseClick nor KeyUp, so the rows keep
                // their own Select values.
                headerCheckBox.Checked = true;

                // set read only for devices in bootmode
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    updateTableStatus((XenaxData)row.DataBoundItem);
                    if (((XenaxData)row.DataBoundItem).CmdAnswerF7.fwState.Equals("BO"))
                    {
                        row.Cells["Select"].ReadOnly = false;
                        row.Cells["Namen"].ReadOnly  = true;
                        row.Cells["NewIPAddress"].ReadOnly  = true;
                        row.Cells["SubNetMask"].ReadOnly  = true;
                    }
                    else
                    {
                        row.Cells["NewIPAddress"].ReadOnly = false;
                    }
                }

            } else {
                GUIHelper.ShowInfo("No XENAX® found!! \n" +
                                   "Possibly you searched in the wrong subnet");
            }
            progressBar.Style = ProgressBarStyle.Blocks;
            activateViewElement();
            this.Cursor = System.Windows.Forms.Cursors.Default;
            searchFinish = true;
            setIPFinish = false;
            startUpdate = false;
        }

        /// <summary>
        /// Parses an F7 answer of at least 30 bytes, with bytes 8-9 giving the id as text. For ids
        /// "48" and "75", bytes 4-7 are a version string and bytes 10-11 the firmware state, such
        /// as "BO" for a bootloader, and "75" becomes "75S". For other ids the version is byte 7, a
        /// dot and the high nibble of byte 6: 0x20 and 6 give "6.2". Their state is empty, so those
        /// rows never count as bootloader rows. For every id, bytes 20-23 are serial info and bytes
        /// 24-29 the MAC.
        /// </summary>
        private XenaxData.commandAnswerF7 processDataF7(byte[] dataRec) {
            byte[] tempBytes = new byte[2];
            XenaxData.commandAnswerF7 result = default(XenaxData.commandAnswerF7);
            byte tempByte;

            Array.Copy(dataRec, 8, tempBytes, 0, 2);
            result.id = Encoding.UTF8.GetString(tempBytes);
            tempBytes = new byte[4];
            Array.Copy(dataRec, 4, tempBytes, 0, 4);

            if (result.id.Equals("48") || result.id.Equals("75")) {
                result.version = Encoding.UTF8.GetString(tempBytes);
                tempBytes = new byte[2];
                Array.Copy(dataRec, 10, tempBytes, 0, 2);
                result.fwState = Encoding.UTF8.GetString(tempBytes);
                tempBytes = new byte[8];
                Array.Copy(dataRec, 12, tempBytes, 0, 8);
                result.unknown = tempBytes;
                if (result.id.Equals("75")) {
                    result.id = "75S";
                }
            } else {
                tempByte = (byte)((tempBytes[2] & 0xf0) >> 4);
                result.version = tempBytes[3] + "." + tempByte;
                result.fwState = String.Empty;
                tempBytes = new byte[10];
                Array.Copy(dataRec, 10, tempBytes, 0, 10);
                result.unknown = tempBytes;
            }

            tempBytes = new byte[4];
            Array.Copy(dataRec, 20, tempBytes, 0, 4);
            result.serialInfo = tempBytes;
            tempBytes = new byte[6];
            Array.Copy(dataRec, 24, tempBytes, 0, 6);
            result.macAddress = tempBytes;
            return result;
        }

        /// <summary>
        /// Copies fields of the F9 answer into the row's parsed views; each view is read, changed
        /// and assigned back as a whole. xPort rows take the gateway from bytes 16-19, host bits
        /// from byte 10 and a two-byte socket port from 24-25 in host byte order. Other rows use a
        /// longer layout whose integers are big-endian, hence the reversal on little-endian
        /// machines, and they also fill VersionInfos for the tree.
        /// </summary>
        private void processDataF9(XenaxData data) {
            byte[] bytes2 = new byte[2];
            byte[] bytes4 = new byte[4];
            byte[] bytes16 = new byte[16];
            int temp1 = 0, temp2 = 0;

            if (data.IsXPort) {
                XenaxData.commandAnswerF9xPort tempValues = data.CmdAnswerF9xPort;
                Buffer.BlockCopy(data.CmdAnswerF9, 16, tempValues.gwAddress, 0, 4);
                tempValues.hostBits = data.CmdAnswerF9[10];
                Buffer.BlockCopy(data.CmdAnswerF9, 24, bytes2, 0, 2);
                tempValues.socketPort = BitConverter.ToInt16(bytes2, 0);
                data.CmdAnswerF9xPort = tempValues;
            } else {
                XenaxData.commandAnswerF9Xvi48 tempValues = data.CmdAnswerF9Xvi48;
                XenaxData.versionInfos uiValues = data.VersionInfos;
                Buffer.BlockCopy(data.CmdAnswerF9, 4, tempValues.ipAddress, 0, 4);
                Buffer.BlockCopy(data.CmdAnswerF9, 8, bytes2, 0, 2);
                tempValues.id = Encoding.UTF8.GetString(bytes2);
                tempValues.hostBits = data.CmdAnswerF9[10];
                Buffer.BlockCopy(data.CmdAnswerF9, 16, tempValues.gwAddress, 0, 4);
                // Socket port at 20-23 and baud rate at 24-27, each a big-endian 32-bit value.
                Buffer.BlockCopy(data.CmdAnswerF9, 20, bytes4, 0, 4);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes4);
                }
                tempValues.socketport = BitConverter.ToInt32(bytes4, 0);
                Buffer.BlockCopy(data.CmdAnswerF9, 24, bytes4, 0, 4);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes4);
                }
                tempValues.serialBaudrate = BitConverter.ToInt32(bytes4, 0);
                Buffer.BlockCopy(data.CmdAnswerF9, 28, bytes4, 0, 4);
                tempValues.fwVersion = Encoding.UTF8.GetString(bytes4);
                // A dot goes after the first character, so "4123" becomes "4.123". The WebMotion
                // version below gets one only if it has none.
                tempValues.fwVersion = tempValues.fwVersion.Insert(1, ".");
                Buffer.BlockCopy(data.CmdAnswerF9, 32, bytes4, 0, 4);

                tempValues.webMotionVersion = Encoding.UTF8.GetString(bytes4);
                if (tempValues.webMotionVersion.IndexOf(".") < 0) {
                    tempValues.webMotionVersion = tempValues.webMotionVersion.Insert(1, ".");
                }
                Buffer.BlockCopy(data.CmdAnswerF9, 36, bytes4, 0, 4);
                tempValues.bootloaderVersion = Encoding.UTF8.GetString(bytes4);
                Buffer.BlockCopy(data.CmdAnswerF9, 40, bytes4, 0, 4);
                tempValues.bootloaderWebMotionVersion = Encoding.UTF8.GetString(bytes4);
                Buffer.BlockCopy(data.CmdAnswerF9, 44, bytes4, 0, 4);
                tempValues.hwVersion = Encoding.UTF8.GetString(bytes4);
                tempValues.busmoduleSystemID = data.CmdAnswerF9[48];
                tempValues.busmoduleHardwareID = data.CmdAnswerF9[49];
                Buffer.BlockCopy(data.CmdAnswerF9, 50, bytes2, 0, 2);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes2);
                }
                // Bytes 50-51 and 52-53 hold two big-endian numbers; the first goes before the dot
                // and the second after it.
                temp1 = BitConverter.ToInt16(bytes2, 0);
                tempValues.busmoduleSwVersion = BitConverter.ToInt16(bytes2, 0).ToString() + '.';
                Buffer.BlockCopy(data.CmdAnswerF9, 52, bytes2, 0, 2);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes2);
                }
                temp2 = BitConverter.ToInt16(bytes2, 0);
                // Whether the second number is padded to two digits depends on the system id and a
                // version threshold: id 1 from 2.21, ids 2 and 3 from 2.41, id 5 from 1.81, and id
                // 9 from 2.11. With id 1, 2 and 5 give "2.5" while 3 and 5 give "3.05". Other ids
                // are never padded.
                switch (tempValues.busmoduleSystemID) {
                    case 0x01: {
                            if (temp1 > 2 || (temp1 == 2 && temp2 >= 21)) {
                                tempValues.busmoduleSwVersion += temp2.ToString("D2");
                            } else {
                                tempValues.busmoduleSwVersion += temp2.ToString();
                            }
                            break;
                        }
                    case 0x02: {
                            if (temp1 > 2 || (temp1 == 2 && temp2 >= 41)) {
                                tempValues.busmoduleSwVersion += temp2.ToString("D2");
                            } else {
                                tempValues.busmoduleSwVersion += temp2.ToString();
                            }
                            break;
                        }
                    case 0x03: {
                            if (temp1 > 2 || (temp1 == 2 && temp2 >= 41)) {
                                tempValues.busmoduleSwVersion += temp2.ToString("D2");
                            } else {
                                tempValues.busmoduleSwVersion += temp2.ToString();
                            }
                            break;
                        }
                    case 0x05: {
                            if (temp1 > 1 || (temp1 == 1 && temp2 >= 81)) {
                                tempValues.busmoduleSwVersion += temp2.ToString("D2");
                            } else {
                                tempValues.busmoduleSwVersion += temp2.ToString();
                            }
                            break;
                        }
                    case 0x09: {
                            if (temp1 > 2 || (temp1 == 2 && temp2 >= 11)) {
                                tempValues.busmoduleSwVersion += temp2.ToString("D2");
                            } else {
                                tempValues.busmoduleSwVersion += temp2.ToString();
                            }
                            break;
                        }
                    default: {
                            tempValues.busmoduleSwVersion += temp2.ToString();
                            break;
                        }
                }
                // Bytes 54-57 hold the hardware version as two big-endian 16-bit numbers joined by
                // a dot.
                Buffer.BlockCopy(data.CmdAnswerF9, 54, bytes2, 0, 2);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes2);
                }
                tempValues.busmoduleHwVersion = BitConverter.ToInt16(bytes2, 0).ToString() + '.';
                Buffer.BlockCopy(data.CmdAnswerF9, 56, bytes2, 0, 2);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes2);
                }
                tempValues.busmoduleHwVersion += BitConverter.ToInt16(bytes2, 0);
                Buffer.BlockCopy(data.CmdAnswerF9, 60, bytes4, 0, 4);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes4);
                }
                // After the reversal, bit i of the BitArray is bit i of the big-endian 32-bit
                // value at bytes 60-63.
                tempValues.license = new BitArray(bytes4);
                Buffer.BlockCopy(data.CmdAnswerF9, 80, bytes16, 0, 16);
                // Keeps as many leading bytes as there are non-zero bytes in the field. A name
                // "AX1" followed by 13 zero bytes gives 3, so the padding is dropped.
                int size = bytes16.Where(index => index != 0x00).Count();
                System.Array.Resize(ref bytes16, size);
                tempValues.ServoID = bytes16;

                uiValues.versionFW = tempValues.fwVersion;
                uiValues.versionWM = tempValues.webMotionVersion;
                uiValues.versionLoader = tempValues.bootloaderVersion;
                uiValues.versionLoaderWM = tempValues.bootloaderWebMotionVersion;
                uiValues.versionBMHW = tempValues.busmoduleHwVersion;
                // The hardware id is shown in hexadecimal behind a "0x" prefix. Example: a byte
                // value of 16 is shown as "0x10".
                uiValues.versionBMHWID = tempValues.busmoduleHardwareID.ToString("X2").Insert(0, "0x");
                uiValues.versionBMSW = tempValues.busmoduleSwVersion;
                uiValues.versionBMType = XenaxData.getBusModulType(tempValues.busmoduleSystemID);

                data.VersionInfos = uiValues;
                data.CmdAnswerF9Xvi48 = tempValues;
            }
        }

        /// <summary>
        /// Reads the name from up to 32 bytes at offset 97 of a D2 answer, which must be at least
        /// 129 bytes long, and stops at the first 0x00 or 0xFF. "AX1" followed by 0x00 gives a
        /// three-byte name, and a full field gives 32.
        /// </summary>
        private string processDataD2(byte[] data) {
            byte[] nameArray = new byte[32], nameArrayFit = new byte[32];
            int y = 0;

            Buffer.BlockCopy(data, 97, nameArray, 0, 32);
            for (y = 0; y < nameArray.Length; y++) {
                if (nameArray[y] == 0x00 || nameArray[y] == 0xff) {
                    break;
                }
                nameArrayFit[y] = nameArray[y];
            }

            System.Array.Resize(ref nameArrayFit, y);
            return Encoding.UTF8.GetString(nameArrayFit);
        }

        /// <summary>
        /// Splits a tdol reply on commas, CR, LF and '&gt;' and keeps fields 0, 1, 2 and 5 to 9.
        /// Position and temperature are decimal. The other fields are hex and become strings of
        /// binary digits, four per hex digit, so "A3" becomes "10100011". The ...Byte arrays hold
        /// those digits as ASCII '0' and '1' for fillTreeView. A non-hex character or fewer than
        /// ten fields throws to the caller.
        /// </summary>
        private XenaxData.commandAnswerTDOL processDataTDOL(string data) {
            string[] cmdAnswerSplit;
            char[] charSeparators = new char[] { ',', '\r', '\n', '>' };
            XenaxData.commandAnswerTDOL temp;
            temp = new XenaxData.commandAnswerTDOL();

            temp.cmdAnswerTDOL = data;

            cmdAnswerSplit = data.Split(charSeparators);
            temp.motPosition = Convert.ToInt32(cmdAnswerSplit[0]);
            temp.motTemp = Convert.ToInt32(cmdAnswerSplit[1]);
            temp.tpsr = String.Join(string.Empty, cmdAnswerSplit[2].Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
            // Drops the first six binary digits, so eight hex digits become 32 digits and then 26.
            temp.tpsr = temp.tpsr.Remove(0, 6);
            temp.tpsrByte = Encoding.UTF8.GetBytes(temp.tpsr);
            temp.inputs = String.Join(string.Empty, cmdAnswerSplit[5].Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
            temp.outputs = cmdAnswerSplit[6];
            // Outputs longer than two characters lose their first six characters before
            // conversion, so a field of 8 hex digits keeps its last two.
            if (cmdAnswerSplit[6].Length > 2) {
                cmdAnswerSplit[6] = cmdAnswerSplit[6].Remove(0, 6);
            }
            temp.outputs = String.Join(string.Empty, cmdAnswerSplit[6].Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
            temp.canOpenControlWord = String.Join(string.Empty, cmdAnswerSplit[7].Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
            temp.canOpenControlWordByte = Encoding.UTF8.GetBytes(temp.canOpenControlWord);
            temp.canOpenStatusWord = String.Join(string.Empty, cmdAnswerSplit[8].Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
            temp.canOpenStatusWordByte = Encoding.UTF8.GetBytes(temp.canOpenStatusWord);
            temp.Error = cmdAnswerSplit[9];
            return temp;
        }

        /// <summary>
        /// Queries ver, verb, vers, verl and stver and takes fixed token positions from each reply;
        /// a reply starting with "?" leaves its fields unchanged. Split keeps the empty tokens
        /// between adjacent separators, so the positions count those too and depend on the exact
        /// spacing of each reply. Values not overwritten keep what processDataF9 stored.
        /// </summary>
        private XenaxData.versionInfos getVersionInfos(NetworkStream networkStream, XenaxData.versionInfos tempVersionInfos) {
            string[] cmdRecv;
            char[] charSep = new char[] { ',', '>', ':', ' ', '\r', '\n' };

            cmdRecv = sendCmd("ver", networkStream).Split(charSep);
            if (!cmdRecv[0].Equals("?")) {
                tempVersionInfos.versionFW = cmdRecv[5];
            }
            cmdRecv = sendCmd("verb", networkStream).Split(charSep);
            if (!cmdRecv[0].Equals("?")) {
                tempVersionInfos.versionBMSW = cmdRecv[18];
                tempVersionInfos.versionBMHW = cmdRecv[23];
                tempVersionInfos.versionBMType = XenaxData.getBusModulType(Convert.ToByte(cmdRecv[9], 16));
                tempVersionInfos.versionBMHWID = cmdRecv[13];
            }
            cmdRecv = sendCmd("vers", networkStream).Split(charSep);
            if (!cmdRecv[0].Equals("?")) {
                tempVersionInfos.versionSMU = cmdRecv[4];
            }
            cmdRecv = sendCmd("verl", networkStream).Split(charSep);
            if (!cmdRecv[0].Equals("?")) {
                tempVersionInfos.versionLoader = cmdRecv[3];
            }
            cmdRecv = sendCmd("stver", networkStream).Split(charSep);
            if (!cmdRecv[0].Equals("?")) {
                tempVersionInfos.versionSignateq = cmdRecv[4];
            }
            return tempVersionInfos;
        }

        /// <summary>
        /// Runs off the UI thread. Every selected Online row is set Busy and handed to setNewIP on
        /// its own task, and the worker waits for all of them before setting setIPFinish. Rows not
        /// Online are left alone; with none, nothing is written and the flag stays clear. Tasks
        /// fill the array from its last slot down, which has no effect on when they run.
        /// </summary>
        private void backgroundWorkerSetIP_DoWork(object sender, DoWorkEventArgs e) {
            int rowCounter = 0, rowCounterMinusOneForList = 0;
            Task[] taskArray;

            IEnumerable<XenaxData> selectedRows = listXenax.Where(row => row.Select && row.State == XenaxData.XenaxState.Online);
            rowCounter = selectedRows.Count();
            if (rowCounter > 0) {
                rowCounterMinusOneForList = rowCounter - 1;
                taskArray = new Task[rowCounter];
                // selectedRows is evaluated again here. Each row is tested before it is set Busy,
                // so the rows reached are the ones counted above.
                foreach (XenaxData row in selectedRows) {
                    row.State = XenaxData.XenaxState.Busy;
                    taskArray[rowCounterMinusOneForList] = Task.Factory.StartNew(setNewIP, row);
                    rowCounterMinusOneForList--;
                }
                Task.WaitAll(taskArray);
                this.setIPFinish = true;
            }
        }

        /// <summary>
        /// Every selected row is unticked and locked.
        /// </summary>
        private void backgroundWorkerSetIP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            progressBar.Style = ProgressBarStyle.Blocks;
            activateViewElement();
            this.Cursor = System.Windows.Forms.Cursors.Default;

            int i = dataGridView.Rows.Count - 1;
            for (; i >= 0; i--) {
                if ((bool)dataGridView.Rows[i].Cells["Select"].Value == true) {
                    dataGridView.Rows[i].Cells["Select"].Value = false;
                    dataGridView.Rows[i].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Writes the new configuration of one row, on a task. Rows with an edited mask, name or
        /// tree value, or added by address, use the FD command, or FA when the address is
        /// unchanged, built over the row's F9 answer. Other rows send the FC packet by broadcast,
        /// with no answer read. Both paths then ping the target address up to 20 times and query it
        /// for an F7 answer, marking the row ConfigChange, NotReachable or Error. An empty new
        /// address targets the current address.
        /// </summary>
        private void setNewIP(object row) {
            new Ping();
            UdpClient udpClient;
            XenaxData localRow = (XenaxData)row;
            Byte[] receiveBytes;
            Byte[] sendBytes = localRow.CmdAnswerF9;
            Byte[] sendBytesD4 = localRow.CmdAnswerD2;
            Byte[] name = new Byte[4];
            Byte[] sendCommandFCTemp;
            int counter = 0;

            String ipAddress;
            bool ipNotChanged = false;
            updateTableStatusCallback uiUpd = new updateTableStatusCallback(updateTableStatus);
            udpClient = getUdpClient();
            if (udpClient == null) {
                localRow.State = XenaxData.XenaxState.Error;
                dataGridView.Invoke(uiUpd, localRow);
                return;
            } else {
                if (String.IsNullOrEmpty(localRow.NewIPAddress)) {
                    ipAddress = localRow.IpAddress;
                    ipNotChanged = true;
                } else {
                    ipAddress = localRow.NewIPAddress;
                }
                // The new address bytes and the last two MAC bytes go into the row's CmdSetIpFC
                // buffers, which the FC path reads and from which newIP is built.
                Buffer.BlockCopy(System.Net.IPAddress.Parse(ipAddress).GetAddressBytes(), 0, localRow.CmdSetIpFC.newIPAddress, 0, 4);
                Buffer.BlockCopy(localRow.CmdAnswerF7.macAddress, 4, localRow.CmdSetIpFC.macAddressPart, 0, 2);

                System.Net.IPAddress newIP = new System.Net.IPAddress(localRow.CmdSetIpFC.newIPAddress);
                IPEndPoint recvIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
                IPEndPoint sendIpEndPointBroadcast = new IPEndPoint(IPAddress.Broadcast, UDP_CONFIG_SOCKET);
                IPEndPoint sendIpEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(localRow.IpAddress), UDP_CONFIG_SOCKET);
                IPEndPoint sendIpEndPointNewIP = new IPEndPoint(newIP, UDP_CONFIG_SOCKET);
                // Five seconds per answer for the write and the query below.
                udpClient.Client.ReceiveTimeout = 5000;
                //For Xvi75 ig the update was not successful, it is not possible to use fd, so use the old fc command
                if (localRow.UseFDCommand || localRow.SetManual) {
                    // FA when the address stays, FD when it changes; both are answered with FB.
                    if (ipNotChanged) {
                        Buffer.BlockCopy(sendCommandFA, 0, sendBytes, 0, 4);
                    } else {
                        Buffer.BlockCopy(sendCommandFD, 0, sendBytes, 0, 4);
                    }
                    // The layout matches the one processDataF9 read: new address at 4, host bits
                    // at 10, gateway at 16. xPort rows put a two-byte host-order port at 24. Other
                    // rows put a big-endian port at 20, a big-endian baud rate at 24, and the
                    // name, zero-padded to 16 bytes, at 80.
                    Buffer.BlockCopy(localRow.CmdSetIpFC.newIPAddress, 0, sendBytes, 4, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(getHostBits(localRow.SubNetMask)), 0, sendBytes, 10, 1);
                    if (localRow.IsXPort) {
                        // A changed xPort name is sent first, in the D2 answer with a C2 header
                        // and the name zero-padded to 32 bytes at offset 97, and it must be
                        // answered with B2.
                        if (localRow.UseC2Command) {
                            Buffer.BlockCopy(sendCommandC2noReboot, 0, sendBytesD4, 0, 4);
                            Byte[] nameTemp = Encoding.UTF8.GetBytes(localRow.Namen);
                            System.Array.Resize(ref nameTemp, 32);
                            Buffer.BlockCopy(nameTemp, 0, sendBytesD4, 97, nameTemp.Length);
                        }
                        Buffer.BlockCopy(localRow.CmdAnswerF9xPort.gwAddress, 0, sendBytes, 16, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes(localRow.CmdAnswerF9xPort.socketPort), 0, sendBytes, 24, 2);
                    } else {
                        Buffer.BlockCopy(localRow.CmdAnswerF9Xvi48.gwAddress, 0, sendBytes, 16, 4);
                        Byte[] socketPort = BitConverter.GetBytes(localRow.CmdAnswerF9Xvi48.socketport);
                        Array.Reverse(socketPort);
                        Buffer.BlockCopy(socketPort, 0, sendBytes, 20, 4);
                        Byte[] baudRate = BitConverter.GetBytes(localRow.CmdAnswerF9Xvi48.serialBaudrate);
                        Array.Reverse(baudRate);
                        Buffer.BlockCopy(baudRate, 0, sendBytes, 24, 4);
                        Byte[] ServoID = Encoding.UTF8.GetBytes(localRow.Namen);
                        System.Array.Resize(ref ServoID, 16);
                        Buffer.BlockCopy(ServoID, 0, sendBytes, 80, ServoID.Length);
                    }

                    try {
                        if (localRow.UseC2Command && localRow.IsXPort) {
                            udpClient.Send(sendBytesD4, sendBytesD4.Length, sendIpEndPoint);
                            receiveBytes = udpClient.Receive(ref recvIpEndPoint);
                            if (receiveBytes[3] != 0xb2) {
                                throw new WrongCommandException("Wrong command C2 answer");
                            }
                        }
                        udpClient.Send(sendBytes, sendBytes.Length, sendIpEndPoint);
                        receiveBytes = udpClient.Receive(ref recvIpEndPoint);

                        // Any answer other than FB leaves the row through the catch below.
                        if (receiveBytes[3] != 0xFB) {
                            throw new WrongCommandException("Wrong command FD answer");
                        }

                        // Byte 2 of the FB answer is 0 on success and otherwise picks the message.
                        // On success, TryPing with no argument is tried up to 21 times before the
                        // common wait below.
                        if (receiveBytes[2] == 0x00) {
                            do {
                                if (localRow.TryPing()) {
                                    break;
                                }
                            } while (counter++ < 20);
                        } else {
                            switch (receiveBytes[2]) {
                                case 0x01: {
                                        throw new WrongCommandException(@"Invalid socket number");
                                    }
                                case 0x02: {
                                        throw new WrongCommandException(@"Invalid subnet mask");
                                    }
                                case 0x04: {
                                        throw new WrongCommandException(@"Invalid UART Baudrate");
                                    }
                                default: {
                                        throw new WrongCommandException(@"Several values are malconfigured");
                                    }
                            }
                        }
                    } catch (Exception e) {
                        localRow.State = XenaxData.XenaxState.Error;
                        dataGridView.Invoke(uiUpd, localRow);
                        if (e is SocketException) {
                            SocketException error = e as SocketException;
                            if (error.ErrorCode == 10060) {
                                GUIHelper.ShowError(@"XENAX® not reachable, no change executed");
                            } else {
                                GUIHelper.ShowError(error.Message);
                            }
                            udpClient.Close();
                            return;
                        } else if (e is WrongCommandException) {
                            this.Invoke((MethodInvoker)(() => {
                                richTextBoxErrorDetail.AppendText(@">Error: " + e.Message +
                                                                  @" from IP: " + localRow.IpAddress);
                            }));
                            udpClient.Close();
                            return;
                        }
                    }
                } else {
                    // xPort rows use the FC header and others its noReboot variant. The packet
                    // carries the header, the 8-byte block at 4, the last two MAC bytes at 14 and
                    // the new address at 16.
                    sendCommandFCTemp = localRow.IsXPort ? sendCommandFC : sendCommandFCnoReboot;
                    Buffer.BlockCopy(sendCommandFCTemp, 0, localRow.CmdSetIpFC.sendData, 0, 4);
                    Buffer.BlockCopy(cmdIPSetup, 0, localRow.CmdSetIpFC.sendData, 4, 8);
                    Buffer.BlockCopy(localRow.CmdSetIpFC.macAddressPart, 0, localRow.CmdSetIpFC.sendData, 14, 2);
                    Buffer.BlockCopy(localRow.CmdSetIpFC.newIPAddress, 0, localRow.CmdSetIpFC.sendData, 16, 4);
                    // Sent to the broadcast address; no answer is read, so the ping below is the
                    // only check on this path.
                    udpClient.Send(localRow.CmdSetIpFC.sendData, localRow.CmdSetIpFC.sendData.Length, sendIpEndPointBroadcast);
                }
                counter = 0;

                // counter ends at 1 if the first ping answers and at 21 after 20 failed pings. 20
                // or more marks the row NotReachable and resets counter, so the finally block
                // below cannot turn it into ConfigChange.
                while (counter++ < 20 && !localRow.TryPing(ipAddress)) {
                }
                if (counter >= 20) {
                    localRow.State = XenaxData.XenaxState.NotReachable;
                    counter = 0;
                }
                // xPort rows are asked with F6 and others with F2, both at the new address; both
                // commands are four bytes long.
                sendCommandFCTemp = localRow.IsXPort ? sendCommandF6noReboot : sendCommandF2noReboot;
                udpClient.Send(sendCommandFCTemp, sendCommandF6noReboot.Length, sendIpEndPointNewIP);

                try {
                    receiveBytes = new byte[30];
                    receiveBytes = udpClient.Receive(ref recvIpEndPoint);
                    if (receiveBytes[3] != 0xf7) {
                        throw new WrongCommandException(@"Could not retrieve command answer F7");
                    }
                } catch (SocketException e) {
                    if (e.ErrorCode != 10060) {
                        localRow.State = XenaxData.XenaxState.Error;
                        counter = 0;
                        GUIHelper.ShowError(e.Message);
                    }
                } catch (WrongCommandException e) {
                    localRow.State = XenaxData.XenaxState.Error;
                    counter = 0;
                    GUIHelper.ShowError(e.Message + @" from IP: " + localRow.IpAddress);
                } finally {
                    // A positive counter means the ping answered and no error reset it, so a
                    // timed-out F7 query alone still ends in ConfigChange.
                    if (counter > 0) {
                        localRow.State = XenaxData.XenaxState.ConfigChange;
                    }
                    dataGridView.Invoke(uiUpd, localRow);
                    udpClient.Close();
                }
            }
        }

        /// <summary>
        /// Uploads a WebMotion image to a controller by TFTP under the name WEB1. The file named by
        /// fileName[0][0] is copied from its first "CoB1" marker into memory and sent in octet
        /// mode. The task then waits on transFinishEv, which the finish or error callback sets. A
        /// file without the marker marks the row ErrorWM with no transfer.
        /// </summary>
        private void updateWebMotion(object startObj) {
            loadDataStartObj localStartObj = (loadDataStartObj)startObj;
            updateTableStatusCallback uiUpd = new updateTableStatusCallback(updateTableStatus);

            // TFTP
            TftpClient tftpClient = new TftpClient(localStartObj.row.IpAddress);
            // Upload only prepares the transfer; it starts with upload.Start once the handlers and
            // context are set.
            ITftpTransfer upload = tftpClient.Upload("WEB1");

            Stream lxiStream = new FileStream(localStartObj.fileName[0][0], FileMode.Open, FileAccess.Read, FileShare.Read);
            Stream cobStream = new MemoryStream();

            if (this.searchCoBStart(lxiStream, cobStream)) {
                upload.OnProgress += tftp_transfer_OnProgress;
                upload.OnFinished += tftp_transfer_OnFinshed;
                upload.OnError += tftp_transfer_OnError;
                upload.TransferMode = TftpTransferMode.octet;
                // The start object rides along as UserContext so each callback finds the row and
                // its event.
                upload.UserContext = localStartObj;

                // Start TFTP upload of WebMotion
                localStartObj.row.State = XenaxData.XenaxState.WmUpdate;
                localStartObj.row.Progress = 0;
                dataGridView.Invoke(uiUpd, localStartObj.row);
                upload.Start(cobStream);
                // Blocks this task until tftp_transfer_OnFinshed or tftp_transfer_OnError sets the
                // event.
                localStartObj.transFinishEv.WaitOne();
                dataGridView.Invoke(uiUpd, localStartObj.row);
            } else {
                localStartObj.row.State = XenaxData.XenaxState.ErrorWM;
                dataGridView.Invoke(uiUpd, localStartObj.row);
            }
            cobStream.Close();
        }

        /// <summary>
        /// Scans byte by byte for 'C', 'o', 'B', '1', and a mismatch restarts the match. On a match
        /// the position goes back four bytes so the copy starts with the marker itself: a marker
        /// ending at position 104 is copied from 100. The copy is rewound for reading, and the
        /// source is closed on both outcomes.
        /// </summary>
        private bool searchCoBStart(Stream lxiFile, Stream cobFile) {
            char[] coB = new char[] { 'C', 'o', 'B', '1' };
            int idx = 0;
            do {
                if (Convert.ToChar(lxiFile.ReadByte()).Equals(coB[idx])) {
                    if (idx == (coB.Length - 1)) {
                        lxiFile.Seek((lxiFile.Position - coB.Length), SeekOrigin.Begin);
                        lxiFile.CopyTo(cobFile);
                        cobFile.Seek(0, SeekOrigin.Begin);
                        lxiFile.Close();
                        return true;
                    }
                    idx++;
                } else {
                    idx = 0;
                }
            } while (lxiFile.Position < lxiFile.Length);
            lxiFile.Close();
            return false;
        }

        /// <summary>
        /// Integer percentage from the TFTP library's counters: 512 of 2048 bytes gives 25.
        /// </summary>
        private void tftp_transfer_OnProgress(ITftpTransfer transfer, TftpTransferProgress progress) {
            var startObj = (loadDataStartObj)transfer.UserContext;
            startObj.row.Progress = (progress.TransferredBytes * 100) / progress.TotalBytes;
        }

        /// <summary>
        /// Logs through Invoke, marks the row ErrorWM and releases updateWebMotion.
        /// </summary>
        private void tftp_transfer_OnError(ITftpTransfer transfer, TftpTransferError error) {
            var startObj = (loadDataStartObj)transfer.UserContext;
            this.Invoke((MethodInvoker)(() => {
                richTextBoxErrorDetail.Visible = true;
                richTextBoxErrorDetail.AppendText(">Error: From " + startObj.row.IpAddress.ToString() + ":  " + error.ToString() + Environment.NewLine);
            }));
            startObj.row.State = XenaxData.XenaxState.ErrorWM;
            startObj.transFinishEv.Set();
        }

        /// <summary>
        /// Marks success and releases updateWebMotion, which then refreshes the row in the grid.
        /// </summary>
        private void tftp_transfer_OnFinshed(ITftpTransfer transfer) {
            loadDataStartObj startObj = (loadDataStartObj)transfer.UserContext;
            startObj.row.State = XenaxData.XenaxState.WebMotionUpdateFinish;
            startObj.transFinishEv.Set();
        }

        /// <summary>
        /// Commits a Select check box at once, so CellValueChanged fires on the click rather than
        /// when the cell is left.
        /// </summary>
        private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            if (dataGridView.Columns[dataGridView.CurrentCell.ColumnIndex].Name.Equals("Select")) {
                if (dataGridView.IsCurrentCellDirty) {
                    dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Acts on Select changes only for rows whose Status cell is white, the healthy states in
        /// updateTableStatus. Unticking clears the new address and its colours, and unticks the
        /// header box when no row stays ticked. Ticking an Online row fills the "a.b.c.x"
        /// placeholder. Any change to Namen marks the name as changed for the check in
        /// btn_SetNewIP_Click.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            XenaxData row = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
            if (dataGridView.Columns[e.ColumnIndex].Name == "Select" &&
                dataGridView.Rows[e.RowIndex].Cells[@"Status"].Style.BackColor == System.Drawing.Color.White) { //for unchecking a the device was removed
                if ((bool)dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == false) {
                    dataGridView.Rows[e.RowIndex].Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.White;
                    dataGridView.Rows[e.RowIndex].Cells["SubNetMask"].Style.BackColor = System.Drawing.Color.White;
                    row.NewIPAddress = string.Empty;
                    if (dataGridView.Rows.Cast<DataGridViewRow>().All(gridRow => (bool)gridRow.Cells["Select"].Value == false)) {
                        headerCheckBox.Checked = false;
                    }
                } else if (((bool)dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == true) && (row.State == XenaxData.XenaxState.Online)) {
                    Byte[] ipBytes = row.IpEndpoint.Address.GetAddressBytes();
                    row.NewIPAddress = ipBytes[0] + "." + ipBytes[1] + "." + ipBytes[2] + ".x";
                }
            }
            if (dataGridView.Columns[e.ColumnIndex].Name.Equals("Namen")) {
                nameChanged[row.MACAddress] = true;
            }
        }

        /// <summary>
        /// Validates an edit before it is committed. A new address is taken only for rows with a
        /// white Status: empty clears it, a valid one ticks the row, and anything else unticks the
        /// row and turns the cell red but keeps the text so Write Config reports it. A valid mask
        /// that differs from the current one sets UseFDCommand, while an empty or invalid mask
        /// unticks the row. A changed name sets UseFDCommand and UseC2Command, which setNewIP reads
        /// to choose its commands.
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (dataGridView.Columns[e.ColumnIndex].Name.Equals("NewIPAddress") &&
                dataGridView.Rows[e.RowIndex].Cells[@"Status"].Style.BackColor == System.Drawing.Color.White) {
                XenaxData row = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
                if (String.IsNullOrEmpty(e.FormattedValue.ToString())) {
                    row.NewIPAddress = e.FormattedValue.ToString();
                    dataGridView.Rows[e.RowIndex].Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.White;
                } else {
                    if (isIP(e.FormattedValue.ToString())) {
                        row.Select = true;
                        row.NewIPAddress = e.FormattedValue.ToString();
                        dataGridView.Rows[e.RowIndex].Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.White;
                    } else {
                        row.Select = false;
                        row.NewIPAddress = e.FormattedValue.ToString();
                        dataGridView.Rows[e.RowIndex].Cells["NewIPAddress"].Style.BackColor = System.Drawing.Color.Red;
                    }
                }
            } else if (dataGridView.Columns[e.ColumnIndex].Name.Equals("SubNetMask")) {
                XenaxData row = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
                if (String.IsNullOrEmpty(e.FormattedValue.ToString())) {
                    row.Select = false;
                    row.NewIPAddress = String.Empty;
                    row.SubNetMask = e.FormattedValue.ToString();
                    dataGridView.Rows[e.RowIndex].Cells["SubNetMask"].Style.BackColor = System.Drawing.Color.White;
                } else {
                    if (isIP(e.FormattedValue.ToString())) {
                        if (!row.SubNetMask.Equals(e.FormattedValue)) {
                            row.UseFDCommand = true;
                        }
                        row.Select = true;
                        row.SubNetMask = e.FormattedValue.ToString();
                        dataGridView.Rows[e.RowIndex].Cells["SubNetMask"].Style.BackColor = System.Drawing.Color.White;
                    } else {
                        row.Select = false;
                        row.SubNetMask = e.FormattedValue.ToString();
                        dataGridView.Rows[e.RowIndex].Cells["SubNetMask"].Style.BackColor = System.Drawing.Color.Red;
                    }
                }
            } else if (dataGridView.Columns[e.ColumnIndex].Name.Equals("Namen")) {
                XenaxData row = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
                if (!row.Namen.Equals(e.FormattedValue)) {
                    row.UseFDCommand = true;
                    row.UseC2Command = true;
                }
            }
        }

        /// <summary>
        /// Clears any row error text once an edit ends.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            dataGridView.Rows[e.RowIndex].ErrorText = String.Empty;
        }

        /// <summary>
        /// Entering an editable cell starts editing at once, with the caret after the existing
        /// text, and entering the new-address cell ticks the row. After a configuration write
        /// nothing happens here.
        /// </summary>
        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e) {
            if (!dataGridView.CurrentCell.ReadOnly && !setIPFinish) {
                if (dataGridView.Columns[e.ColumnIndex].Name.Equals("NewIPAddress")) {
                    dataGridView.Rows[e.RowIndex].Cells["Select"].Value = true;
                }
                if (dataGridView.CurrentCell.EditType == typeof(DataGridViewTextBoxEditingControl)) {
                    dataGridView.BeginEdit(false);
                    if (!String.IsNullOrEmpty(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString())) {
                        ((TextBox)dataGridView.EditingControl).SelectionStart = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length;
                    }
                }
            }
        }

        /// <summary>
        /// Before a configuration write the current address is a link; afterwards the new address
        /// of a ConfigChange row is. Process.Start with a URL opens the default browser. When that
        /// raises Win32Exception, xdg-open on Unix or IExplore.exe elsewhere is started with the
        /// URL.
        /// </summary>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex != -1) {
                if (dataGridView.Columns[e.ColumnIndex].Name.Equals("IpAddress") && !setIPFinish) {
                    XenaxData row = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
                    string url = "http://" + row.IpAddress;
                    try {
                        Process.Start(url);
                    } catch (System.ComponentModel.Win32Exception) {
                        Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "IExplore.exe", url);
                    }
                    dataGridView.CurrentCell.Style.ForeColor = System.Drawing.Color.Blue;
                } else if (dataGridView.Columns[e.ColumnIndex].Name.Equals("NewIPAddress") && setIPFinish) {
                    XenaxData row = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
                    if (row.State == XenaxData.XenaxState.ConfigChange) {
                        string url = "http://" + row.NewIPAddress;
                        try {
                            Process.Start(url);
                        } catch (System.ComponentModel.Win32Exception) {
                            Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "IExplore.exe", url);
                        }
                        dataGridView.CurrentCell.Style.ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor exactly where dataGridView_CellContentClick would open a page, and
        /// records the row under the pointer for the context menu. Header cells, with row index -1,
        /// are not recorded.
        /// </summary>
        private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e) {
            if (dataGridView.Columns[e.ColumnIndex].Name.Equals("IpAddress") && !setIPFinish) {
                dataGridView.Cursor = Cursors.Hand;
            } else {
                if (dataGridView.Columns[e.ColumnIndex].Name.Equals("NewIPAddress") && setIPFinish) {
                    if (e.RowIndex >= 0) {
                        XenaxData row = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
                        if (String.IsNullOrEmpty(row.NewIPAddress) || row.State != XenaxData.XenaxState.ConfigChange) {
                            dataGridView.Cursor = Cursors.Default;
                        } else {
                            dataGridView.Cursor = Cursors.Hand;
                        }
                    }
                } else {
                    dataGridView.Cursor = Cursors.Default;
                }
            }
            if (e.RowIndex != -1) {
                rowUnderMouse = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
            }
        }

        private void dataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
            dataGridView.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the tree for the row being entered. For online, finished and identifying rows,
        /// the TCP details are read again first, except for bootloader rows, and a failed read adds
        /// the TCP port busy node. This is a network exchange on the UI thread each time a row is
        /// entered, which the menu handlers block while rows change.
        /// </summary>
        private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (!this.blockRowEnter) {
                treeView.Nodes.Clear();
                if (searchFinish) {
                    XenaxData xenaxData = dataGridView.Rows[e.RowIndex].DataBoundItem as XenaxData;
                    if (xenaxData.State == XenaxData.XenaxState.Online ||
                        xenaxData.State == XenaxData.XenaxState.OnlineBootloader ||
                        xenaxData.State == XenaxData.XenaxState.FwUpdateFinish ||
                        xenaxData.State == XenaxData.XenaxState.ApplDownloadFinish ||
                        xenaxData.State == XenaxData.XenaxState.WebMotionUpdateFinish ||
                        xenaxData.State == XenaxData.XenaxState.Ident) {
                        bool portBusy = true;
                        if (xenaxData.State != XenaxData.XenaxState.OnlineBootloader) {
                            portBusy = !getTCPInfoFromXENAX(xenaxData);
                        }
                        fillTreeView(xenaxData, portBusy);
                    }
                }
            }
        }

        /// <summary>
        /// Binds listXenax through a BindingSource with column generation off, so only these nine
        /// columns appear. DataPropertyName links a column to the XenaxData property it shows,
        /// while Name is the key for Cells lookups.
        /// </summary>
        private void initDataGridView() {
            dataGridSource = new BindingSource(listXenax, null);

            dataGridView.AutoGenerateColumns = false;
            dataGridView.AutoSize = true;
            dataGridView.DataSource = dataGridSource;

            SelectBox.DataPropertyName = "Select";
            SelectBox.Name = "Select";
            SelectBox.HeaderText = "";
            SelectBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            SelectBox.Resizable = DataGridViewTriState.False;
            SelectBox.Width = 21;

            TypeBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            TypeBox.DataPropertyName = "Type";
            TypeBox.Name = "Type";
            TypeBox.HeaderText = "Type";
            TypeBox.ReadOnly = true;

            Namen.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Namen.DataPropertyName = "Namen";
            Namen.Name = "Namen";
            Namen.HeaderText = "Name";

            IpAddress.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            IpAddress.DataPropertyName = "IpAddress";
            IpAddress.Name = "IpAddress";
            IpAddress.HeaderText = "IP address";
            IpAddress.ReadOnly = true;

            MACAddress.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            MACAddress.DataPropertyName = "MACAddress";
            MACAddress.Name = "MACAddress";
            MACAddress.HeaderText = "MAC address";
            MACAddress.ReadOnly = true;

            NewIPAddress.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            NewIPAddress.DataPropertyName = "NewIPAddress";
            NewIPAddress.Name = "NewIPAddress";
            NewIPAddress.HeaderText = "new IP address";


            SubNetMask.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            SubNetMask.DataPropertyName = "SubNetMask";
            SubNetMask.Name = "SubNetMask";
            SubNetMask.HeaderText = "Subnet mask";

            Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Status.DataPropertyName = "Status";
            Status.Name = "Status";
            Status.HeaderText = "State";
            Status.ReadOnly = true;

            Progress.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Progress.Resizable = DataGridViewTriState.False;
            Progress.DataPropertyName = "Progress";
            Progress.Name = "Progress";
            Progress.HeaderText = "Progress";
            Progress.ReadOnly = true;

            dataGridView.Columns.AddRange(new DataGridViewColumn[] { SelectBox, TypeBox, Namen, IpAddress, MACAddress,
                NewIPAddress, SubNetMask, Status, Progress });
            dataGridView.RowTemplate.Resizable = DataGridViewTriState.False;
        }

        /// <summary>
        /// Runs on the UI thread for each broadcast answer. A row whose firmware state is "BO"
        /// becomes OnlineBootloader with no new address; others become Online with a placeholder
        /// such as "192.168.1.x". The grid is sorted by address after each add. The row's name is
        /// registered as unchanged under its MAC, written as two-digit upper-case hex joined by
        /// hyphens, like 00-1A-2B-3C-4D-5E.
        /// </summary>
        private void updateTableSearch(IPEndPoint ip, XenaxData.commandAnswerF7 cmdAF7) {
            Byte[] ipBytes = new byte[32];

            XenaxData xenaxData;
            if (cmdAF7.fwState.Equals("BO")) {
                xenaxData = new XenaxData(dataGridView, ip, cmdAF7.macAddress, XenaxData.XenaxState.OnlineBootloader);
                xenaxData.NewIPAddress = String.Empty;
            } else {
                xenaxData = new XenaxData(dataGridView, ip, cmdAF7.macAddress, XenaxData.XenaxState.Online);
                ipBytes = ip.Address.GetAddressBytes();
                xenaxData.NewIPAddress = ipBytes[0] + "." + ipBytes[1] + "." + ipBytes[2] + ".x";
            }

            xenaxData.CmdAnswerF7 = cmdAF7;
            xenaxData.Type = cmdAF7.id;
            listXenax.Add(xenaxData);
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);

            nameChanged[String.Join("-", Array.ConvertAll(cmdAF7.macAddress, x => x.ToString("X2")))] = false;
        }

        /// <summary>
        /// Colours the Status cell and locks or unlocks cells for the row's current state, and it
        /// must run on the UI thread. Error and NotReachable also untick the row, and NotReachable
        /// locks the whole row. Finished updates and identification empty and lock the address,
        /// mask and name cells, while backup results unlock them. States with no case leave the row
        /// as it is.
        /// </summary>
        private void updateTableStatus(XenaxData xenaxData) {
            var tableRow = dataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(rw => rw.DataBoundItem == xenaxData);

            DataGridViewCell statusCell = tableRow.Cells["Status"];
            DataGridViewCell newIpCell = tableRow.Cells["NewIPAddress"];
            DataGridViewCell selectCell = tableRow.Cells["Select"];
            DataGridViewCell namenCell = tableRow.Cells["Namen"];
            DataGridViewCell systemCell = tableRow.Cells["SubNetMask"];

            if (tableRow.DataBoundItem != xenaxData) {
                return;
            }

            switch (xenaxData.State) {
                case XenaxData.XenaxState.Error:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Red;
                        statusCell.ToolTipText = "it was not possible to receive all data from the XENAX, or write data to the XENAX";
                        xenaxData.Select = false;
                        break;
                    }
                case XenaxData.XenaxState.ErrorWM:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Red;
                        statusCell.ToolTipText = "WebMotion update failed";
                        break;
                    }
                case XenaxData.XenaxState.ErrorFW:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Red;
                        statusCell.ToolTipText = "Firmware update failed";
                        break;
                    }
                case XenaxData.XenaxState.ErrorAppl:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Red;
                        statusCell.ToolTipText = "Application download failed";
                        break;
                    }
                case XenaxData.XenaxState.Rebooting:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Orange;
                        statusCell.ToolTipText = "Controller will reboot shortly.";
                        break;
                    }
                case XenaxData.XenaxState.Online:
                case XenaxData.XenaxState.OnlineBootloader:
                case XenaxData.XenaxState.FwUpdate:
                case XenaxData.XenaxState.WmUpdate:
                case XenaxData.XenaxState.ApplDownload:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.White;
                        break;
                    }
                case XenaxData.XenaxState.NotReachable:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Orange;
                        statusCell.ToolTipText = "XENAX® not reachable\n"
                          + "Possibly you searched in the wrong subnetz or\n" +
                                                 "it is turned off";
                        xenaxData.Select = false;
                        // The grid cell is unticked directly as well, and the locked row cannot be
                        // ticked again.
                        tableRow.Cells["Select"].Value = false;
                        tableRow.ReadOnly = true;
                        break;
                    }
                case XenaxData.XenaxState.ConfigChange:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Green;
                        statusCell.ToolTipText = "configuration has been changed successfully";
                        break;
                    }
                case XenaxData.XenaxState.WebMotionUpdateFinish:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Green;
                        statusCell.ToolTipText = "WebMotion update completed successfully";
                        newIpCell.ReadOnly = true;
                        newIpCell.Value = string.Empty;
                        systemCell.ReadOnly = true; 
                        namenCell.ReadOnly = true;
                        break;
                    }
                case XenaxData.XenaxState.FwUpdateFinish:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Green;
                        statusCell.ToolTipText = "Firmware update completed successfully";
                        newIpCell.ReadOnly = true;
                        newIpCell.Value = string.Empty;
                        systemCell.ReadOnly = true;
                        namenCell.ReadOnly = true;
                        break;
                    }
                case XenaxData.XenaxState.ApplDownloadFinish:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Green;
                        statusCell.ToolTipText = "Application download completed successfully";
                        newIpCell.ReadOnly = true;
                        newIpCell.Value = string.Empty;
                        systemCell.ReadOnly = true;
                        namenCell.ReadOnly = true;
                        break;
                    }
                case XenaxData.XenaxState.ApplBackup:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.White;
                        newIpCell.ReadOnly = true;
                        systemCell.ReadOnly = true;
                        namenCell.ReadOnly = true;
                        break;
                    }
                case XenaxData.XenaxState.ApplBackupSaved:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Green;
                        newIpCell.ReadOnly = false;
                        systemCell.ReadOnly = false;
                        namenCell.ReadOnly = false;
                        break;
                    }
                case XenaxData.XenaxState.ApplBackupNSaved:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Orange;
                        newIpCell.ReadOnly = false;
                        systemCell.ReadOnly = false;
                        namenCell.ReadOnly = false;
                        break;
                    }
                case XenaxData.XenaxState.Ident:
                    {
                        statusCell.Style.BackColor = System.Drawing.Color.Yellow;
                        newIpCell.ReadOnly = true;
                        newIpCell.Value = string.Empty;
                        systemCell.ReadOnly = true;
                        namenCell.ReadOnly = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Space on the header box applies it just like a click.
        /// </summary>
        private void headerCheckBox_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Space) {
                headerCheckBoxClick((CheckBox)sender);
            }
        }

        private void headerCheckBox_MouseClick(object sender, MouseEventArgs e) {
            headerCheckBoxClick((CheckBox)sender);
        }

        /// <summary>
        /// Copies the header box's Checked value into every row's Select cell. The resulting
        /// CellValueChanged events clear or fill the new addresses row by row.
        /// </summary>
        private void headerCheckBoxClick(CheckBox HCheckBox) {
            foreach (DataGridViewRow row in dataGridView.Rows) {
                ((DataGridViewCheckBoxCell)row.Cells["Select"]).Value = HCheckBox.Checked;
            }
        }

        /// <summary>
        /// Centres the box over the header of column 0. A 21-pixel-wide cell and a 15-pixel box
        /// give an offset of (21 - 15) / 2 + 1 = 4.
        /// </summary>
        private void setLocationHeaderCheckbox() {
            Rectangle rect = dataGridView.GetCellDisplayRectangle(0, -1, true);
            Point HCheckBoxPoint = new Point();
            HCheckBoxPoint.X = rect.Location.X + (rect.Width - headerCheckBox.Width) / 2 + 1;
            HCheckBoxPoint.Y = rect.Location.Y + (rect.Height - headerCheckBox.Height) / 2 + 1;
            headerCheckBox.Location = HCheckBoxPoint;
            headerCheckBox.Visible = true;
        }

        /// <summary>
        /// The box is a child of the grid, so its location is in grid coordinates. It stays hidden
        /// until setLocationHeaderCheckbox places it.
        /// </summary>
        private void addHeaderCheckbox() {
            headerCheckBox = new CheckBox();
            headerCheckBox.Size = new Size(15, 15);
            headerCheckBox.BackColor = System.Drawing.SystemColors.Control;
            headerCheckBox.Visible = false;
            headerCheckBox.MouseClick += new MouseEventHandler(headerCheckBox_MouseClick);
            headerCheckBox.KeyUp += new KeyEventHandler(headerCheckBox_KeyUp);
            dataGridView.Controls.Add(headerCheckBox);
        }

        /// <summary>
        /// Starts label editing only for child nodes outside the fixed read-only groups, and never
        /// for a row in bootloader state. treeView_AfterLabelEdit switches label editing off again.
        /// </summary>
        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            XenaxData xenaxData = dataGridView.CurrentRow.DataBoundItem as XenaxData;

            if (treeView.SelectedNode != null &&
                 treeView.SelectedNode.Parent != null &&
                 !xenaxData.CmdAnswerF7.fwState.Equals("BO")) {
                if (treeView.SelectedNode.Parent.Name.Equals("nodeBusModule") ||
                    treeView.SelectedNode.Parent.Name.Equals("nodeSubnetmask") ||
                    treeView.SelectedNode.Parent.Name.Equals("nodeVersion") ||
                    treeView.SelectedNode.Parent.Name.Equals("nodeSMU") ||
                    treeView.SelectedNode.Parent.Name.Equals("nodeSignateq") ||
                    treeView.SelectedNode.Parent.Name.Equals("nodeXENAXState") ||
                    treeView.SelectedNode.Parent.Name.Equals("nodeLicense")) {
                    return;
                }
                treeView.LabelEdit = true;
                e.Node.BeginEdit();
            }
        }

        /// <summary>
        /// Applies an edited tree value to the current row. A gateway must be a valid address, a
        /// socket port must parse as Int16, so 40000 is rejected, and a baud rate must parse as
        /// Int32. A rejected value cancels the edit and marks the node red. An accepted value is
        /// stored in the matching parsed view, and UseFDCommand makes the next Write Config send
        /// it. A null label means the edit was cancelled.
        /// </summary>
        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (e.Label == null) {
                e.CancelEdit = true;
                treeView.LabelEdit = false;
            } else {
                if (dataGridView.CurrentRow != null) {
                    XenaxData xenaxData = dataGridView.CurrentRow.DataBoundItem as XenaxData;
                    XenaxData.commandAnswerF9Xvi48 xenaxParams = xenaxData.CmdAnswerF9Xvi48;
                    XenaxData.commandAnswerF9xPort xPortParameters = xenaxData.CmdAnswerF9xPort;
                    if (e.Label.Length > 0) {
                        if (e.Node.Parent.Name.Equals("nodeGateway")) {
                            if (!isIP(e.Label)) {
                                e.Node.EndEdit(true);
                                e.Node.BackColor = System.Drawing.Color.Red;
                                treeView.LabelEdit = false;
                                return;
                            }
                            if (xenaxData.IsXPort) {
                                xPortParameters.gwAddress = System.Net.IPAddress.Parse(e.Label).GetAddressBytes();
                            } else {
                                xenaxParams.gwAddress = System.Net.IPAddress.Parse(e.Label).GetAddressBytes(); 
                            }
                            e.Node.BackColor = System.Drawing.Color.White;
                        } else if (e.Node.Parent.Name.Equals("nodeSocketPort")) {
                            Int16 parsedValue;
                            if (Int16.TryParse(e.Label, out parsedValue)) {
                                if (xenaxData.IsXPort) {
                                    xPortParameters.socketPort = parsedValue;
                                } else {
                                    xenaxParams.socketport = parsedValue;
                                }
                                xenaxData.SocketPort = parsedValue;
                                e.Node.BackColor = System.Drawing.Color.White;
                            } else {
                                e.Node.EndEdit(true);
                                e.Node.BackColor = System.Drawing.Color.Red;
                                treeView.LabelEdit = false;
                                return;
                            }
                        } else if (e.Node.Parent.Name.Equals("nodeSerialBaud")) {
                            int parsedValue;
                            if (Int32.TryParse(e.Label, out parsedValue)) {
                                xenaxParams.serialBaudrate = parsedValue;
                                e.Node.BackColor = System.Drawing.Color.White;
                            } else {
                                e.Node.EndEdit(true);
                                e.Node.BackColor = System.Drawing.Color.Red;
                                treeView.LabelEdit = false;
                                return;
                            }
                        }
                        // Both views are written back whichever one changed, so the other keeps
                        // its values.
                        xenaxData.CmdAnswerF9Xvi48 = xenaxParams;
                        xenaxData.CmdAnswerF9xPort = xPortParameters;
                        xenaxData.UseFDCommand = true;
                        e.Node.EndEdit(false);
                        treeView.LabelEdit = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree for one row. The fixed nodes are cleared first so none is still
        /// attached, then all are added and each without data is removed. xPort rows show their
        /// xPort version and mask and no license; other rows show a mask, and a license only for id
        /// "48". The state group needs a tdol answer and a firmware version other than the literal
        /// "Version". Its bit lists appear only from firmware major 4, the text before the first
        /// dot, so "4.12" qualifies.
        /// </summary>
        private void fillTreeView(XenaxData xenaxData, bool portBusy=false) {
            treeView.Nodes.Clear();
            treeView.Nodes.AddRange(new TreeNode[] { nodeVersion, nodeBusModule, nodeSMU, nodeSignateq, nodeXENAXState,
                                                     nodeLicense, nodeSubnetmask, nodeTCPBusy });

            // The busy node stays only when the caller reports that the TCP read failed.
            if (!portBusy) {
                treeView.Nodes["nodeTCPBusy"].Remove();
            }
            //versions
            treeView.Nodes["nodeVersion"].Nodes.Clear();
            treeView.Nodes["nodeBusModule"].Nodes.Clear();
            treeView.Nodes["nodeSMU"].Nodes.Clear();
            treeView.Nodes["nodeSignateq"].Nodes.Clear();
            treeView.Nodes["nodeXENAXState"].Nodes.Clear();
            treeView.Nodes["nodeLicense"].Nodes.Clear();
            treeView.Nodes["nodeSubnetmask"].Nodes.Clear();


            // Groups whose values were never read are removed, so a controller with no SMU version
            // shows no SMU group.
            if (xenaxData.VersionInfos.versionSMU != null) {
                treeView.Nodes["nodeSMU"].Nodes.Add("Software Version " + xenaxData.VersionInfos.versionSMU);
                treeView.Nodes["nodeSMU"].Expand();
            } else {
                treeView.Nodes["nodeSMU"].Remove();
            }
            if (xenaxData.VersionInfos.versionSignateq != null) {
                treeView.Nodes["nodeSignateq"].Nodes.Add("Software Version " + xenaxData.VersionInfos.versionSignateq);
                treeView.Nodes["nodeSignateq"].Expand();
            } else {
                treeView.Nodes["nodeSignateq"].Remove();
            }
            if (xenaxData.IsXPort) {
                treeView.Nodes["nodeVersion"].Nodes.Add("xPort Fw Version " + xenaxData.CmdAnswerF7.version);
                treeView.Nodes["nodeSubnetmask"].Nodes.Add(getSubnetmask(xenaxData.CmdAnswerF9xPort.hostBits));
                treeView.Nodes["nodeSubnetmask"].Expand();
                treeView.Nodes["nodeLicense"].Remove();
            } else {
                if (xenaxData.CmdAnswerF7.id.Equals("48")) {
                    treeView.Nodes["nodeLicense"].Nodes.Add(xenaxData.Licence);
                    treeView.Nodes["nodeLicense"].Expand();
                } else {
                    treeView.Nodes["nodeLicense"].Remove();
                }
                treeView.Nodes["nodeSubnetmask"].Nodes.Add(getSubnetmask(xenaxData.CmdAnswerF9Xvi48.hostBits));
                treeView.Nodes["nodeSubnetmask"].Expand();
            }
            if (xenaxData.VersionInfos.versionFW != null) {
                treeView.Nodes["nodeVersion"].Nodes.Add("Firmware Version " + xenaxData.VersionInfos.versionFW);
            }
            if (xenaxData.VersionInfos.versionWM != null) {
                treeView.Nodes["nodeVersion"].Nodes.Add("WebMotion Version " + xenaxData.VersionInfos.versionWM);
            }
            if (xenaxData.VersionInfos.versionLoader != null) {
                treeView.Nodes["nodeVersion"].Nodes.Add("Bootloader Version " + xenaxData.VersionInfos.versionLoader);
            }
            if (xenaxData.VersionInfos.versionLoaderWM != null) {
                treeView.Nodes["nodeVersion"].Nodes.Add("UpdateGUI Version " + xenaxData.VersionInfos.versionLoaderWM);
            }
            treeView.Nodes["nodeVersion"].Expand();

            //Busmodule
            if (xenaxData.VersionInfos.versionBMType != null && xenaxData.VersionInfos.versionBMType != "Unknown") {
                treeView.Nodes["nodeBusModule"].Nodes.Add("Type " + xenaxData.VersionInfos.versionBMType);
                treeView.Nodes["nodeBusModule"].Nodes.Add("Hardware ID " + xenaxData.VersionInfos.versionBMHWID);
                treeView.Nodes["nodeBusModule"].Nodes.Add("Software Version " + xenaxData.VersionInfos.versionBMSW);
                treeView.Nodes["nodeBusModule"].Nodes.Add("Hardware Version " + xenaxData.VersionInfos.versionBMHW);
                treeView.Nodes["nodeBusModule"].Expand();
            } else {
                treeView.Nodes["nodeBusModule"].Remove();
            }

            //xenax State values
            if (xenaxData.CmdAnswerTDOL.cmdAnswerTDOL != null && xenaxData.VersionInfos.versionFW != "Version" && xenaxData.VersionInfos.versionFW != null) {
                treeView.Nodes["nodeXENAXState"].Nodes.Add("Pos. " + xenaxData.CmdAnswerTDOL.motPosition.ToString());
                treeView.Nodes["nodeXENAXState"].Nodes.Add("Temp. " + xenaxData.CmdAnswerTDOL.motTemp.ToString());
                treeView.Nodes["nodeXENAXState"].Nodes.Add("Inputs: " + xenaxData.CmdAnswerTDOL.inputs);
                treeView.Nodes["nodeXENAXState"].Nodes.Add("Outputs: " + xenaxData.CmdAnswerTDOL.outputs);
                if (xenaxData.CmdAnswerTDOL.canOpenControlWord != null && Convert.ToInt32(xenaxData.VersionInfos.versionFW.Split(new Char[] { '.' })[0]) >= 4) {
                    string tempNode = "canOpenControlWord", tempString = tempNode + ": " + xenaxData.CmdAnswerTDOL.canOpenControlWord;
                    treeView.Nodes["nodeXENAXState"].Nodes.Add(tempNode, tempString);
                    // Index 15 of the 16-digit word is its least significant bit, so the children
                    // run from bit 0 upward.
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[15] }) + " Switch");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[14] }) + " Enable voltage");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[13] }) + " Quick stop");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[12] }) + " Enable operation");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[11] }) + " Not used");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[10] }) + " Not used");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[9] }) + " Not used");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[8] }) + " Fault reset");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[7] }) + " Halt");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[6] }) + " operation mode-specific");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[5] }) + " reserved");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[4] }) + " manufacturer-specific");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[3] }) + " manufacturer-specific");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[2] }) + " manufacturer-specific");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[1] }) + " manufacturer-specific");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenControlWordByte[0] }) + " manufacturer-specific");
                }
                if (xenaxData.CmdAnswerTDOL.canOpenStatusWord != null && Convert.ToInt32(xenaxData.VersionInfos.versionFW.Split(new Char[] { '.' })[0]) >= 4) {
                    string tempNode = "canOpenStatusWord", tempString = tempNode + ": " + xenaxData.CmdAnswerTDOL.canOpenStatusWord;
                    treeView.Nodes["nodeXENAXState"].Nodes.Add(tempNode, tempString);
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[15] }) + " ready to switch on");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[14] }) + " switch on");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[13] }) + " operation enabled");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[12] }) + " fault");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[11] }) + " voltage enabled");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[10] }) + " quick stop");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[9] }) + " switch on disabled");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[8] }) + " warning");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[7] }) + " manufacturer-specific");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[6] }) + " remote");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[5] }) + " Soft-Limit speed reached");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[4] }) + " Soft-Limit position reached");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[3] }) + " Not used");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[2] }) + " Not used");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[1] }) + " manufacturer-specific");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.canOpenStatusWordByte[0] }) + " manufacturer-specific");
                }
                if (xenaxData.CmdAnswerTDOL.tpsr != null && Convert.ToInt32(xenaxData.VersionInfos.versionFW.Split(new Char[] { '.' })[0]) >= 4) {
                    string tempNode = "tpsr", tempString = tempNode + ": " + xenaxData.CmdAnswerTDOL.tpsr;
                    treeView.Nodes["nodeXENAXState"].Nodes.Add(tempNode, tempString);
                    // With 8 hex digits, tpsr keeps 26 binary digits after processDataTDOL, so
                    // index 25 is its lowest bit.
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[25] }) + " Error");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[24] }) + " Ref");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[23] }) + " In motion");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[22] }) + " In position");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[21] }) + " End of program");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[20] }) + " In force");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[19] }) + " In sector");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[18] }) + " Force in sector");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[17] }) + " Inverter voltage");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[16] }) + " End of gantry init");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[15] }) + " Limit switch left");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[14] }) + " Limit switch right");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[13] }) + " Emergency exit, remain power on");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[12] }) + " Emergency exit, power off");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[11] }) + " Force calibration active");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[10] }) + " I force limit reached");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[9] }) + " STO primed/hit");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[8] }) + " SS1 primed/hit");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[7] }) + " SS2 primed");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[6] }) + " SS2 hit");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[5] }) + " SLS primed");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[4] }) + " SLS speed hit");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[3] }) + " SLS position hit");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[2] }) + " Warning");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[1] }) + " Information");
                    treeView.Nodes["nodeXENAXState"].Nodes[tempNode].Nodes.Add(System.Text.Encoding.ASCII.GetString(new byte[] { xenaxData.CmdAnswerTDOL.tpsrByte[0] }) + " Phasing done");
                }
                treeView.Nodes["nodeXENAXState"].Nodes.Add("Error: " + xenaxData.CmdAnswerTDOL.Error);
                treeView.Nodes["nodeXENAXState"].Expand();
            } else {
                treeView.Nodes["nodeXENAXState"].Remove();
            }
        }

        /// <summary>
        /// The Names are the keys fillTreeView uses in Nodes[...] and the values
        /// treeView_NodeMouseDoubleClick compares against; the Texts are the labels shown.
        /// </summary>
        private void treeViewInit() {
            nodeVersion.Name = "nodeVersion";
            nodeVersion.Text = @"Version";
            nodeBusModule.Name = "nodeBusModule";
            nodeBusModule.Text = @"Bus module";
            nodeSMU.Name = "nodeSMU";
            nodeSMU.Text = @"SMU";
            nodeSignateq.Name = "nodeSignateq";
            nodeSignateq.Text = @"SIGNATEQ®";
            nodeXENAXState.Name = "nodeXENAXState";
            nodeXENAXState.Text = @"XENAX State";
            nodeLicense.Name = "nodeLicense";
            nodeLicense.Text = @"License";
            nodeSubnetmask.Name = "nodeSubnetmask";
            nodeSubnetmask.Text = @"Subnet mask";
            nodeTCPBusy.Name = "nodeTCPBusy";
            nodeTCPBusy.Text = @"TCP port busy";
        }

        public static bool isIP(string IP) {
            return Regex.IsMatch(IP, @"^((" + OneIPPlace + @")\.){3}(" + OneIPPlace + @")$\b");
        }

        private int getHostBits(string submask) {
            bool checkRaise = false;
            int value = 0;

            byte[] maskTemp = IPAddress.Parse(submask).GetAddressBytes();
            Array.Reverse(maskTemp);
            BitArray tmpBit = new BitArray(maskTemp);
            for (int i = 0; i < tmpBit.Length; i++) {
                if (tmpBit[i] == false) {
                    value++;
                    if (checkRaise == true) {
                        value = 42;
                        break;
                    }
                } else {
                    checkRaise = true;
                }
            }

            return value;
        }

        private string getSubnetmask(string ipAdd) {
            byte[] ipBytes = IPAddress.Parse(ipAdd).GetAddressBytes();
            int i = 0;
            uint ipInt = (uint)(ipBytes[i++] << 24);
            ipInt += (uint)(ipBytes[i++] << 16);
            ipInt += (uint)(ipBytes[i++] << 8);
            ipInt += (uint)(ipBytes[i++]);

            if (ipInt >= uint.MinValue && ipInt <= 2147483647) {
                return "255.0.0.0";
            } else if (ipInt >= 2147483648 && ipInt <= 3221225471) {
                return "255.255.0.0";
            } else if (ipInt >= 3221225472 && ipInt <= uint.MaxValue) {
                return "255.255.255.0";
            }
            return String.Empty;
        }

        /// <summary>
        /// Shifts an all-ones value left once per host bit, so 8 gives 0xFFFFFF00, shown as
        /// 255.255.255.0. Because the shifts are single-bit, 32 or more host bits give 0.0.0.0. The
        /// bytes are reversed because BitConverter returns the low byte first on a little-endian
        /// machine, while IPAddress expects the first octet first.
        /// </summary>
        private string getSubnetmask(byte hostbits) {
            uint submask = uint.MaxValue;
            byte[] temp = new byte[4];

            for (uint i = hostbits; i > 0; i--) {
                submask = submask << 1;
            }

            temp = BitConverter.GetBytes(submask);
            Array.Reverse(temp);
            return new System.Net.IPAddress(temp).ToString();
        }

        /// <summary>
        /// Disables every control that could start a second operation while one runs;
        /// activateViewElement re-enables exactly this list.
        /// </summary>
        private void deactivateViewElement() {
            dataGridView.Enabled = false;
            checkListBoxSelectIP.Enabled = false;
            treeView.Enabled = false;
            textBox_IncIP.Enabled = false;
            btn_SearchXENAX.Enabled = false;
            btn_SetNewIP.Enabled = false;
            btn_IncrementIP.Enabled = false;
            btn_Update.Enabled = false;
            btn_AppBackup.Enabled = false;
            btn_Ident.Enabled = false;
            btn_AddDevice.Enabled = false;
            hamburgerButtonMainMenu.Enabled = false;
        }

        private void activateViewElement() {
            dataGridView.Enabled = true;
            checkListBoxSelectIP.Enabled = true;
            treeView.Enabled = true;
            textBox_IncIP.Enabled = true;
            btn_SearchXENAX.Enabled = true;
            btn_SetNewIP.Enabled = true;
            btn_IncrementIP.Enabled = true;
            btn_Update.Enabled = true;
            btn_AppBackup.Enabled = true;
            btn_Ident.Enabled = true;
            btn_AddDevice.Enabled = true;
            hamburgerButtonMainMenu.Enabled = true;
        }

        /// <summary>
        /// Collects the addresses of Ethernet and Wi-Fi interfaces that are up, leaving out IPv6,
        /// so the list holds IPv4 addresses only.
        /// </summary>
        private void checkAvailableNIC() {
            NetworkInterface[] networkInterface = NetworkInterface.GetAllNetworkInterfaces();
            if (networkInterface == null || networkInterface.Length < 1) {
                return;
            }
            foreach (NetworkInterface nwInt in networkInterface) {
                UnicastIPAddressInformationCollection uniCast = nwInt.GetIPProperties().UnicastAddresses;
                if (nwInt.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                    nwInt.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) {
                    if (nwInt.OperationalStatus == OperationalStatus.Up && uniCast != null) {
                        foreach (UnicastIPAddressInformation uni in uniCast) {
                            if (uni.Address.AddressFamily != AddressFamily.InterNetworkV6) {
                                availableIPAddress.Add(uni.Address);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the list behave like radio buttons. Checking an entry unchecks the others, with
        /// unchecking set so those unchecks stand, and makes that entry selectedIP. When the user
        /// tries to uncheck the checked entry, the new value is forced back to checked, so it stays
        /// checked. The row highlight is cleared on every check change.
        /// </summary>
        private void checkListBoxSelectIP_ItemCheck(object sender, ItemCheckEventArgs e) {
            checkListBoxSelectIP.SetSelected(e.Index, false);
            if (e.NewValue == CheckState.Checked) {
                unchecking = true;
                for (int i = 0; i < checkListBoxSelectIP.Items.Count; i++) {
                    if (i != e.Index) {
                        checkListBoxSelectIP.SetItemChecked(i, false);
                    } else {
                        selectedIP = (System.Net.IPAddress)checkListBoxSelectIP.Items[e.Index];
                    }
                }
                unchecking = false;
            }
            if (unchecking == false && e.NewValue == CheckState.Unchecked) {
                e.NewValue = CheckState.Checked;
            }
        }

        private void messBoxNewSearch() {
            GUIHelper.ShowInfo("After writing a new configuration a refresh is needed.");
        }

        private void messBoxNoXenax() {
            GUIHelper.ShowInfo("No XENAX® available");
        }

        /// <summary>
        /// Runs an update one UpdateTypes flag per pass, in the order Firmware, WebMotion,
        /// UpdateGUI, Applications, BusModule, FirmwareSMU, FirmwareSIG. Each pass sends its files
        /// to every selected row in batches of MAXNOFUPDATES. Except on Xvi75V8, a pass followed by
        /// a WebMotion or UpdateGUI flag skips its transfer with continue, so the next pass appends
        /// its file to the same list. Both then go in one transfer, typed Firmware when a firmware
        /// file is among them and otherwise UpdateGUI. At the end the tree is refilled and the
        /// controls restored on the UI thread.
        /// </summary>
        private void loadDataToXenaxStart(object upMethod) {
            UpdateTypes xenaxUpdate = (UpdateTypes)upMethod;
            UpdateTypes xenaxUpdateTemp = UpdateTypes.None;
            int rowCounter;
            string type;
            loadDataStartObj startObj;
            List<List<string>> fileName = new List<List<string>>();
            IEnumerable<XenaxData> selectedTypeRows = listXenax.Where(row => row.Select);

            // Type-specific files are read only when every selected row has one of these three
            // types. Any other mix is "mixed", for which the type switches below read no file.
            if (selectedTypeRows.All(r => r.Type == "Xvi75V8")) {
                type = "Xvi75V8";
            } else if (selectedTypeRows.All(r => r.Type == "Xvi75V8S")) {
                type = "Xvi75V8S";
            } else if (selectedTypeRows.All(r => r.Type == "Xvi48V8")) {
                type = "Xvi48V8";
            } else {
                type = "mixed";
            }

            while (xenaxUpdate != UpdateTypes.None) {
                // fileName starts a new list only when no pass is being carried over; a carried
                // pass keeps the files read so far.
                if (xenaxUpdateTemp == UpdateTypes.None) { fileName = new List<List<string>>(); }
                Action<object> localLoadDataAction = loadDataToXenax;
                Task[] loadDataToXenaxTask = new Task[selectedTypeRows.Count()];
                rowCounter = selectedTypeRows.Count() - 1;
                if (xenaxUpdate.HasFlag(UpdateTypes.Firmware)) {
                    switch (type) {
                        case "Xvi75V8":
                            fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.FirmwareXvi75));
                            break;
                        case "Xvi75V8S":
                            fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.FirmwareXvi75S));
                            break;
                        case "Xvi48V8":
                            fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.FirmwareXvi48));
                            break;
                    }
                    // Subtracting a flag that HasFlag has just confirmed removes exactly that bit.
                    xenaxUpdate -= UpdateTypes.Firmware;
                    xenaxUpdateTemp = UpdateTypes.Firmware;
                    // For an Xvi48V8 with Firmware and WebMotion, the first pass reads the
                    // firmware file and continues, the second adds the WebMotion file and keeps
                    // the type Firmware, and one transfer carries both.
                    if ((xenaxUpdate.HasFlag(UpdateTypes.WebMotion) || xenaxUpdate.HasFlag(UpdateTypes.UpdateGUI)) && type != "Xvi75V8") {
                        continue;
                    }
                } else if (xenaxUpdate.HasFlag(UpdateTypes.WebMotion)) {
                    switch (type) {
                        case "Xvi75V8":
                            fileName.Add(new List<string>());
                            fileName[0].Add(InstallerPersistentSettings.WebMotion75);
                            // For Xvi75V8 WebMotion the list holds the file path, not its lines,
                            // because updateWebMotion opens the file itself and sends it by TFTP.
                            localLoadDataAction = updateWebMotion;
                            break;
                        case "Xvi75V8S":
                            fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.WebMotion75S));
                            break;
                        case "Xvi48V8":
                            fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.WebMotion48));
                            break;
                    }
                    xenaxUpdate -= UpdateTypes.WebMotion;
                    if (xenaxUpdateTemp != UpdateTypes.Firmware) { xenaxUpdateTemp = UpdateTypes.WebMotion; }
                    if (xenaxUpdate.HasFlag(UpdateTypes.UpdateGUI) && type != "Xvi75V8") {
                        continue;
                    }
                } else if (xenaxUpdate.HasFlag(UpdateTypes.UpdateGUI)) {
                    switch (type) {
                        case "Xvi75V8S":
                            fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.WebMotionBoot75S));
                            break;
                        case "Xvi48V8":
                            fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.WebMotionBoot48));
                            break;
                    }
                    xenaxUpdate -= UpdateTypes.UpdateGUI;
                    if (xenaxUpdateTemp != UpdateTypes.Firmware) { xenaxUpdateTemp = UpdateTypes.UpdateGUI; }
                } else if (xenaxUpdate.HasFlag(UpdateTypes.Applications)) {
                    // The Applications pass starts with an empty list in element 0; each row's own
                    // file replaces it in the batch loop below.
                    fileName.Add(new List<string>());
                    xenaxUpdate -= UpdateTypes.Applications;
                    xenaxUpdateTemp = UpdateTypes.Applications;
                } else if (xenaxUpdate.HasFlag(UpdateTypes.BusModule)) {
                    fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.Busmodule));
                    xenaxUpdate -= UpdateTypes.BusModule;
                    xenaxUpdateTemp = UpdateTypes.BusModule;
                } else if (xenaxUpdate.HasFlag(UpdateTypes.FirmwareSMU)) {
                    fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.FirmwareSMU));
                    xenaxUpdate -= UpdateTypes.FirmwareSMU;
                    xenaxUpdateTemp = UpdateTypes.FirmwareSMU;
                } else if (xenaxUpdate.HasFlag(UpdateTypes.FirmwareSIG)) {
                    fileName.Add(TransferXENAX.ReadFile(InstallerPersistentSettings.FirmwareSignateq));
                    xenaxUpdate -= UpdateTypes.FirmwareSIG;
                    xenaxUpdateTemp = UpdateTypes.FirmwareSIG;
                }
                List<XenaxData> rows = selectedTypeRows.ToList();

                int i = 0, j = 0;
                // Batches by index. With 20 rows, the first batch runs rows 0 to 14 and the second
                // rows 15 to 19, after which i is 20 and the loop ends.
                while (i < rows.Count) {
                    // The batch size is all remaining rows, at most MAXNOFUPDATES.
                    int nofUpdates = ((rows.Count - i) > MAXNOFUPDATES) ? MAXNOFUPDATES : (rows.Count - i);

                    loadDataToXenaxTask = new Task[nofUpdates];
                    rowCounter = 0;
                    // i restarts at the first row of batch j.
                    i = j * MAXNOFUPDATES;
                    for (; i < (j * MAXNOFUPDATES) + nofUpdates; i++) {
                        startObj = default(loadDataStartObj);
                        startObj.row = rows[i];
                        startObj.upType = xenaxUpdateTemp;
                        // lastUpdate is true only on the final pass, and
                        // transferLoadData_OnFinished sets FwUpdateFinish for firmware-type
                        // transfers only then.
                        startObj.lastUpdate = (xenaxUpdate == UpdateTypes.None) ? true : false;
                        if (xenaxUpdateTemp == UpdateTypes.Applications) {
                            // The outer list is copied for each row just below, so replacing
                            // element 0 for the next row does not change this row's copy.
                            fileName[0] = getMatchingApp(rows[i].IpAddress);
                        }
                        startObj.fileName = new List<List<string>>(fileName);
                        startObj.transFinishEv = new System.Threading.AutoResetEvent(false);

                        // A row with an empty first file gets a no-op task instead, so the array
                        // has no empty slot; for Applications this means no matching file was
                        // found.
                        if (fileName[0].Count > 0) {
                            loadDataToXenaxTask[rowCounter++] = Task.Factory.StartNew(localLoadDataAction, startObj);
                        } else {
                            // Invoke runs synchronously, so the captured startObj still holds this
                            // row when the message is written.
                            this.Invoke((MethodInvoker)(() => {
                                richTextBoxErrorDetail.Visible = true;
                                richTextBoxErrorDetail.AppendText(">Warning: App for controller with IP: " + startObj.row.IpAddress + " not found!\n");

                                startObj.row.State = XenaxData.XenaxState.ErrorAppl;
                            }));
                            loadDataToXenaxTask[rowCounter++] = Task.Factory.StartNew(() => { return; });
                        }
                    }
                    Task.WaitAll(loadDataToXenaxTask);

                    // Pauses before the next batch or pass: 5 s while Applications is still
                    // pending and the type is not Xvi75V8, and 10 s when only FirmwareSMU or only
                    // FirmwareSIG remains.
                    if (xenaxUpdate.HasFlag(UpdateTypes.Applications) && type != "Xvi75V8") {
                        Thread.Sleep(5000);
                    }
                    if (xenaxUpdate == UpdateTypes.FirmwareSMU) {
                        Thread.Sleep(10000);
                    }
                    if (xenaxUpdate == UpdateTypes.FirmwareSIG) {
                        Thread.Sleep(10000);
                    }
                    j++;
                }
                // Clearing xenaxUpdateTemp lets the next pass start a new file list.
                xenaxUpdateTemp = UpdateTypes.None;
            }
            // The tree is refilled for the current row when its state shows a finished update or
            // an online controller.
            XenaxData xenaxObj = dataGridView.CurrentRow.DataBoundItem as XenaxData;
            this.Invoke((MethodInvoker)(() => {
                treeView.Nodes.Clear();
                if (xenaxObj.State == XenaxData.XenaxState.FwUpdateFinish ||
                    xenaxObj.State == XenaxData.XenaxState.ApplDownloadFinish ||
                    xenaxObj.State == XenaxData.XenaxState.WebMotionUpdateFinish ||
                    xenaxObj.State == XenaxData.XenaxState.Online ||
                    xenaxObj.State == XenaxData.XenaxState.OnlineBootloader) {
                    fillTreeView(xenaxObj);
                }
            }));
            this.Invoke((Action)(() => {
                activateViewElement();
            }));
            this.Invoke((Action)(() => {
                progressBar.Style = ProgressBarStyle.Blocks;
            }));
            this.Invoke((Action)(() => {
                Cursor = System.Windows.Forms.Cursors.Default;
            }));
        }

        /// <summary>
        /// Finds application data for one controller among the files in
        /// InstallerPersistentSettings.UpdateApplications, provided the first file's directory
        /// exists. A single file is used for every controller; otherwise the first path in list
        /// order that contains the IP text is used. An empty result means nothing matched, which
        /// the caller logs as a missing app.
        /// </summary>
        private List<string> getMatchingApp(string ip) {
            List<string> res = new List<string>();
            if (Directory.Exists(Path.GetDirectoryName(InstallerPersistentSettings.UpdateApplications[0]))) {
                if (InstallerPersistentSettings.UpdateApplications.Count == 1) {
                    res = TransferXENAX.ReadFile(InstallerPersistentSettings.UpdateApplications[0]);
                } else {
                    foreach (string appName in InstallerPersistentSettings.UpdateApplications) {
                        if (appName.Contains(ip)) {
                            res = TransferXENAX.ReadFile(appName);
                            break;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Runs one transfer for one row and waits for its callback. Application transfers to
        /// non-xPort rows create TransferXENAX with a third argument of true. The row shows
        /// FwUpdate, WmUpdate, ApplDownload or ApplBackup while the transfer runs. When the
        /// callback leaves a finished state, the row shows Rebooting, is pinged up to 101 times and
        /// has its UDP details read again, and the finished state is then restored. None returns
        /// before any transfer starts.
        /// </summary>
        private void loadDataToXenax(object startObj) {
            loadDataStartObj localStartObj = (loadDataStartObj)startObj;
            updateTableStatusCallback uiUpd = new updateTableStatusCallback(updateTableStatus);

            TransferXENAX loadData;
            if (localStartObj.upType == UpdateTypes.Applications ||
                localStartObj.upType == UpdateTypes.BackupApplications) {
                if (!localStartObj.row.IsXPort) {
                    loadData = new TransferXENAX(localStartObj.row.IpAddress, localStartObj.row.SocketPort, true);
                } else {
                    loadData = new TransferXENAX(localStartObj.row.IpAddress, localStartObj.row.SocketPort);
                }
            } else {
                loadData = new TransferXENAX(localStartObj.row.IpAddress, localStartObj.row.SocketPort);
            }
            ITransfer transferLoadData = null;

            localStartObj.row.State = XenaxData.XenaxState.FwUpdate;
            localStartObj.row.Progress = 0;
            switch (localStartObj.upType) {
                case UpdateTypes.Firmware:
                    transferLoadData = loadData.LoadFirmware();
                    break;
                case UpdateTypes.WebMotion:
                case UpdateTypes.UpdateGUI:
                    localStartObj.row.State = XenaxData.XenaxState.WmUpdate;
                    transferLoadData = loadData.LoadFirmware();
                    break;
                case UpdateTypes.Applications:
                    localStartObj.row.State = XenaxData.XenaxState.ApplDownload;
                    transferLoadData = loadData.LoadAppliaction();
                    break;
                case UpdateTypes.BusModule:
                    transferLoadData = loadData.LoadBusmodule();
                    break;
                case UpdateTypes.FirmwareSMU:
                    transferLoadData = loadData.LoadSMU();
                    break;
                case UpdateTypes.FirmwareSIG:
                    transferLoadData = loadData.LoadSignateq();
                    break;
                case UpdateTypes.BackupApplications:
                    localStartObj.row.State = XenaxData.XenaxState.ApplBackup;
                    transferLoadData = loadData.GetApplication();
                    break;
                case UpdateTypes.None:
                    return;
            }
            // Handlers are attached and UserContext set before Start, so the first callback
            // already finds the row and its event.
            transferLoadData.OnProgress += this.transferLoadData_OnProgress;
            transferLoadData.OnFinished += this.transferLoadData_OnFinished;
            transferLoadData.OnError += this.transferLoadData_OnError;
            transferLoadData.UserContext = localStartObj;

            // Start transfer
            dataGridView.Invoke(uiUpd, localStartObj.row);
            transferLoadData.Start(localStartObj.fileName);
            localStartObj.transFinishEv.WaitOne();
            XenaxData.XenaxState actUpdateStatus = localStartObj.row.State;
            // Check if successfull
            if (localStartObj.row.State == XenaxData.XenaxState.ApplDownloadFinish ||
                localStartObj.row.State == XenaxData.XenaxState.WebMotionUpdateFinish ||
                localStartObj.row.State == XenaxData.XenaxState.FwUpdateFinish) {
                localStartObj.row.State = XenaxData.XenaxState.Rebooting;
                dataGridView.Invoke(uiUpd, localStartObj.row);
                int counter = 0;
                do {
                    if (localStartObj.row.TryPing()) {
                        break;
                    }
                } while (counter++ < 100);
                getInfoFromXENAX(localStartObj.row);
            }
            // Restores the state the callback set, since getInfoFromXENAX may have changed it
            // meanwhile.
            localStartObj.row.State = actUpdateStatus;
            dataGridView.Invoke(uiUpd, localStartObj.row);
        }

        /// <summary>
        /// Maps the finished transfer type to a row state and releases the waiting task.
        /// Firmware-type transfers set FwUpdateFinish only on the last pass, so earlier passes keep
        /// their running state and skip the reboot wait. A backup counts itself done in
        /// GetAppProgress and is marked ready unless its data is "n/a".
        /// </summary>
        private void transferLoadData_OnFinished(ITransfer transfer) {
            loadDataStartObj localStartObj = (loadDataStartObj)transfer.UserContext;

            switch (localStartObj.upType) {
                case UpdateTypes.Firmware:
                case UpdateTypes.BusModule:
                case UpdateTypes.FirmwareSMU:
                case UpdateTypes.FirmwareSIG:
                    if (localStartObj.lastUpdate) {
                        localStartObj.row.State = XenaxData.XenaxState.FwUpdateFinish;
                    }
                    break;
                case UpdateTypes.WebMotion:
                case UpdateTypes.UpdateGUI:
                    localStartObj.row.State = XenaxData.XenaxState.WebMotionUpdateFinish;
                    break;
                case UpdateTypes.Applications:
                    localStartObj.row.State = XenaxData.XenaxState.ApplDownloadFinish;
                    break;
                case UpdateTypes.BackupApplications:
                    GetAppProgress();
                    localStartObj.row.State = (localStartObj.fileName[0][0] != "n/a") ?
                        XenaxData.XenaxState.ApplBackupReady : XenaxData.XenaxState.ApplBackupNSaved;
                    break;
                case UpdateTypes.None:
                    return;
            }
            localStartObj.transFinishEv.Set();
        }

        /// <summary>
        /// Logs the error and marks Applications transfers ErrorAppl and every other type, backups
        /// included, ErrorFW, then releases the waiting task.
        /// </summary>
        private void transferLoadData_OnError(ITransfer transfer, TransferXENAXError error) {
            loadDataStartObj startObj = (loadDataStartObj)transfer.UserContext;

            this.Invoke((MethodInvoker)(() => {
                richTextBoxErrorDetail.Visible = true;
                richTextBoxErrorDetail.AppendText(">Error: From " + startObj.row.IpAddress.ToString() + ":  " + error.ToString() + Environment.NewLine);
            }));
            startObj.row.State = (startObj.upType == UpdateTypes.Applications) ? XenaxData.XenaxState.ErrorAppl : XenaxData.XenaxState.ErrorFW;
            if (startObj.upType == UpdateTypes.BackupApplications) {
                // A failed backup delivered no application and still counts as ended.
                startObj.fileName[0].Clear();
                startObj.fileName[0].Add("n/a");
                GetAppProgress();
            }
            startObj.transFinishEv.Set();
        }

        /// <summary>
        /// Progress counted in lines, so 250 of 1000 lines gives 25. Once every line is sent, the
        /// row shows Flashing until the finish or error callback sets its final state.
        /// </summary>
        private void transferLoadData_OnProgress(ITransfer transfer, TransferXENAXProgress progress) {
            loadDataStartObj startObj = (loadDataStartObj)transfer.UserContext;
            startObj.row.Progress = (progress.TransferredLines * 100) / progress.TotalLines;
            if (progress.TransferredLines == progress.TotalLines) {
                startObj.row.State = XenaxData.XenaxState.Flashing;
            }
        }

        /// <summary>
        /// Removes each row and probes its address again, which replaces the row with freshly read
        /// data. setIPFinish stays set only while some row still shows ConfigChange. Leaving the
        /// current cell first ends its edit on its own row: a grid row removed under an edit
        /// hands that edit to the item that moves into its place.
        /// </summary>
        private void Refresh(List<XenaxData> selectedRows) {
            progressBar.Style = ProgressBarStyle.Marquee;
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.deactivateViewElement();
            dataGridView.CurrentCell = null;
            foreach (XenaxData selectedRow in selectedRows) {
                if (listXenax.Remove(selectedRow)) {
                    AddDevice(selectedRow.IpAddress);
                }
            }
            progressBar.Style = ProgressBarStyle.Blocks;
            Cursor = System.Windows.Forms.Cursors.Arrow;
            this.activateViewElement();
            this.setIPFinish= listXenax.Any(r => r.State == XenaxData.XenaxState.ConfigChange);
        }

        /// <summary>
        /// Removing the item from listXenax removes its grid row through the binding. The current
        /// cell is left first, as in Refresh.
        /// </summary>
        private void Remove(List<XenaxData> selectedRows) {
            progressBar.Style = ProgressBarStyle.Marquee;
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.deactivateViewElement();
            dataGridView.CurrentCell = null;
            foreach (XenaxData selectedRow in selectedRows) {
                listXenax.Remove(selectedRow);
            }
            progressBar.Style = ProgressBarStyle.Blocks;
            Cursor = System.Windows.Forms.Cursors.Arrow;
            this.activateViewElement();
        }

        /// <summary>
        /// Ticks exactly the given rows and unticks every other row, so Select &gt; Same Type
        /// leaves only rows of that type ticked.
        /// </summary>
        private void Select(List<XenaxData> selectedRows) {
            progressBar.Style = ProgressBarStyle.Marquee;
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.deactivateViewElement();
            foreach (XenaxData row in listXenax) {
                row.Select = selectedRows.Contains(row) ? true : false;
            }
            progressBar.Style = ProgressBarStyle.Blocks;
            Cursor = System.Windows.Forms.Cursors.Arrow;
            this.activateViewElement();
        }

        /// <summary>
        /// Resets each given row over the text channel, one task per row, and blocks the UI thread
        /// until all have ended. The shared loadDataStartObj is boxed when passed to StartNew, so
        /// each task keeps the row and event set for it. Afterwards, a row that still answers a
        /// ping is marked ErrorFW, and one that does not stays Rebooting.
        /// </summary>
        private void Reboot(List<XenaxData> selectedRows) {
            Task[] tasks = new Task[selectedRows.Count];
            int i = 0;

            progressBar.Style = ProgressBarStyle.Marquee;
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.deactivateViewElement();

            loadDataStartObj datastart = new loadDataStartObj();
            foreach (XenaxData row in listXenax) {
                if (selectedRows.Contains(row)) {
                    row.State = XenaxData.XenaxState.Rebooting;
                    updateTableStatus(row);

                    datastart.row = row;
                    datastart.transFinishEv = new AutoResetEvent(false);
                    datastart.upType = UpdateTypes.None;
                    datastart.fileName = new List<List<string>>();
                    datastart.fileName.Add(new List<string>());
                    datastart.lastUpdate = false;
                    tasks[i++] = Task.Factory.StartNew(RebootTcp, datastart);
                }
            }
            Task.WaitAll(tasks);
            foreach (var row in selectedRows) {
                row.State = (row.TryPing()) ? XenaxData.XenaxState.ErrorFW : XenaxData.XenaxState.Rebooting;
                updateTableStatus(row);
            }
            progressBar.Style = ProgressBarStyle.Blocks;
            Cursor = System.Windows.Forms.Cursors.Arrow;
            this.activateViewElement();
        }

        /// <summary>
        /// Starts a ResetController transfer and blocks until its error or finish callback sets the
        /// event.
        /// </summary>
        private void RebootTcp(object startOb) {
            var startObj = (loadDataStartObj)startOb;

            TransferXENAX transferXENAX = new TransferXENAX(startObj.row.IpAddress, startObj.row.SocketPort);
            ITransfer transferLoadData = transferXENAX.ResetController();

            transferLoadData.UserContext = startObj;
            transferLoadData.OnError += this.RebootTcpOnError;
            transferLoadData.OnFinished += this.RebootTcpOnFinished;
            transferLoadData.Start(startObj.fileName);

            startObj.transFinishEv.WaitOne();
        }

        /// <summary>
        /// Releases RebootTcp first, then writes the error to the log on the UI thread.
        /// </summary>
        private void RebootTcpOnError(ITransfer transfer, TransferXENAXError error) {
            loadDataStartObj xenaxObj = (loadDataStartObj)transfer.UserContext;
            xenaxObj.transFinishEv.Set();
            GUIHelper.InvokeIfRequired(richTextBoxErrorDetail, r => r.Visible = true);
            GUIHelper.InvokeIfRequired(richTextBoxErrorDetail,
                  r => r.AppendText(">Error: From " + xenaxObj.row.IpAddress.ToString() +
                                          ":  " + error.ToString() +
                                           Environment.NewLine));
        }

        /// <summary>
        /// Releases RebootTcp whatever the row state is.
        /// </summary>
        private void RebootTcpOnFinished(ITransfer transfer) {
            loadDataStartObj startObj = (loadDataStartObj)transfer.UserContext;
            if (startObj.row.State == XenaxData.XenaxState.FwUpdateFinish ||
                startObj.row.State == XenaxData.XenaxState.ApplDownloadFinish ||
                startObj.row.State == XenaxData.XenaxState.WebMotionUpdateFinish) {
                startObj.transFinishEv.Set();
            } else {
                startObj.transFinishEv.Set();
            }
        }

        /// <summary>
        /// Sends command 03 to the controller's UDP port, waits 50 ms, and pings up to 76 times
        /// until it answers.
        /// </summary>
        private void RebootUdp(object xenaxObj) {
            XenaxData rowData = xenaxObj as XenaxData;
            UdpClient udpClient;

            udpClient = getUdpClient();
            IPEndPoint sendIpEndPoint = new IPEndPoint(rowData.IpEndpoint.Address, UDP_CONFIG_SOCKET);
            int counter = 0;
            udpClient.Send(sendCommand03, sendCommand03.Length, sendIpEndPoint);
            Thread.Sleep(50);
            do {
                if (rowData.TryPing()) {
                    break;
                }
            } while (counter++ < 75);
        }

        /// <summary>
        /// Shared by the This entry under each of the four context menus; the parent entry's text
        /// picks the action, which is applied to the row last under the pointer. RowEnter is
        /// blocked during the action, and the grid is redrawn and sorted by address afterwards.
        /// </summary>
        private void thisToolStripMenuItem_Click(object sender, EventArgs e) {
            bool blockRowEntertmp = blockRowEnter;
            blockRowEnter = true;
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            List<XenaxData> selectedRows = new List<XenaxData>();
            // Until the pointer has entered a row, rowUnderMouse is null and the list stays empty.
            if (this.rowUnderMouse != null) { selectedRows.Add(this.rowUnderMouse); }

            switch (toolStripMenuItem.OwnerItem.Text) {
                case "Refresh":
                    Refresh(selectedRows);
                    break;
                case "Remove":
                    Remove(selectedRows);
                    break;
                case "Reboot":
                    Reboot(selectedRows);
                    break;
                case "Select":
                    Select(selectedRows);
                    break;
            }
            dataGridView.Refresh();
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);
            blockRowEnter = blockRowEntertmp;
        }

        /// <summary>
        /// Acts on the distinct rows of all highlighted cells, so a row with several highlighted
        /// cells counts once.
        /// </summary>
        private void highlightedToolStripMenuItem_Click(object sender, EventArgs e) {
            bool blockRowEntertmp = blockRowEnter;
            blockRowEnter = true;
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            List<XenaxData> selectedRows = new List<XenaxData>();
            selectedRows = dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(sc => dataGridView.Rows[sc.RowIndex].DataBoundItem as XenaxData).Distinct().ToList();

            switch (toolStripMenuItem.OwnerItem.Text) {
                case "Refresh":
                    Refresh(selectedRows);
                    break;
                case "Remove":
                    Remove(selectedRows);
                    break;
                case "Reboot":
                    Reboot(selectedRows);
                    break;
                case "Select":
                    Select(selectedRows);
                    break;
            }
            dataGridView.Refresh();
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);
            blockRowEnter = blockRowEntertmp;
        }

        /// <summary>
        /// listXenax.ToList() takes a copy, so Remove and Refresh can take items out of listXenax
        /// while walking the copy.
        /// </summary>
        private void allToolStripMenuItem_Click(object sender, EventArgs e) {
            bool blockRowEntertmp = blockRowEnter;
            blockRowEnter = true;
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            List<XenaxData> selectedRows = new List<XenaxData>();

            switch (toolStripMenuItem.OwnerItem.Text) {
                case "Refresh":
                    Refresh(selectedRows = listXenax.ToList());
                    break;
                case "Remove":
                    Remove(selectedRows = listXenax.ToList());
                    break;
                case "Reboot":
                    Reboot(selectedRows = listXenax.ToList());
                    break;
                case "Select":
                    Select(selectedRows = listXenax.ToList());
                    break;
            }
            dataGridView.Refresh();
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);
            blockRowEnter = blockRowEntertmp;
        }

        /// <summary>
        /// Acts on every row except the one under the pointer; only Remove and Select use this
        /// entry.
        /// </summary>
        private void allButThisToolStripMenuItem_Click(object sender, EventArgs e) {
            bool blockRowEntertmp = blockRowEnter;
            blockRowEnter = true;
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            List<XenaxData> selectedRows = new List<XenaxData>();
            selectedRows = listXenax.Where(row => row != this.rowUnderMouse).ToList();

            switch (toolStripMenuItem.OwnerItem.Text) {
                case "Remove":
                    Remove(selectedRows);
                    break;
                case "Select":
                    Select(selectedRows);
                    break;
            }
            dataGridView.Refresh();
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);
            blockRowEnter = blockRowEntertmp;
        }

        /// <summary>
        /// Acts on rows whose Select box is ticked; the Select menu has no such entry.
        /// </summary>
        private void selectedToolStripMenuItem_Click(object sender, EventArgs e) {
            bool blockRowEntertmp = blockRowEnter;
            blockRowEnter = true;
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            List<XenaxData> selectedRows = new List<XenaxData>();
            selectedRows = listXenax.Where(row => row.Select).ToList();

            switch (toolStripMenuItem.OwnerItem.Text) {
                case "Refresh":
                    Refresh(selectedRows);
                    break;
                case "Remove":
                    Remove(selectedRows);
                    break;
                case "Reboot":
                    Reboot(selectedRows);
                    break;
            }
            dataGridView.Refresh();
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);
            blockRowEnter = blockRowEntertmp;
        }

        /// <summary>
        /// Acts on rows of the same Type as the row under the pointer.
        /// </summary>
        private void sameTypeToolStripMenuItem_Click(object sender, EventArgs e) {
            bool blockRowEntertmp = blockRowEnter;
            blockRowEnter = true;
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            List<XenaxData> selectedRows = new List<XenaxData>();
            selectedRows = listXenax.Where(row => row.Type == this.rowUnderMouse.Type).ToList();

            switch (toolStripMenuItem.OwnerItem.Text) {
                case "Refresh":
                    Refresh(selectedRows);
                    break;
                case "Remove":
                    Remove(selectedRows);
                    break;
                case "Reboot":
                    Reboot(selectedRows);
                    break;
                case "Select":
                    Select(selectedRows);
                    break;
            }
            dataGridView.Refresh();
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);
            blockRowEnter = blockRowEntertmp;
        }

        /// <summary>
        /// Acts on rows that are not ticked; under Select this swaps the selection.
        /// </summary>
        private void allButSelectedToolStripMenuItem1_Click(object sender, EventArgs e) {
            bool blockRowEntertmp = blockRowEnter;
            blockRowEnter = true;
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            List<XenaxData> selectedRows = new List<XenaxData>();
            selectedRows = listXenax.Where(row => !row.Select).ToList();

            switch (toolStripMenuItem.OwnerItem.Text) {
                case "Remove":
                    Remove(selectedRows);
                    break;
                case "Select":
                    Select(selectedRows);
                    break;
            }
            dataGridView.Refresh();
            dataGridView.Sort(IpAddress, ListSortDirection.Ascending);
            blockRowEnter = blockRowEntertmp;
        }

        /// <summary>
        /// Having a handler, even an empty one, keeps the grid from showing its default error
        /// dialog when a cell value cannot be formatted or committed.
        /// </summary>
        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e) {

        }

        /// <summary>
        /// Shows the main menu at the pointer only while the controls are enabled, so it cannot
        /// open during a long operation.
        /// </summary>
        private void hamburgerButton1_Click(object sender, EventArgs e) {
            if (this.hamburgerButtonMainMenu.Enabled) {
                this.contextMenuStripMain.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Dispatches on the item text. After the configuration dialog closes, setTimeouts re-reads
        /// the network speed.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e) {
            switch ((sender as ToolStripMenuItem).Text) {
                case @"Configure...":
                {
                    Configure_Ethernet_Installer configForm = new Configure_Ethernet_Installer();
                    configForm.ShowDialog();
                    setTimeouts();
                    break;
                }
                case @"About...":
                {
                    About_Form aboutForm = new About_Form();
                    aboutForm.ShowDialog();
                    break;
                }    
            }
        }

        /// <summary>
        /// Disposes the components container, which holds the two context menus, before the base
        /// form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets layout and text, and wires all event handlers named in this
        /// class. The four context menu groups reuse the same handlers by scope, and those handlers
        /// read OwnerItem.Text to pick the action.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XENAX_Ethernet_Installer_App));
            this.backgroundWorkerSearch = new System.ComponentModel.BackgroundWorker();
            this.btn_SetNewIP = new System.Windows.Forms.Button();
            this.backgroundWorkerSetIP = new System.ComponentModel.BackgroundWorker();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.checkListBoxSelectIP = new System.Windows.Forms.CheckedListBox();
            this.textBox_IncIP = new System.Windows.Forms.TextBox();
            this.btn_IncrementIP = new System.Windows.Forms.Button();
            this.treeView = new System.Windows.Forms.TreeView();
            this.groupBoxUpdate = new System.Windows.Forms.GroupBox();
            this.btn_AppBackup = new System.Windows.Forms.Button();
            this.btn_Update = new System.Windows.Forms.Button();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.btn_Ident = new System.Windows.Forms.Button();
            this.btn_SearchXENAX = new System.Windows.Forms.Button();
            this.groupBoxSearchIdent = new System.Windows.Forms.GroupBox();
            this.btn_AddDevice = new System.Windows.Forms.Button();
            this.groupBoxSelectNIC = new System.Windows.Forms.GroupBox();
            this.processStartupdate = new System.Diagnostics.Process();
            this.richTextBoxErrorDetail = new System.Windows.Forms.RichTextBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStripGridView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.allButThisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allButSelectedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sameTypeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thisToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightedToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectedToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.sameTypeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thisToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightedToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.sameTypeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.allButSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameTypeToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelDataGridView = new System.Windows.Forms.Panel();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hamburgerButtonMainMenu = new XENAX_Ethernet_Installer.GUI.HamburgerButton();
            this.groupBoxUpdate.SuspendLayout();
            this.groupBoxConfig.SuspendLayout();
            this.groupBoxSearchIdent.SuspendLayout();
            this.groupBoxSelectNIC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuStripGridView.SuspendLayout();
            this.panelDataGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.contextMenuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorkerSearch
            // 
            this.backgroundWorkerSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSearch_DoWork);
            this.backgroundWorkerSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSearch_RunWorkerCompleted);
            // 
            // btn_SetNewIP
            // 
            this.btn_SetNewIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_SetNewIP.ForeColor = System.Drawing.Color.Black;
            this.btn_SetNewIP.Location = new System.Drawing.Point(6, 17);
            this.btn_SetNewIP.Name = "btn_SetNewIP";
            this.btn_SetNewIP.Size = new System.Drawing.Size(75, 23);
            this.btn_SetNewIP.TabIndex = 3;
            this.btn_SetNewIP.Text = "Write Config";
            this.btn_SetNewIP.UseVisualStyleBackColor = true;
            this.btn_SetNewIP.Click += new System.EventHandler(this.btn_SetNewIP_Click);
            // 
            // backgroundWorkerSetIP
            // 
            this.backgroundWorkerSetIP.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSetIP_DoWork);
            this.backgroundWorkerSetIP.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSetIP_RunWorkerCompleted);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 617);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(247, 23);
            this.progressBar.TabIndex = 16;
            // 
            // checkListBoxSelectIP
            // 
            this.checkListBoxSelectIP.CheckOnClick = true;
            this.checkListBoxSelectIP.FormattingEnabled = true;
            this.checkListBoxSelectIP.Location = new System.Drawing.Point(6, 17);
            this.checkListBoxSelectIP.Name = "checkListBoxSelectIP";
            this.checkListBoxSelectIP.Size = new System.Drawing.Size(234, 49);
            this.checkListBoxSelectIP.TabIndex = 9;
            this.checkListBoxSelectIP.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkListBoxSelectIP_ItemCheck);
            // 
            // textBox_IncIP
            // 
            this.textBox_IncIP.Location = new System.Drawing.Point(168, 17);
            this.textBox_IncIP.Name = "textBox_IncIP";
            this.textBox_IncIP.Size = new System.Drawing.Size(118, 20);
            this.textBox_IncIP.TabIndex = 5;
            // 
            // btn_IncrementIP
            // 
            this.btn_IncrementIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_IncrementIP.ForeColor = System.Drawing.Color.Black;
            this.btn_IncrementIP.Location = new System.Drawing.Point(87, 17);
            this.btn_IncrementIP.Name = "btn_IncrementIP";
            this.btn_IncrementIP.Size = new System.Drawing.Size(75, 23);
            this.btn_IncrementIP.TabIndex = 4;
            this.btn_IncrementIP.Text = "IP Increment";
            this.btn_IncrementIP.UseVisualStyleBackColor = true;
            this.btn_IncrementIP.Click += new System.EventHandler(this.btn_IncrementIP_Click);
            // 
            // treeView
            // 
            this.treeView.Location = new System.Drawing.Point(13, 161);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(246, 369);
            this.treeView.TabIndex = 11;
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // groupBoxUpdate
            // 
            this.groupBoxUpdate.Controls.Add(this.btn_AppBackup);
            this.groupBoxUpdate.Controls.Add(this.btn_Update);
            this.groupBoxUpdate.ForeColor = System.Drawing.Color.Orange;
            this.groupBoxUpdate.Location = new System.Drawing.Point(567, 103);
            this.groupBoxUpdate.Name = "groupBoxUpdate";
            this.groupBoxUpdate.Size = new System.Drawing.Size(168, 46);
            this.groupBoxUpdate.TabIndex = 14;
            this.groupBoxUpdate.TabStop = false;
            this.groupBoxUpdate.Text = "Update and Backup";
            // 
            // btn_AppBackup
            // 
            this.btn_AppBackup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_AppBackup.ForeColor = System.Drawing.Color.Black;
            this.btn_AppBackup.Location = new System.Drawing.Point(87, 17);
            this.btn_AppBackup.Name = "btn_AppBackup";
            this.btn_AppBackup.Size = new System.Drawing.Size(75, 23);
            this.btn_AppBackup.TabIndex = 18;
            this.btn_AppBackup.Text = "App Backup";
            this.btn_AppBackup.UseVisualStyleBackColor = true;
            this.btn_AppBackup.Click += new System.EventHandler(this.btn_AppBackup_Click);
            // 
            // btn_Update
            // 
            this.btn_Update.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Update.ForeColor = System.Drawing.Color.Black;
            this.btn_Update.Location = new System.Drawing.Point(6, 17);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(75, 23);
            this.btn_Update.TabIndex = 17;
            this.btn_Update.Text = "Update";
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // groupBoxConfig
            // 
            this.groupBoxConfig.Controls.Add(this.btn_SetNewIP);
            this.groupBoxConfig.Controls.Add(this.btn_IncrementIP);
            this.groupBoxConfig.Controls.Add(this.textBox_IncIP);
            this.groupBoxConfig.ForeColor = System.Drawing.Color.Orange;
            this.groupBoxConfig.Location = new System.Drawing.Point(265, 103);
            this.groupBoxConfig.Name = "groupBoxConfig";
            this.groupBoxConfig.Size = new System.Drawing.Size(296, 46);
            this.groupBoxConfig.TabIndex = 13;
            this.groupBoxConfig.TabStop = false;
            this.groupBoxConfig.Text = "Configuration";
            // 
            // btn_Ident
            // 
            this.btn_Ident.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Ident.ForeColor = System.Drawing.Color.Black;
            this.btn_Ident.Location = new System.Drawing.Point(164, 17);
            this.btn_Ident.Name = "btn_Ident";
            this.btn_Ident.Size = new System.Drawing.Size(75, 23);
            this.btn_Ident.TabIndex = 2;
            this.btn_Ident.Text = "Identify";
            this.btn_Ident.UseVisualStyleBackColor = true;
            this.btn_Ident.Click += new System.EventHandler(this.btn_Ident_Click);
            // 
            // btn_SearchXENAX
            // 
            this.btn_SearchXENAX.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_SearchXENAX.ForeColor = System.Drawing.Color.Black;
            this.btn_SearchXENAX.Location = new System.Drawing.Point(6, 17);
            this.btn_SearchXENAX.Name = "btn_SearchXENAX";
            this.btn_SearchXENAX.Size = new System.Drawing.Size(75, 23);
            this.btn_SearchXENAX.TabIndex = 1;
            this.btn_SearchXENAX.Text = "Search";
            this.btn_SearchXENAX.UseVisualStyleBackColor = true;
            this.btn_SearchXENAX.Click += new System.EventHandler(this.btn_SearchXENAX_Click);
            // 
            // groupBoxSearchIdent
            // 
            this.groupBoxSearchIdent.Controls.Add(this.btn_AddDevice);
            this.groupBoxSearchIdent.Controls.Add(this.btn_SearchXENAX);
            this.groupBoxSearchIdent.Controls.Add(this.btn_Ident);
            this.groupBoxSearchIdent.ForeColor = System.Drawing.Color.Orange;
            this.groupBoxSearchIdent.Location = new System.Drawing.Point(13, 103);
            this.groupBoxSearchIdent.Name = "groupBoxSearchIdent";
            this.groupBoxSearchIdent.Size = new System.Drawing.Size(246, 46);
            this.groupBoxSearchIdent.TabIndex = 12;
            this.groupBoxSearchIdent.TabStop = false;
            this.groupBoxSearchIdent.Text = "XENAX®";
            // 
            // btn_AddDevice
            // 
            this.btn_AddDevice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_AddDevice.ForeColor = System.Drawing.Color.Black;
            this.btn_AddDevice.Location = new System.Drawing.Point(85, 17);
            this.btn_AddDevice.Name = "btn_AddDevice";
            this.btn_AddDevice.Size = new System.Drawing.Size(75, 23);
            this.btn_AddDevice.TabIndex = 3;
            this.btn_AddDevice.Text = "Add Device";
            this.btn_AddDevice.UseVisualStyleBackColor = true;
            this.btn_AddDevice.Click += new System.EventHandler(this.btn_AddDevice_Click);
            // 
            // groupBoxSelectNIC
            // 
            this.groupBoxSelectNIC.Controls.Add(this.checkListBoxSelectIP);
            this.groupBoxSelectNIC.ForeColor = System.Drawing.Color.Orange;
            this.groupBoxSelectNIC.Location = new System.Drawing.Point(13, 536);
            this.groupBoxSelectNIC.Name = "groupBoxSelectNIC";
            this.groupBoxSelectNIC.Size = new System.Drawing.Size(246, 75);
            this.groupBoxSelectNIC.TabIndex = 15;
            this.groupBoxSelectNIC.TabStop = false;
            this.groupBoxSelectNIC.Text = "Network Interface Card";
            // 
            // processStartupdate
            // 
            this.processStartupdate.EnableRaisingEvents = true;
            this.processStartupdate.StartInfo.Domain = "";
            this.processStartupdate.StartInfo.LoadUserProfile = false;
            this.processStartupdate.StartInfo.Password = null;
            this.processStartupdate.StartInfo.StandardErrorEncoding = null;
            this.processStartupdate.StartInfo.StandardOutputEncoding = null;
            this.processStartupdate.StartInfo.UserName = "";
            this.processStartupdate.SynchronizingObject = this;
            // 
            // richTextBoxErrorDetail
            // 
            this.richTextBoxErrorDetail.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxErrorDetail.Location = new System.Drawing.Point(265, 553);
            this.richTextBoxErrorDetail.Name = "richTextBoxErrorDetail";
            this.richTextBoxErrorDetail.ReadOnly = true;
            this.richTextBoxErrorDetail.Size = new System.Drawing.Size(822, 87);
            this.richTextBoxErrorDetail.TabIndex = 17;
            this.richTextBoxErrorDetail.Text = "";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.ContextMenuStrip = this.contextMenuStripGridView;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(823, 369);
            this.dataGridView.TabIndex = 8;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            this.dataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseLeave);
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_CurrentCellDirtyStateChanged);
            this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
            this.dataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_RowEnter);
            // 
            // contextMenuStripGridView
            // 
            this.contextMenuStripGridView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.restartToolStripMenuItem,
            this.selectToolStripMenuItem});
            this.contextMenuStripGridView.Name = "contextMenuStripGridView";
            this.contextMenuStripGridView.Size = new System.Drawing.Size(118, 92);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thisToolStripMenuItem,
            this.highlightedToolStripMenuItem,
            this.allToolStripMenuItem,
            this.selectedToolStripMenuItem,
            this.sameTypeToolStripMenuItem});
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            // 
            // thisToolStripMenuItem
            // 
            this.thisToolStripMenuItem.Name = "thisToolStripMenuItem";
            this.thisToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.thisToolStripMenuItem.Text = "This";
            this.thisToolStripMenuItem.Click += new System.EventHandler(this.thisToolStripMenuItem_Click);
            // 
            // highlightedToolStripMenuItem
            // 
            this.highlightedToolStripMenuItem.Name = "highlightedToolStripMenuItem";
            this.highlightedToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.highlightedToolStripMenuItem.Text = "Highlighted";
            this.highlightedToolStripMenuItem.Click += new System.EventHandler(this.highlightedToolStripMenuItem_Click);
            // 
            // allToolStripMenuItem
            // 
            this.allToolStripMenuItem.Name = "allToolStripMenuItem";
            this.allToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.allToolStripMenuItem.Text = "All";
            this.allToolStripMenuItem.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // selectedToolStripMenuItem
            // 
            this.selectedToolStripMenuItem.Name = "selectedToolStripMenuItem";
            this.selectedToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.selectedToolStripMenuItem.Text = "Selected";
            this.selectedToolStripMenuItem.Click += new System.EventHandler(this.selectedToolStripMenuItem_Click);
            // 
            // sameTypeToolStripMenuItem
            // 
            this.sameTypeToolStripMenuItem.Name = "sameTypeToolStripMenuItem";
            this.sameTypeToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.sameTypeToolStripMenuItem.Text = "Same Type";
            this.sameTypeToolStripMenuItem.Click += new System.EventHandler(this.sameTypeToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thisToolStripMenuItem1,
            this.highlightedToolStripMenuItem1,
            this.allToolStripMenuItem1,
            this.selectedToolStripMenuItem1,
            this.allButThisToolStripMenuItem,
            this.allButSelectedToolStripMenuItem1,
            this.sameTypeToolStripMenuItem1});
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            // 
            // thisToolStripMenuItem1
            // 
            this.thisToolStripMenuItem1.Name = "thisToolStripMenuItem1";
            this.thisToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.thisToolStripMenuItem1.Text = "This";
            this.thisToolStripMenuItem1.Click += new System.EventHandler(this.thisToolStripMenuItem_Click);
            // 
            // highlightedToolStripMenuItem1
            // 
            this.highlightedToolStripMenuItem1.Name = "highlightedToolStripMenuItem1";
            this.highlightedToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.highlightedToolStripMenuItem1.Text = "Highlighted";
            this.highlightedToolStripMenuItem1.Click += new System.EventHandler(this.highlightedToolStripMenuItem_Click);
            // 
            // allToolStripMenuItem1
            // 
            this.allToolStripMenuItem1.Name = "allToolStripMenuItem1";
            this.allToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.allToolStripMenuItem1.Text = "All";
            this.allToolStripMenuItem1.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // selectedToolStripMenuItem1
            // 
            this.selectedToolStripMenuItem1.Name = "selectedToolStripMenuItem1";
            this.selectedToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.selectedToolStripMenuItem1.Text = "Selected";
            this.selectedToolStripMenuItem1.Click += new System.EventHandler(this.selectedToolStripMenuItem_Click);
            // 
            // allButThisToolStripMenuItem
            // 
            this.allButThisToolStripMenuItem.Name = "allButThisToolStripMenuItem";
            this.allButThisToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.allButThisToolStripMenuItem.Text = "All But This";
            this.allButThisToolStripMenuItem.Click += new System.EventHandler(this.allButThisToolStripMenuItem_Click);
            // 
            // allButSelectedToolStripMenuItem1
            // 
            this.allButSelectedToolStripMenuItem1.Name = "allButSelectedToolStripMenuItem1";
            this.allButSelectedToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.allButSelectedToolStripMenuItem1.Text = "All But Selected";
            this.allButSelectedToolStripMenuItem1.Click += new System.EventHandler(this.allButSelectedToolStripMenuItem1_Click);
            // 
            // sameTypeToolStripMenuItem1
            // 
            this.sameTypeToolStripMenuItem1.Name = "sameTypeToolStripMenuItem1";
            this.sameTypeToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.sameTypeToolStripMenuItem1.Text = "Same Type";
            this.sameTypeToolStripMenuItem1.Click += new System.EventHandler(this.sameTypeToolStripMenuItem_Click);
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thisToolStripMenuItem2,
            this.highlightedToolStripMenuItem2,
            this.allToolStripMenuItem2,
            this.selectedToolStripMenuItem2,
            this.sameTypeToolStripMenuItem2});
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.restartToolStripMenuItem.Text = "Reboot";
            // 
            // thisToolStripMenuItem2
            // 
            this.thisToolStripMenuItem2.Name = "thisToolStripMenuItem2";
            this.thisToolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
            this.thisToolStripMenuItem2.Text = "This";
            this.thisToolStripMenuItem2.Click += new System.EventHandler(this.thisToolStripMenuItem_Click);
            // 
            // highlightedToolStripMenuItem2
            // 
            this.highlightedToolStripMenuItem2.Name = "highlightedToolStripMenuItem2";
            this.highlightedToolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
            this.highlightedToolStripMenuItem2.Text = "Highlighted";
            this.highlightedToolStripMenuItem2.Click += new System.EventHandler(this.highlightedToolStripMenuItem_Click);
            // 
            // allToolStripMenuItem2
            // 
            this.allToolStripMenuItem2.Name = "allToolStripMenuItem2";
            this.allToolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
            this.allToolStripMenuItem2.Text = "All";
            this.allToolStripMenuItem2.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // selectedToolStripMenuItem2
            // 
            this.selectedToolStripMenuItem2.Name = "selectedToolStripMenuItem2";
            this.selectedToolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
            this.selectedToolStripMenuItem2.Text = "Selected";
            this.selectedToolStripMenuItem2.Click += new System.EventHandler(this.selectedToolStripMenuItem_Click);
            // 
            // sameTypeToolStripMenuItem2
            // 
            this.sameTypeToolStripMenuItem2.Name = "sameTypeToolStripMenuItem2";
            this.sameTypeToolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
            this.sameTypeToolStripMenuItem2.Text = "Same Type";
            this.sameTypeToolStripMenuItem2.Click += new System.EventHandler(this.sameTypeToolStripMenuItem_Click);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thisToolStripMenuItem3,
            this.highlightedToolStripMenuItem3,
            this.allToolStripMenuItem3,
            this.sameTypeToolStripMenuItem3,
            this.allButSelectedToolStripMenuItem,
            this.sameTypeToolStripMenuItem4});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.selectToolStripMenuItem.Text = "Select";
            // 
            // thisToolStripMenuItem3
            // 
            this.thisToolStripMenuItem3.Name = "thisToolStripMenuItem3";
            this.thisToolStripMenuItem3.Size = new System.Drawing.Size(156, 22);
            this.thisToolStripMenuItem3.Text = "This";
            this.thisToolStripMenuItem3.Click += new System.EventHandler(this.thisToolStripMenuItem_Click);
            // 
            // highlightedToolStripMenuItem3
            // 
            this.highlightedToolStripMenuItem3.Name = "highlightedToolStripMenuItem3";
            this.highlightedToolStripMenuItem3.Size = new System.Drawing.Size(156, 22);
            this.highlightedToolStripMenuItem3.Text = "Highlighted";
            this.highlightedToolStripMenuItem3.Click += new System.EventHandler(this.highlightedToolStripMenuItem_Click);
            // 
            // allToolStripMenuItem3
            // 
            this.allToolStripMenuItem3.Name = "allToolStripMenuItem3";
            this.allToolStripMenuItem3.Size = new System.Drawing.Size(156, 22);
            this.allToolStripMenuItem3.Text = "All";
            this.allToolStripMenuItem3.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // sameTypeToolStripMenuItem3
            // 
            this.sameTypeToolStripMenuItem3.Name = "sameTypeToolStripMenuItem3";
            this.sameTypeToolStripMenuItem3.Size = new System.Drawing.Size(156, 22);
            this.sameTypeToolStripMenuItem3.Text = "All But This";
            this.sameTypeToolStripMenuItem3.Click += new System.EventHandler(this.allButThisToolStripMenuItem_Click);
            // 
            // allButSelectedToolStripMenuItem
            // 
            this.allButSelectedToolStripMenuItem.Name = "allButSelectedToolStripMenuItem";
            this.allButSelectedToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.allButSelectedToolStripMenuItem.Text = "All But Selected";
            this.allButSelectedToolStripMenuItem.Click += new System.EventHandler(this.allButSelectedToolStripMenuItem1_Click);
            // 
            // sameTypeToolStripMenuItem4
            // 
            this.sameTypeToolStripMenuItem4.Name = "sameTypeToolStripMenuItem4";
            this.sameTypeToolStripMenuItem4.Size = new System.Drawing.Size(156, 22);
            this.sameTypeToolStripMenuItem4.Text = "Same Type";
            this.sameTypeToolStripMenuItem4.Click += new System.EventHandler(this.sameTypeToolStripMenuItem_Click);
            // 
            // panelDataGridView
            // 
            this.panelDataGridView.Controls.Add(this.dataGridView);
            this.panelDataGridView.Location = new System.Drawing.Point(265, 161);
            this.panelDataGridView.Name = "panelDataGridView";
            this.panelDataGridView.Size = new System.Drawing.Size(823, 369);
            this.panelDataGridView.TabIndex = 19;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.pictureBoxLogo.Image = global::XENAX_Ethernet_Installer.Properties.Resources.Teldedex_Science_Logo;
            this.pictureBoxLogo.Location = new System.Drawing.Point(13, 2);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(465, 84);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.contextMenuStripMain.Name = "contextMenuStripMain";
            this.contextMenuStripMain.Size = new System.Drawing.Size(137, 48);
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.configureToolStripMenuItem.Text = "Configure...";
            this.configureToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // hamburgerButtonMainMenu
            // 
            this.hamburgerButtonMainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.hamburgerButtonMainMenu.Location = new System.Drawing.Point(1069, 12);
            this.hamburgerButtonMainMenu.Name = "hamburgerButton1";
            this.hamburgerButtonMainMenu.Size = new System.Drawing.Size(20, 19);
            this.hamburgerButtonMainMenu.TabIndex = 20;
            this.hamburgerButtonMainMenu.Click += new System.EventHandler(this.hamburgerButton1_Click);
            // 
            // XENAX_Ethernet_Installer_App
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(1101, 652);
            this.Controls.Add(this.hamburgerButtonMainMenu);
            this.Controls.Add(this.panelDataGridView);
            this.Controls.Add(this.richTextBoxErrorDetail);
            this.Controls.Add(this.groupBoxSelectNIC);
            this.Controls.Add(this.groupBoxSearchIdent);
            this.Controls.Add(this.groupBoxConfig);
            this.Controls.Add(this.groupBoxUpdate);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "XENAX_Ethernet_Installer_App";
            this.Text = "XENAX® Ethernet Installer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XENAX_Ethernet_Installer_FormClosing);
            this.Load += new System.EventHandler(this.XENAX_Ethernet_Installer_Load);
            this.groupBoxUpdate.ResumeLayout(false);
            this.groupBoxConfig.ResumeLayout(false);
            this.groupBoxConfig.PerformLayout();
            this.groupBoxSearchIdent.ResumeLayout(false);
            this.groupBoxSelectNIC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuStripGridView.ResumeLayout(false);
            this.panelDataGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.contextMenuStripMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    

        #region class members

        /// <summary>
        /// Container for components created with it, here the two context menus; Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSearch;
        private System.Windows.Forms.Button btn_SetNewIP;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSetIP;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.CheckedListBox checkListBoxSelectIP;
        private System.Windows.Forms.Button btn_IncrementIP;
        private System.Windows.Forms.TextBox textBox_IncIP;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.GroupBox groupBoxUpdate;
        private System.Windows.Forms.GroupBox groupBoxConfig;
        private System.Windows.Forms.GroupBox groupBoxSearchIdent;
        private System.Windows.Forms.Button btn_SearchXENAX;
        private System.Windows.Forms.Button btn_Ident;
        private System.Windows.Forms.GroupBox groupBoxSelectNIC;
        private System.Diagnostics.Process processStartupdate;
        private System.Windows.Forms.Button btn_Update;
        private System.Windows.Forms.RichTextBox richTextBoxErrorDetail;
        private System.Windows.Forms.Panel panelDataGridView;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button btn_AddDevice;
        private System.Windows.Forms.Button btn_AppBackup;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGridView;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sameTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thisToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allButThisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sameTypeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem restartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thisToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem selectedToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem sameTypeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem sameTypeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem sameTypeToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem thisToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem allButSelectedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allButSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highlightedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highlightedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem highlightedToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem highlightedToolStripMenuItem3;
        private XENAX_Ethernet_Installer.GUI.HamburgerButton hamburgerButtonMainMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain;
        private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

        #endregion
    }
}
