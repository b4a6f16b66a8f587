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
    /// One test a job of shared/JOBS.md, through the main window against the controller stand-in.
    /// </summary>
    public class JobTests : IDisposable
    {
        readonly StandIn standIn;
        readonly App app;

        public JobTests()
        {
            Settings.Default.netSpeed = "fast";
            Settings.Default.useIPRange = false;
            Settings.Default.SelectedNIC = "10.77.0.1";
            Settings.Default.Save();
            standIn = new StandIn();
            app = new App();
        }

        public void Dispose()
        {
            app.Dispose();
            standIn.Dispose();
        }

        [Fact]
        public void Start_ShowsLogoIconAndTheSavedCardTicked()
        {
            CheckedListBox cards = app.Get<CheckedListBox>("checkListBoxSelectIP");
            Assert.Equal(new[] { "10.77.0.1" }, Ui.Run(() => cards.CheckedItems.Cast<object>().Select(i => i.ToString()).ToArray()));
            Assert.NotNull(app.Get<PictureBox>("pictureBoxLogo").Image);
            Assert.NotNull(Ui.Run(() => app.Form.Icon));
        }

        [Fact]
        public void Search_ListsEveryControllerWithItsData()
        {
            app.Search();

            List<XenaxData> rows = app.Rows;
            Assert.True(rows.Count == 5, String.Join("|", Ui.TakeMessages()) + "\n" + app.Log + "\n" + standIn.Log);
            Assert.Equal(new[] { "10.77.0.11", "10.77.0.12", "10.77.0.13", "10.77.0.14", "10.77.0.15" }, rows.Select(r => r.IpAddress));
            Assert.Equal(new[] { "Xvi48V8", "Xvi48V8", "Xvi75V8S", "Xvi75V8", "Xvi48V8" }, rows.Select(r => r.Type));
            Assert.Equal(new[] { "Axis_X", "Axis_Y", "Gantry", "Gripper", "Spare" }, rows.Select(r => r.Namen));
            Assert.Equal("00-50-C2-48-00-11", rows[0].MACAddress);
            Assert.All(rows, r => Assert.Equal("255.255.255.0", r.SubNetMask));
            Assert.Equal(new[] { "10.77.0.x", "10.77.0.x", "10.77.0.x", "10.77.0.x", "" }, rows.Select(r => r.NewIPAddress));
            Assert.Equal("Online Bootloader", rows[4].Status);
            Assert.Contains(">Info:  5 devices responded to the broadcast.", app.Log);
        }

        [Fact]
        public void DetailsTree_ShowsVersionsBusModuleLicenceAndStateBits()
        {
            app.Search();

            app.EnterRow("10.77.0.11");
            List<string> tree = app.Tree;
            Assert.Contains("Firmware Version 4.123", tree);
            Assert.Contains("Type EtherCAT", tree);
            Assert.Contains("Hardware ID 0x10", tree);
            Assert.Contains("LINAX, FORCE", tree);
            Assert.Contains("Pos. 1200", tree);
            Assert.Contains("1 In motion", tree);
            Assert.DoesNotContain("TCP port busy", tree);

            app.EnterRow("10.77.0.13");
            tree = app.Tree;
            Assert.Contains("SMU", tree);
            Assert.Contains("Software Version 1.05", tree);
            Assert.Contains("Software Version 2.00", tree);
            Assert.DoesNotContain("License", tree);
        }
    }
}
