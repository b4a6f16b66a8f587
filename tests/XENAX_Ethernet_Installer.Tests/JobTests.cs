/*
 * Drives the installer's main window through each user job: search, details, card choice, adding
 * devices, identification, address assignment, grid edits, configuration writes, updates, backups,
 * context-menu actions, web page, configuration and About dialogs, and saved paths. The
 * constructor stores fixed network settings before it creates a StandIn and then an App, so every
 * test starts from the same card and speed with no IP range. Dispose closes the App before the
 * StandIn. Dialog actions go to Ui.OnDialog before the click that opens the dialog, and private
 * handlers and fields are reached by name through App and Reflect. Some tests replace the default
 * StandIn with one built from their own controller lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using XENAX_Ethernet_Installer.Properties;
using Xunit;

namespace XENAX_Ethernet_Installer.Tests
{
    /// <summary>
    /// One test a job, through the main window against the controller stand-in.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Disposed last by Dispose. Tests that need a different set of controllers dispose it
        /// early and create their own StandIn from a text list.
        /// </summary>
        readonly StandIn standIn;
        readonly App app;

        public JobTests()
        {
            Settings.Default.netSpeed = "fast";
            Settings.Default.useIPRange = false;
            Settings.Default.SelectedNIC = "10.77.0.1";
            // Saved before StandIn and App are created, so settings changed by an earlier test
            // (range, boundaries, card) do not carry over.
            Settings.Default.Save();
            standIn = new StandIn();
            app = new App();
        }

        public void Dispose()
        {
            // The window goes before the StandIn it talks to.
            app.Dispose();
            standIn.Dispose();
        }

        [Fact]
        public void Start_ShowsLogoIconAndTheSavedCardTicked()
        {
            CheckedListBox cards = app.Get<CheckedListBox>("checkListBoxSelectIP");
            Assert.Equal(new[] { "10.77.0.1" }, Ui.Run(() => cards.CheckedItems.Cast<object>().Select(i => i.ToString()).ToArray()));
            Assert.NotNull(app.Get<PictureBox>("pictureBoxLogo").Image);
            // Both icons are written to their own streams: the one the window shows and the form's
            // "$this.Icon" resource. They must match byte for byte.
            MemoryStream shown = new MemoryStream(), expected = new MemoryStream();
            Ui.Run(() => app.Form.Icon.Save(shown));
            ((System.Drawing.Icon)new System.ComponentModel.ComponentResourceManager(typeof(XENAX_Ethernet_Installer_App)).GetObject("$this.Icon")).Save(expected);
            Assert.Equal(expected.ToArray(), shown.ToArray());
        }

        [Fact]
        public void Search_ListsEveryControllerWithItsData()
        {
            // useIPRange is false from the constructor, so the search is expected to list every
            // controller the default StandIn answers for.
            app.Search();

            List<XenaxData> rows = app.Rows;
            // If the count is not five, the failure message carries the taken messages, the App
            // log and the StandIn log.
            Assert.True(rows.Count == 5, String.Join("|", Ui.TakeMessages()) + "\n" + app.Log + "\n" + standIn.Log);
            Assert.Equal(new[] { "10.77.0.11", "10.77.0.12", "10.77.0.13", "10.77.0.14", "10.77.0.15" }, rows.Select(r => r.IpAddress));
            Assert.Equal(new[] { "Xvi48V8", "Xvi48V8", "Xvi75V8S", "Xvi75V8", "Xvi48V8" }, rows.Select(r => r.Type));
            Assert.Equal(new[] { "Axis_X", "Axis_Y", "Gantry", "Gripper", "Spare" }, rows.Select(r => r.Namen));
            Assert.Equal("00-50-C2-48-00-11", rows[0].MACAddress);
            Assert.All(rows, r => Assert.Equal("255.255.255.0", r.SubNetMask));
            // Each online row gets the placeholder 10.77.0.x as its new address. The fifth row,
            // whose status is Online Bootloader, gets an empty one.
            Assert.Equal(new[] { "10.77.0.x", "10.77.0.x", "10.77.0.x", "10.77.0.x", "" }, rows.Select(r => r.NewIPAddress));
            Assert.Equal("Online Bootloader", rows[4].Status);
            // The log records the number of replies to the broadcast.
            Assert.Contains(">Info:  5 devices responded to the broadcast.", app.Log);
        }

        [Fact]
        public void DetailsTree_ShowsVersionsBusModuleLicenceAndStateBits()
        {
            app.Search();

            // Axis_X is an Xvi48V8. Its tree must hold the firmware version, an EtherCAT bus
            // module with hardware ID 0x10, the "LINAX, FORCE" licence line, the position and
            // state bits with "1 In motion" set, and no "TCP port busy" bit.
            app.EnterRow("10.77.0.11");
            List<string> tree = app.Tree;
            Assert.Contains("Firmware Version 4.123", tree);
            Assert.Contains("Type EtherCAT", tree);
            Assert.Contains("Hardware ID 0x10", tree);
            Assert.Contains("LINAX, FORCE", tree);
            Assert.Contains("Pos. 1200", tree);
            Assert.Contains("1 In motion", tree);
            Assert.DoesNotContain("TCP port busy", tree);

            // For the Xvi75V8S Gantry the tree has an SMU entry and two software versions, 1.05
            // and 2.00, and no License entry.
            app.EnterRow("10.77.0.13");
            tree = app.Tree;
            Assert.Contains("SMU", tree);
            Assert.Contains("Software Version 1.05", tree);
            Assert.Contains("Software Version 2.00", tree);
            Assert.DoesNotContain("License", tree);
        }

        [Fact]
        public void ChooseCard_KeepsOneTickedAndSavesItOnClose()
        {
            CheckedListBox cards = app.Get<CheckedListBox>("checkListBoxSelectIP");
            // Unticking the only ticked card is expected to leave it ticked, so one card always
            // stays chosen.
            Ui.Run(() => cards.SetItemChecked(0, false));
            Assert.True(Ui.Run(() => cards.GetItemChecked(0)));

            // A different value is stored first, so the assertion can pass only if closing writes
            // the ticked card back.
            Settings.Default.SelectedNIC = "192.0.2.1";
            // The closing handler is called directly with a user-close event instead of closing
            // the window.
            app.Call("XENAX_Ethernet_Installer_FormClosing", app.Form, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.Equal("10.77.0.1", Settings.Default.SelectedNIC);
        }

        [Fact]
        public void AddDevice_AddsTheProbedRowAndReportsBadAddresses()
        {
            // The added row is filled from the controller itself: type and name come from the
            // probe, not from the dialog.
            AddDevice("10.77.0.11");
            XenaxData row = app.Row("10.77.0.11");
            Assert.Equal("Xvi48V8", row.Type);
            Assert.Equal("Axis_X", row.Namen);
            app.EnterRow("10.77.0.11");
            Assert.Contains("LINAX, FORCE", app.Tree);

            // These four attempts are: a duplicate, an address no controller answers, a three-part
            // address and a five-part address. Each gives one message in that order and adds no
            // row.
            AddDevice("10.77.0.11");
            AddDevice("10.77.0.99");
            AddDevice("10.77.0");
            AddDevice("1.10.77.0.11");
            Assert.Equal(new[] { "IP-Address is already present", "No XENAX® found", "IP-Address is invalid", "IP-Address is invalid" }, Ui.TakeMessages());
            Assert.Single(app.Rows);

            // A search outside the IP range probes the added controllers again, past one that no longer answers.
            AddDevice("10.77.0.12");
            AddDevice("10.77.0.13");
            // The new StandIn answers only for .11 and .13, so the added .12 no longer answers.
            standIn.Dispose();
            using (new StandIn("Xvi48V8 10.77.0.11 00-50-C2-48-00-11 Axis_X fw=4.123\nXvi75V8S 10.77.0.13 00-50-C2-75-00-13 Gantry fw=4.201\n"))
            {
                Settings.Default.useIPRange = true;
                // The range holds only .11, yet .13 is expected as well, because the added rows
                // are probed again.
                Settings.Default.lowerBoundary = Settings.Default.upperBoundary = "10.77.0.11";
                app.Search();
                // Sorted before comparing because the test does not fix the order in which probed
                // rows return.
                Assert.Equal(new[] { "10.77.0.11", "10.77.0.13" }, app.Rows.Select(r => r.IpAddress).OrderBy(ip => ip));
            }
        }

        /// <summary>
        /// The lambda given to Ui.OnDialog types the address into the Add Device dialog and presses
        /// OK. It is given before the click on btn_AddDevice_Click, which opens that dialog.
        /// </summary>
        void AddDevice(string ip)
        {
            Ui.OnDialog<AddDevice_Form>(form =>
            {
                ((TextBox)Reflect.Get(form, "textBoxIP")).Text = ip;
                ((Button)Reflect.Get(form, "buttonOK")).PerformClick();
            });
            app.Click("btn_AddDevice_Click");
        }

        [Fact]
        public void Identify_TogglesSelectedControllersAndSkipsXPort()
        {
            app.Search();
            // Only Axis_X and Gantry are selected. Axis_Y is checked below to show that unselected
            // rows stay Online.
            app.Select("10.77.0.11", "10.77.0.13");
            app.Click("btn_Ident_Click");
            Assert.Equal("Identification active", app.Row("10.77.0.11").Status);
            Assert.Equal("Identification active", app.Row("10.77.0.13").Status);
            Assert.Equal("Online", app.Row("10.77.0.12").Status);

            // A second click turns identification off again. For Axis_X the status is checked; for
            // Gantry the StandIn log line is awaited instead.
            app.Click("btn_Ident_Click");
            Assert.Equal("Online", app.Row("10.77.0.11").Status);
            standIn.WaitFor("10.77.0.13 Xvi75V8S Gantry: 80 identification off");

            // .14 is an Xvi75V8, and identification there is refused with a log message rather
            // than a status change.
            app.Select("10.77.0.14");
            app.Click("btn_Ident_Click");
            Assert.Contains("Identification is not possible on Xvi75V8 controllers", app.Log);
        }

        [Fact]
        public void IncrementIP_HandsOutConsecutiveAddressesAndMarksABadStart()
        {
            app.Search();
            app.Select("10.77.0.11", "10.77.0.13", "10.77.0.14", "10.77.0.15");
            TextBox start = app.Get<TextBox>("textBox_IncIP");
            Ui.Run(() => start.Text = "10.77.0.50");
            // Addresses are handed out in row order from the start value to the selected rows: .11
            // gets .50, .13 gets .51, .14 gets .52. Unselected .12 keeps 10.77.0.x, and the
            // selected bootloader row .15 stays empty.
            app.Click("btn_IncrementIP_Click");
            Assert.Equal(new[] { "10.77.0.50", "10.77.0.x", "10.77.0.51", "10.77.0.52", "" }, app.Rows.Select(r => r.NewIPAddress));

            Ui.Run(() => start.Text = "10.77.0");
            // A start value with three parts is not an address, so the box is marked red.
            app.Click("btn_IncrementIP_Click");
            Assert.Equal(System.Drawing.Color.Red, Ui.Run(() => start.BackColor));
        }

        [Fact]
        public void EditRows_ChecksTypedValuesAndTheHeaderBoxTicksAll()
        {
            app.Search();
            DataGridView grid = app.Grid;
            Ui.Run(() =>
            {
                grid.CurrentCell = grid.Rows[1].Cells["NewIPAddress"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "10.77.0.300";
                grid.CurrentCell = grid.Rows[1].Cells["Namen"];
            });
            Assert.Equal(System.Drawing.Color.Red, Ui.Run(() => grid.Rows[1].Cells["NewIPAddress"].Style.BackColor));
            Assert.False(app.Row("10.77.0.12").Select);

            // Unticking Gantry's Select cell clears its new address.
            Ui.Run(() => grid.Rows[2].Cells["Select"].Value = false);
            Assert.Equal("", app.Row("10.77.0.13").NewIPAddress);

            CheckBox header = app.Get<CheckBox>("headerCheckBox");
            // The box is ticked first and then its click handler is called. This is expected to
            // select every row and give Gantry back 10.77.0.x.
            Ui.Run(() => header.Checked = true);
            app.Call("headerCheckBoxClick", header);
            Assert.All(app.Rows, r => Assert.True(r.Select));
            Assert.Equal("10.77.0.x", app.Row("10.77.0.13").NewIPAddress);
        }

        [Fact]
        public void WriteConfig_MovesRenamesAndReportsARefusal()
        {
            app.Search();
            XenaxData axisY = app.Row("10.77.0.12"), gantry = app.Row("10.77.0.13"), gripper = app.Row("10.77.0.14");
            Ui.Run(() =>
            {
                axisY.NewIPAddress = "10.77.0.52";
                gantry.NewIPAddress = "10.77.0.53";
                gantry.SubNetMask = "255.0.255.0";
                gantry.UseFDCommand = true;
                gripper.NewIPAddress = "10.77.0.54";
                gripper.Namen = "Gripper_2";
                gripper.UseFDCommand = true;
                gripper.UseC2Command = true;
            });
            app.Select("10.77.0.12", "10.77.0.13", "10.77.0.14");
            // a grid that shows fewer rows than it holds
            DataGridView grid = app.Grid;
            // Even with a 60-pixel panel, all three selected rows are expected to be written, and
            // row index 3 ends read-only.
            Ui.Run(() => app.Get<Panel>("panelDataGridView").Height = 60);
            app.Click("btn_SetNewIP_Click");
            // The assertions below need both setIPFinish set by the form and the App idle.
            Ui.WaitUntil(() => (bool)Reflect.Get(app.Form, "setIPFinish") && app.Idle, 60);

            Assert.Equal("Configuration changed", axisY.Status);
            Assert.Equal("Configuration changed", gripper.Status);
            // Only Gantry fails: its mask is refused, and the log names its address.
            Assert.Equal("Error", gantry.Status);
            Assert.Contains(">Error: Invalid subnet mask from IP: 10.77.0.13", app.Log);
            standIn.WaitFor("Axis_Y: moves to 10.77.0.52");
            // Gripper's new name reaches the controller through C2, and the move is logged under
            // that new name.
            standIn.WaitFor("C2 name set to \"Gripper_2\"");
            standIn.WaitFor("Gripper_2: moves to 10.77.0.54");
            // After the write no row is selected any longer.
            Assert.All(app.Rows, r => Assert.False(r.Select));
            Assert.True(Ui.Run(() => grid.Rows[3].ReadOnly));
        }

        [Fact]
        public void WriteConfig_RefusesBadInputBeforeWriting()
        {
            app.Search();
            XenaxData axisX = app.Row("10.77.0.11"), axisY = app.Row("10.77.0.12");
            app.Select("10.77.0.11");
            // The three clicks are refused in turn: an octet over 255, then the address Axis_Y
            // already has, then a name with '#' marked as changed under Axis_X's MAC in
            // nameChanged.
            Ui.Run(() => axisX.NewIPAddress = "10.77.0.300");
            app.Click("btn_SetNewIP_Click");
            Ui.Run(() => axisX.NewIPAddress = "10.77.0.12");
            app.Click("btn_SetNewIP_Click");
            Ui.Run(() =>
            {
                axisX.NewIPAddress = "10.77.0.60";
                axisX.Namen = "Axis#1";
                ((Dictionary<string, bool>)Reflect.Get(app.Form, "nameChanged"))[axisX.MACAddress] = true;
            });
            app.Click("btn_SetNewIP_Click");
            // Only the first two messages are checked.
            Assert.Equal(new[] { "One or more of the new IP Addresses have an invalid format",
                                 "One or more of the new IP Addresses have already been assigned" }, Ui.TakeMessages().Take(2));
            // Nothing was written: setIPFinish stays false and the StandIn log has no "settings"
            // entry.
            Assert.False((bool)Reflect.Get(app.Form, "setIPFinish"));
            Assert.DoesNotContain("settings", standIn.Log);
        }

        static string TempDir()
        {
            // A GUID in the name gives each test its own directory under the temp path.
            string dir = Path.Combine(Path.GetTempPath(), "xenax-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// What the dialog does with a file picked by its Browse... button.
        /// </summary>
        static void Browse(Form dialog, string button, string file)
        {
            // getPath gets the Browse button and an OpenFileDialog whose FileName is already set,
            // so no file dialog is shown.
            Reflect.Call(dialog, "getPath", Reflect.Get(dialog, button), new OpenFileDialog { FileName = file });
        }

        [Fact]
        public void Update_LoadsFirmwareAndApplicationToEverySelectedController()
        {
            string dir = TempDir();
            string firmware = Path.Combine(dir, "fw.mot"), application = Path.Combine(dir, "app.json");
            // A three-line firmware file and a three-line JSON application. The StandIn reports
            // the line counts it received.
            File.WriteAllLines(firmware, new[] { "S00600004844521B", "S1130000285F245F2212226A000424290008237C2A", "S9030000FC" });
            File.WriteAllText(application, "{\n  \"program\": [\"MOV 100\", \"WAIT 5\"]\n}");
            app.Search();
            app.Select("10.77.0.11", "10.77.0.12");
            Ui.OnDialog<XENAX_Update>(form =>
            {
                Browse(form, "buttonFirmware", firmware);
                Browse(form, "buttonApplication", application);
                // Choosing an application makes the warning label visible before Update is
                // pressed.
                Assert.True(((Label)Reflect.Get(form, "labelAppWarning")).Visible);
                ((Button)Reflect.Get(form, "buttonUpdate")).PerformClick();
            });
            app.Click("btn_Update_Click");
            Ui.WaitUntil(() => app.Idle, 90);

            // Both controllers end on the application status, and Axis_X's progress reaches 100.
            Assert.Equal("APPL download finished", app.Row("10.77.0.11").Status);
            Assert.Equal("APPL download finished", app.Row("10.77.0.12").Status);
            Assert.Equal(100, app.Row("10.77.0.11").Progress);
            // Axis_X gets the firmware lines and Axis_Y the JSON lines, 3 each.
            standIn.WaitFor("Axis_X: FW transfer finished: 3 lines");
            standIn.WaitFor("Axis_Y: JSON transfer finished: 3 lines");
        }

        [Fact]
        public void Update_SendsWebMotionToAnXPortOverTftp()
        {
            string dir = TempDir();
            string webMotion = Path.Combine(dir, "web.lxi");
            // The file is "LXI header CoB0 " followed by "CoB1" and 1500 'w' characters. That body
            // is 1504 bytes, and the StandIn must report exactly that many, so the header part is
            // not sent.
            byte[] header = System.Text.Encoding.ASCII.GetBytes("LXI header CoB0 ");
            byte[] body = System.Text.Encoding.ASCII.GetBytes("CoB1" + new string('w', 1500));
            File.WriteAllBytes(webMotion, header.Concat(body).ToArray());
            app.Search();
            app.Select("10.77.0.14");
            Ui.OnDialog<XENAX_Update>(form =>
            {
                Browse(form, "buttonWebMotion", webMotion);
                ((Button)Reflect.Get(form, "buttonUpdate")).PerformClick();
            });
            app.Click("btn_Update_Click");
            // The third argument gives log and status text if the wait fails.
            Ui.WaitUntil(() => app.Idle, 60, () => app.Log + standIn.Log + app.Row("10.77.0.14").Status);

            Assert.Equal("WM update finished", app.Row("10.77.0.14").Status);
            standIn.WaitFor("TFTP WEB1 (octet) finished: " + body.Length + " bytes");
        }

        [Fact]
        public void Update_OfMixedTypesMatchesApplicationsByAddress()
        {
            string dir = TempDir();
            // One application file per controller address: JSON for Axis_X, numbered lines for
            // Gripper, plain lines for Axis_Y, and none for Gantry (.13).
            string forAxisX = Path.Combine(dir, "app_10.77.0.11.json"), forGripper = Path.Combine(dir, "app_10.77.0.14.txt");
            string linesForAxisY = Path.Combine(dir, "app_10.77.0.12.txt");
            File.WriteAllText(forAxisX, "{ \"program\": [] }");
            File.WriteAllLines(forGripper, new[] { "10 MOV 100", "20 WAIT 5", "30 END" });
            File.WriteAllLines(linesForAxisY, new[] { "PO 500", "WA 100" });
            app.Search();
            app.Select("10.77.0.11", "10.77.0.12", "10.77.0.13", "10.77.0.14");
            Ui.OnDialog<XENAX_Update_Applications>(form =>
            {
                // The file list goes to InstallerPersistentSettings, and the text box holds the
                // directory followed by " - Multiple".
                InstallerPersistentSettings.UpdateApplications = new List<string> { forAxisX, forGripper, linesForAxisY };
                ((TextBox)Reflect.Get(form, "textBoxApplication")).Text = dir + "\\ - Multiple";
                ((Button)Reflect.Get(form, "buttonUpdate")).PerformClick();
            });
            app.Click("btn_Update_Click");
            Ui.WaitUntil(() => app.Idle, 60);

            Assert.Equal("APPL download finished", app.Row("10.77.0.11").Status);
            Assert.Equal("APPL download finished", app.Row("10.77.0.14").Status);
            // Gantry has no matching file, so it gets only a warning.
            Assert.Contains(">Warning: App for controller with IP: 10.77.0.13 not found!", app.Log);
            // A JSON controller refuses an application of lines.
            Assert.Equal("Application download failed", Ui.Run(() => app.Grid.Rows[1].Cells["Status"].ToolTipText));
            // The Axis_Y file holds lines, but Axis_Y's controller takes JSON. The refusal shows
            // in the status tooltip and in the log with port 16385.
            Assert.Contains(">Error: From 10.77.0.12:  JSON transfer to 10.77.0.12:16385 failed: controller answered \"ERR", app.Log);
            standIn.WaitFor("Gripper: APPL transfer finished: 3 lines");
            standIn.WaitFor("Axis_X: JSON transfer finished: 1 lines");
        }

        [Fact]
        public void Update_OfMoreThanFifteenControllersRunsEveryBatch()
        {
            standIn.Dispose();
            string lines = "";
            // Builds 17 controllers, .101 to .117. The last MAC byte is the number in hex, for
            // example 101 gives 65.
            for (int i = 101; i <= 117; i++)
            {
                lines += "Xvi48V8 10.77.0." + i + " 00-50-C2-48-01-" + i.ToString("X2") + " Axis" + i + " fw=4.123\n";
            }
            string firmware = Path.Combine(TempDir(), "fw.mot");
            File.WriteAllLines(firmware, new[] { "S00600004844521B", "S9030000FC" });
            using (StandIn many = new StandIn(lines))
            {
                app.Search();
                Ui.OnDialog<XENAX_Update>(form =>
                {
                    Browse(form, "buttonFirmware", firmware);
                    ((Button)Reflect.Get(form, "buttonUpdate")).PerformClick();
                });
                app.Click("btn_Update_Click");
                Ui.WaitUntil(() => app.Idle, 120);

                Assert.Equal(17, app.Rows.Count);
                Assert.All(app.Rows, r => Assert.Equal("FW update finished", r.Status));
                // All 17 must receive the two-line firmware, more than fifteen, so every batch has
                // to run.
                Assert.Equal(17, many.Log.Split('\n').Count(l => l.Contains("FW transfer finished: 2 lines")));
            }
        }

        [Fact]
        public void Update_OfWebMotionWithoutTftpEndsInError()
        {
            standIn.Dispose();
            string webMotion = Path.Combine(TempDir(), "web.lxi");
            File.WriteAllText(webMotion, "header CoB1 body");
            // The controller line ends with notftp. A WebMotion upload to it is expected to end
            // with status Error and a TFTP upload error in the log.
            using (new StandIn("Xvi75V8 10.77.0.14 00-20-4A-75-00-14 Gripper fw=3.950 notftp\n"))
            {
                app.Search();
                Ui.OnDialog<XENAX_Update>(form =>
                {
                    Browse(form, "buttonWebMotion", webMotion);
                    ((Button)Reflect.Get(form, "buttonUpdate")).PerformClick();
                });
                app.Click("btn_Update_Click");
                Ui.WaitUntil(() => app.Idle, 60);

                Assert.Equal("Error", app.Row("10.77.0.14").Status);
                Assert.Contains(">Error: From 10.77.0.14:  TFTP upload", app.Log);
            }
        }

        [Fact]
        public void AppBackup_WritesOneFilePerControllerAndListsTheMissing()
        {
            // Applications are put on the controllers before the search: JSON on .11 at port
            // 16385, lines on .14 at port 12000. .12 gets none.
            Load("10.77.0.11", 16385, true, new List<string> { "{", "\"program\": [\"MOV 100\"]", "}" });
            Load("10.77.0.14", 12000, false, new List<string> { "10 MOV 100", "20 END" });
            string dir = TempDir();
            // saveAs answers the common dialog's nonpublic DialogForm. It types the path into the
            // combo box whose text is "Backup" and presses Save.
            Action<string> saveAs = name => Ui.OnDialog(typeof(CommonDialog).GetNestedType("DialogForm", System.Reflection.BindingFlags.NonPublic), form =>
            {
                List<Control> controls = form.Controls.Cast<Control>().ToList();
                controls.OfType<ComboBox>().First(c => c.Text == "Backup").Text = Path.Combine(dir, name);
                controls.OfType<Button>().First(c => c.Text == "Save").PerformClick();
            });
            app.Search();
            app.Select("10.77.0.11", "10.77.0.12", "10.77.0.14");
            saveAs("Backup");
            app.Click("btn_AppBackup_Click");
            // Names are the chosen name plus "_" and the address. The JSON backup gets ".txt" and
            // the lines backup gets no extension.
            Ui.WaitUntil(() => app.Idle && File.Exists(Path.Combine(dir, "Backup_10.77.0.14")) && File.Exists(Path.Combine(dir, "Backup_10.77.0.11.txt")), 30);

            // The JSON comes back indented by two spaces. Carriage returns are stripped so the
            // comparison ignores line-ending style.
            Assert.Equal("{\n  \"program\": [\n    \"MOV 100\"\n  ]\n}", File.ReadAllText(Path.Combine(dir, "Backup_10.77.0.11.txt")).Replace("\r", ""));
            Assert.Equal(new[] { "10 MOV 100", "20 END" }, File.ReadAllLines(Path.Combine(dir, "Backup_10.77.0.14")));
            Assert.Equal("APPL saved", app.Row("10.77.0.11").Status);
            // .12 has no application, so it is marked not saved and is listed in a message as
            // missing.
            Assert.Equal("APPL not saved", app.Row("10.77.0.12").Status);
            Ui.WaitUntil(() => Ui.TakeMessages().Any(m => m.Contains("Missing controller(s): \n\t- 10.77.0.12\n")));

            // A file that cannot be written is reported and its controller's application is not saved.
            Directory.CreateDirectory(Path.Combine(dir, "Locked_10.77.0.14"));
            app.Select("10.77.0.14");
            saveAs("Locked");
            app.Click("btn_AppBackup_Click");
            Ui.WaitUntil(() => app.Idle, 30);
            Assert.Equal("APPL not saved", app.Row("10.77.0.14").Status);
            Assert.Contains(Ui.TakeMessages(), m => m.Contains("Locked_10.77.0.14"));
        }

        /// <summary>
        /// Gives a controller an application, as an update does.
        /// </summary>
        static void Load(string ip, int port, bool json, List<string> lines)
        {
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            // One list of lines is sent with the library's LoadAppliaction transfer. The test
            // fails if OnFinished does not fire within 10000 ms.
            TransferXENAXData.ITransfer transfer = new TransferXENAXData.TransferXENAX(ip, port, json).LoadAppliaction();
            transfer.OnFinished += t => done.Set();
            transfer.Start(new List<List<string>> { lines });
            Assert.True(done.WaitOne(10000));
        }

        [Fact]
        public void ContextMenu_SelectsRefreshesRemovesAndReboots()
        {
            app.Search();
            // With rowUnderMouse on Axis_Y, an Xvi48V8, "same type" selects the three Xvi48V8
            // rows: .11, .12 and .15.
            Reflect.Set(app.Form, "rowUnderMouse", app.Row("10.77.0.12"));
            app.Call("sameTypeToolStripMenuItem_Click", app.Get<ToolStripMenuItem>("sameTypeToolStripMenuItem4"), EventArgs.Empty);
            Assert.Equal(new[] { "10.77.0.11", "10.77.0.12", "10.77.0.15" }, app.Rows.Where(r => r.Select).Select(r => r.IpAddress));

            // A Name cell of a row that goes is current, so the grid edits it (CellEnter) while the rows go.
            DataGridView grid = app.Grid;
            Ui.Run(() => grid.CurrentCell = grid.Rows[1].Cells["Namen"]);
            app.Call("selectedToolStripMenuItem_Click", app.Get<ToolStripMenuItem>("selectedToolStripMenuItem"), EventArgs.Empty);
            // Refreshing the selected rows reads Axis_Y's configuration a second time, after the
            // search. Every row keeps its address and name, even with a Name cell of a refreshed
            // row current.
            Assert.Equal(2, standIn.Log.Split('\n').Count(l => l.Contains("Axis_Y: F8 configuration read")));
            Assert.Equal(new[] { "10.77.0.11 Axis_X", "10.77.0.12 Axis_Y", "10.77.0.13 Gantry", "10.77.0.14 Gripper", "10.77.0.15 Spare" },
                app.Rows.Select(r => r.IpAddress + " " + r.Namen).OrderBy(row => row));

            Ui.Run(() => grid.CurrentCell = grid.Rows[2].Cells["Namen"]);
            // Removing all but the selected leaves .11, .12 and .15. Gantry's Name cell is current
            // while its row is removed.
            app.Call("allButSelectedToolStripMenuItem1_Click", app.Get<ToolStripMenuItem>("allButSelectedToolStripMenuItem1"), EventArgs.Empty);
            Assert.Equal(new[] { "10.77.0.11 Axis_X", "10.77.0.12 Axis_Y", "10.77.0.15 Spare" }, app.Rows.Select(r => r.IpAddress + " " + r.Namen).OrderBy(row => row));

            Reflect.Set(app.Form, "rowUnderMouse", app.Row("10.77.0.11"));
            // Rebooting the row under the mouse sets Rebooting and sends RESET to Axis_X.
            app.Call("thisToolStripMenuItem_Click", app.Get<ToolStripMenuItem>("thisToolStripMenuItem2"), EventArgs.Empty);
            Assert.Equal("Rebooting", app.Row("10.77.0.11").Status);
            standIn.WaitFor("Axis_X: RESET");
        }

        [Fact]
        public void Reboot_OfAnUnreachableControllerReportsAndReturns()
        {
            app.Search();
            // The StandIn is disposed after the search, so the reset has no controller to reach.
            // The status still reads Rebooting, and the error arrives later in the log.
            standIn.Dispose();
            Reflect.Set(app.Form, "rowUnderMouse", app.Row("10.77.0.12"));
            Ui.Within(30, () => app.Call("thisToolStripMenuItem_Click", app.Get<ToolStripMenuItem>("thisToolStripMenuItem2"), EventArgs.Empty));
            Assert.Equal("Rebooting", app.Row("10.77.0.12").Status);
            Ui.WaitUntil(() => app.Log.Contains(">Error: From 10.77.0.12:  RESET transfer"));
        }

        [Fact]
        public void OpenWebPage_OpensTheControllersAddress()
        {
            string dir = TempDir(), opened = Path.Combine(dir, "opened"), browser = Path.Combine(dir, "browser");
            // A shell script appends its arguments to the opened file, and BROWSER points to it.
            // The test expects the controller's address to be opened through that script; chmod
            // makes the script executable.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$@\" >> " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            app.Search();
            DataGridView grid = app.Grid;
            Ui.Run(() => grid.CurrentCell = grid.Rows[0].Cells["IpAddress"]);
            app.Call("dataGridView_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["IpAddress"].Index, 0));
            Ui.WaitUntil(() => File.Exists(opened) && File.ReadAllText(opened).Contains("http://10.77.0.11"));
        }

        [Fact]
        public void Configure_SavesSpeedAndRangeAndTheNextSearchUsesThem()
        {
            // netSpeed starts as "default", so the assertion after the first OK shows that the
            // refused input saved nothing.
            Settings.Default.netSpeed = "default";
            Ui.OnDialog<Configure_Ethernet_Installer>(form =>
            {
                ((RadioButton)Reflect.Get(form, "radioButtonFast")).Checked = true;
                ((CheckBox)Reflect.Get(form, "checkBoxUseIPRange")).Checked = true;
                ((TextBox)Reflect.Get(form, "textBoxLowerBoundary")).Text = "10.77.0.11";
                ((TextBox)Reflect.Get(form, "textBoxUpperBoundary")).Text = "10.77.0";
                ((Button)Reflect.Get(form, "buttonOK")).PerformClick();
                // The first OK is refused because the upper boundary has only three parts.
                Assert.Equal("default", Settings.Default.netSpeed);
                ((TextBox)Reflect.Get(form, "textBoxUpperBoundary")).Text = "10.77.0.13";
                ((Button)Reflect.Get(form, "buttonOK")).PerformClick();
            });
            app.Call("ToolStripMenuItem_Click", app.Get<ToolStripMenuItem>("configureToolStripMenuItem"), EventArgs.Empty);

            Assert.Equal(new[] { "The lower and upper boundary must be valid IP addresses." }, Ui.TakeMessages());
            // Choosing fast is expected to set connectionTimeout to 500.
            Assert.Equal(500, app.Get<int>("connectionTimeout"));
            Assert.True(Settings.Default.useIPRange);
            app.Search();
            // The range .11 to .13 gives three rows.
            Assert.Equal(new[] { "10.77.0.11", "10.77.0.12", "10.77.0.13" }, app.Rows.Select(r => r.IpAddress));
        }

        [Fact]
        public void About_OpensAndCloses()
        {
            string version = null;
            Ui.OnDialog<About_Form>(form =>
            {
                version = ((Label)Reflect.Get(form, "labelVersion")).Text;
                ((Button)Reflect.Get(form, "buttonOK")).PerformClick();
            });
            app.Call("ToolStripMenuItem_Click", app.Get<ToolStripMenuItem>("aboutToolStripMenuItem"), EventArgs.Empty);
            // The About label shows the version text.
            Assert.Equal("Version 1.0.0", version);
        }

        [Fact]
        public void SavedPaths_AreOfferedAgainAtTheNextStart()
        {
            string firmware = Path.Combine(TempDir(), "fw48.mot");
            File.WriteAllText(firmware, "S9030000FC");
            app.Search();
            app.Select("10.77.0.11");
            Ui.OnDialog<XENAX_Update>(form =>
            {
                Browse(form, "buttonFirmware", firmware);
                // The dialog is closed without Update, yet the chosen firmware path is still
                // expected to be saved.
                form.Close();
            });
            app.Click("btn_Update_Click");
            // Cleared, so only the start of a new App can bring the path back.
            InstallerPersistentSettings.FirmwareXvi48 = null;

            using (App next = new App())
            {
                Assert.Equal(firmware, InstallerPersistentSettings.FirmwareXvi48);
                string shown = Ui.Run(() =>
                {
                    // A new update dialog for Axis_X must offer the saved path in its firmware
                    // box.
                    using (XENAX_Update dialog = new XENAX_Update(app.Row("10.77.0.11")))
                    {
                        return ((TextBox)Reflect.Get(dialog, "textBoxFirmware")).Text;
                    }
                });
                Assert.Equal(firmware, shown);
            }
        }
    }
}
