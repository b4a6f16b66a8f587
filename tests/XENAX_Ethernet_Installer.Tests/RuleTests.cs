/*
 * Checks the installer's parsing and address rules through methods reached by name on the main
 * form, and checks the transfer library against a TCP listener on loopback. Frame builds a zeroed
 * array with the command byte at index 3, and each parser test writes ASCII fields at fixed
 * offsets before calling processDataF7, processDataF9, processDataD2 or processDataTDOL. Row and
 * dialog tests build XenaxData rows directly. TransferTests passes each ITransfer to Run, which
 * waits for OnFinished or OnError, while Controller answers one carriage-return-terminated command
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TransferXENAXData;
using XENAX_Ethernet_Installer.Properties;
using Xunit;

namespace XENAX_Ethernet_Installer.Tests
{
    /// <summary>
    /// The rules the jobs rest on: frame parsers, address rules, row state and the update
    /// dialog's checks, through the program's own methods.
    /// </summary>
    public class RuleTests : IDisposable
    {
        readonly App app = new App();

        public void Dispose()
        {
            app.Dispose();
        }

        /// <summary>
        /// All bytes except the command at index 3 are zero, so fields a test does not write read
        /// as zeros.
        /// </summary>
        static byte[] Frame(int length, byte command)
        {
            byte[] frame = new byte[length];
            frame[3] = command;
            return frame;
        }

        [Fact]
        public void DiscoveryAnswer_GivesTypeVersionStateAndMac()
        {
            byte[] frame = Frame(30, 0xf7);
            // Version "4123" goes at 4, type "75" at 8 and state "BO" at 10; the MAC starts at 24.
            Encoding.ASCII.GetBytes("4123" + "75" + "BO").CopyTo(frame, 4);
            new byte[] { 1, 2, 3, 4, 5, 6 }.CopyTo(frame, 24);
            XenaxData.commandAnswerF7 answer = (XenaxData.commandAnswerF7)app.Call("processDataF7", frame);
            Assert.Equal("75S", answer.id);
            Assert.Equal("4123", answer.version);
            Assert.Equal("BO", answer.fwState);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, answer.macAddress);

            frame = Frame(30, 0xf7);
            // Bytes 0x50 and 6 at 6 and 7 with "XP" at 8 are expected to give version "6.5" and an
            // empty state.
            frame[6] = 0x50;
            frame[7] = 6;
            Encoding.ASCII.GetBytes("XPBO").CopyTo(frame, 8);
            answer = (XenaxData.commandAnswerF7)app.Call("processDataF7", frame);
            Assert.Equal("6.5", answer.version);
            Assert.Equal("", answer.fwState);
        }

        [Fact]
        public void ConfigurationAnswer_IsSplitIntoVersionsBusModuleLicenceAndName()
        {
            XenaxData row = new XenaxData(null, new IPEndPoint(IPAddress.Parse("10.77.0.11"), 0), new byte[6], XenaxData.XenaxState.Online);
            row.Type = "48";
            byte[] frame = Frame(124, 0xf9);
            // Four version fields start at 28: firmware "4123" (shown as 4.123), WebMotion "2.10",
            // then "1.20" and "1.05".
            Encoding.ASCII.GetBytes("4123" + "2.10" + "1.20" + "1.05").CopyTo(frame, 28);
            // Byte 48 gives the bus type (2 for CANopen) and 49 the hardware ID (26, shown as
            // 0x1A). Bytes 51 and 53 give software 2.5, 63 gives the licence, and the name starts
            // at 80.
            frame[48] = 0x02;
            frame[49] = 26;
            frame[51] = 2;
            frame[53] = 5;
            frame[63] = 2;
            Encoding.ASCII.GetBytes("Axis").CopyTo(frame, 80);
            row.CmdAnswerF9 = frame;
            app.Call("processDataF9", row);

            Assert.Equal("4.123", row.VersionInfos.versionFW);
            Assert.Equal("2.10", row.VersionInfos.versionWM);
            Assert.Equal("CANopen", row.VersionInfos.versionBMType);
            Assert.Equal("0x1A", row.VersionInfos.versionBMHWID);
            Assert.Equal("2.5", row.VersionInfos.versionBMSW);
            Assert.Equal("FORCE", row.Licence);
            Assert.Equal("Axis", Encoding.UTF8.GetString(row.CmdAnswerF9Xvi48.ServoID));

            // A minor number of 41 gives "2.41", while 5 gave "2.5".
            frame[53] = 41;
            app.Call("processDataF9", row);
            Assert.Equal("2.41", row.VersionInfos.versionBMSW);
        }

        [Fact]
        public void NameAnswer_EndsAtTheFirstZeroOrFF()
        {
            byte[] frame = Frame(130, 0xd2);
            // The name starts at 97. The 0xff at 104 ends it, so the 'x' after it is dropped.
            Encoding.ASCII.GetBytes("Gripper").CopyTo(frame, 97);
            frame[104] = 0xff;
            frame[105] = (byte)'x';
            Assert.Equal("Gripper", app.Call("processDataD2", frame));
        }

        [Fact]
        public void StateAnswer_ExpandsHexFieldsToBits()
        {
            // Comma fields: position, temperature, then hex fields expanded to bits. 0000000D
            // gives 26 bits ending 1101, 3F gives input bits 00111111, 000000A1 gives output bits
            // 10100001, and 000F gives a 16-bit control word. The error is "0".
            XenaxData.commandAnswerTDOL state = (XenaxData.commandAnswerTDOL)app.Call("processDataTDOL",
                "1200,31,0000000D,0,0,3F,000000A1,000F,0237,0\r\n>");
            Assert.Equal(1200, state.motPosition);
            Assert.Equal(31, state.motTemp);
            Assert.Equal(26, state.tpsr.Length);
            Assert.EndsWith("1101", state.tpsr);
            Assert.Equal("00111111", state.inputs);
            Assert.Equal("10100001", state.outputs);
            Assert.Equal("0000000000001111", state.canOpenControlWord);
            Assert.Equal("0", state.Error);
        }

        [Fact]
        public void Addresses_MasksAndRanges()
        {
            // A leading zero in an octet is accepted. 256 and three-part addresses are not.
            Assert.True(XENAX_Ethernet_Installer_App.isIP("010.77.0.1"));
            Assert.False(XENAX_Ethernet_Installer_App.isIP("10.77.0.256"));
            Assert.False(XENAX_Ethernet_Installer_App.isIP("10.77.0"));

            Assert.Equal(8, app.Call("getHostBits", "255.255.255.0"));
            Assert.Equal(42, app.Call("getHostBits", "255.0.255.0"));
            // 12 host bits leave 20 one bits: 255.255 and then 11110000, which is 240.
            Assert.Equal("255.255.240.0", app.Call("getSubnetmask", (byte)12));
            Assert.Equal("255.0.0.0", app.Call("getSubnetmask", "10.77.0.1"));
            Assert.Equal("255.255.0.0", app.Call("getSubnetmask", "172.16.0.1"));
            Assert.Equal("255.255.255.0", app.Call("getSubnetmask", "192.168.0.1"));

            Settings.Default.lowerBoundary = "10.77.0.11";
            Settings.Default.upperBoundary = "10.77.1.2";
            // The range runs from .0.11 to .1.2 across the third octet, so .0.200 lies inside.
            // .0.10 is just below it and .1.3 just above.
            Assert.True((bool)app.Call("ipInRange", "10.77.0.200"));
            Assert.False((bool)app.Call("ipInRange", "10.77.0.10"));
            Assert.False((bool)app.Call("ipInRange", "10.77.1.3"));
        }

        [Fact]
        public void Row_TypeNameStateAndLicence()
        {
            XenaxData row = new XenaxData(null, new IPEndPoint(IPAddress.Loopback, 0), new byte[6], XenaxData.XenaxState.Online);
            row.Type = "48";
            // Type "48" reads back as Xvi48V8, and the row is not an XPort.
            Assert.Equal("Xvi48V8", row.Type);
            Assert.False(row.IsXPort);
            row.Namen = "a_name_of_twenty_chr";
            // A 20-character name is cut to 16 characters. Without a licence byte the licence
            // reads "no additional license".
            Assert.Equal("a_name_of_twenty", row.Namen);
            Assert.Equal("no additional license", row.Licence);

            row.State = XenaxData.XenaxState.Ident;
            Assert.True(row.IsIdentActive);
            Assert.Equal("Identification active", row.Status);
            row.State = XenaxData.XenaxState.Online;
            Assert.False(row.IsIdentActive);
            // An ErrorWM state shows plain "Error".
            row.State = XenaxData.XenaxState.ErrorWM;
            Assert.Equal("Error", row.Status);

            XenaxData xPort = new XenaxData(null, new IPEndPoint(IPAddress.Loopback, 0), new byte[6], XenaxData.XenaxState.Online);
            xPort.Type = "XP";
            // Type "XP" reads back as Xvi75V8, and its name keeps all 20 characters.
            Assert.Equal("Xvi75V8", xPort.Type);
            xPort.Namen = "a_name_of_twenty_chr";
            Assert.Equal("a_name_of_twenty_chr", xPort.Namen);
        }

        [Fact]
        public void UpdateDialog_RefusesMissingFilesAndTakesAFileList()
        {
            XenaxData row = new XenaxData(null, new IPEndPoint(IPAddress.Loopback, 0), new byte[6], XenaxData.XenaxState.Online);
            row.Type = "48";
            Ui.Run(() =>
            {
                using (XENAX_Update dialog = new XENAX_Update(row))
                {
                    ((CheckBox)Reflect.Get(dialog, "checkBoxFirmware")).Checked = true;
                    ((TextBox)Reflect.Get(dialog, "textBoxFirmware")).Text = "/nonexistent/fw.mot";
                    // A missing firmware file leaves Updates at None and gives a message.
                    Reflect.Call(dialog, "buttonUpdate_Click", dialog, EventArgs.Empty);
                    Assert.Equal(UpdateTypes.None, dialog.Updates);

                    ((CheckBox)Reflect.Get(dialog, "checkBoxFirmware")).Checked = false;
                    ((CheckBox)Reflect.Get(dialog, "checkBoxApplication")).Checked = true;
                    ((TextBox)Reflect.Get(dialog, "textBoxApplication")).Text = "/apps\\ - Multiple";
                    InstallerPersistentSettings.UpdateApplications = null;
                    // A " - Multiple" path with no stored file list is refused as well.
                    Reflect.Call(dialog, "buttonUpdate_Click", dialog, EventArgs.Empty);
                    Assert.Equal(UpdateTypes.None, dialog.Updates);

                    InstallerPersistentSettings.UpdateApplications = new List<string> { "/apps/a.json", "/apps/b.json" };
                    // With a stored list the same path is accepted as an application update, and
                    // the dialog result is OK.
                    Reflect.Call(dialog, "buttonUpdate_Click", dialog, EventArgs.Empty);
                    Assert.Equal(UpdateTypes.Applications, dialog.Updates);
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
            });
            Assert.Equal(new[] { "Firmware path is invalid or file does not exist.", "Please browse for Application files again." }, Ui.TakeMessages());
        }
    }

    /// <summary>
    /// The transfer library against a scripted controller on this machine.
    /// </summary>
    public class TransferTests
    {
        /// <summary>
        /// Answers each command with the next scripted answer ("*" repeats the last one until
        /// END) and records what it received.
        /// </summary>
        static int Controller(List<string> received, Func<string, string> answer)
        {
            // Port 0 lets the system pick a free port. The thread accepts one client and stops the
            // listener when it ends.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StringBuilder line = new StringBuilder();
                    int value;
                    while ((value = stream.ReadByte()) >= 0)
                    {
                        // Bytes are collected until a carriage return, which ends one command.
                        if (value != '\r')
                        {
                            line.Append((char)value);
                            continue;
                        }
                        lock (received) received.Add(line.ToString());
                        string reply = answer(line.ToString());
                        line.Clear();
                        // A null answer ends the session, so the client sees the connection close.
                        if (reply == null) break;
                        byte[] bytes = Encoding.UTF8.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            // Returned at once; the thread accepts the connection later.
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static string Run(ITransfer transfer, List<List<string>> data, List<int> progress = null)
        {
            string result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Progress is lines sent times 100 divided by all lines, with integer division.
            if (progress != null) transfer.OnProgress += (t, p) => progress.Add(p.TransferredLines * 100 / p.TotalLines);
            transfer.OnFinished += t => { result = "finished"; done.Set(); };
            transfer.OnError += (t, e) => { result = "error: " + e; done.Set(); };
            transfer.Start(data);
            // The test fails if neither event fires within 15000 ms.
            Assert.True(done.WaitOne(15000));
            return result;
        }

        [Fact]
        public void Load_SendsChainedListsAsOneTransferWithProgress()
        {
            List<string> received = new List<string>();
            // END is answered with "DONE>" and every other command with "OK>".
            int port = Controller(received, command => command == "END" ? "DONE>" : "OK>");
            List<int> progress = new List<int>();
            string result = Run(new TransferXENAX("127.0.0.1", port).LoadFirmware(),
                                new List<List<string>> { new List<string> { "a", "b", "c" }, new List<string> { "d" } }, progress);

            Assert.Equal("finished", result);
            // Two lists of 3 and 1 lines go as one transfer between "LOAD FW 4" and END. With 4
            // lines, progress is 25, 50, 75, 100.
            Assert.Equal(new[] { "LOAD FW 4", "a", "b", "c", "d", "END" }, received);
            Assert.Equal(new[] { 25, 50, 75, 100 }, progress);
        }

        [Fact]
        public void Load_EndsInErrorOnRefusalAnswerOrDrop()
        {
            int closed;
            // The socket is bound and then closed, so nothing listens on that port and the connect
            // is refused.
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                closed = ((IPEndPoint)socket.LocalEndPoint).Port;
            }
            Assert.StartsWith("error: BUS transfer to 127.0.0.1:" + closed,
                Run(new TransferXENAX("127.0.0.1", closed).LoadBusmodule(), new List<List<string>> { new List<string> { "x" } }, new List<int>()));

            // The LOAD command is answered with an error, which appears quoted without the prompt.
            int port = Controller(new List<string>(), command => command.StartsWith("LOAD") ? "ERR no SMU>" : "OK>");
            Assert.EndsWith("controller answered \"ERR no SMU\"",
                Run(new TransferXENAX("127.0.0.1", port).LoadSMU(), new List<List<string>> { new List<string> { "x" } }, new List<int>()));

            // The session ends when "b" arrives, before that line is answered.
            port = Controller(new List<string>(), command => command == "b" ? null : "OK>");
            Assert.EndsWith("connection closed by the controller",
                Run(new TransferXENAX("127.0.0.1", port).LoadSignateq(), new List<List<string>> { new List<string> { "a", "b" } }, new List<int>()));
        }

        [Fact]
        public void Backup_GivesJsonTextLinesOrNotAvailable()
        {
            // Each reply starts with a count line. For JSON the lines are joined with "\n" into
            // one entry.
            int port = Controller(new List<string>(), command => "2\r\n{ \"a\":\r\n1 }\r\n>");
            List<List<string>> data = new List<List<string>> { new List<string>() };
            Assert.Equal("finished", Run(new TransferXENAX("127.0.0.1", port, true).GetApplication(), data));
            Assert.Equal(new[] { "{ \"a\":\n1 }" }, data[0]);

            port = Controller(new List<string>(), command => "2\r\n10 MOV\r\n20 END\r\n>");
            data = new List<List<string>> { new List<string>() };
            Assert.Equal("finished", Run(new TransferXENAX("127.0.0.1", port).GetApplication(), data));
            Assert.Equal(new[] { "10 MOV", "20 END" }, data[0]);

            data = new List<List<string>> { new List<string>() };
            // No controller answers at this address, and the result is still finished with "n/a".
            Assert.Equal("finished", Run(new TransferXENAX("10.77.0.99", 16385, true).GetApplication(), data));
            Assert.Equal(new[] { "n/a" }, data[0]);

            // A count of 0 also gives "n/a".
            port = Controller(new List<string>(), command => "0\r\n>");
            data = new List<List<string>> { new List<string>() };
            Assert.Equal("finished", Run(new TransferXENAX("127.0.0.1", port, true).GetApplication(), data));
            Assert.Equal(new[] { "n/a" }, data[0]);
        }
    }
}
