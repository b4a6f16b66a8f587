using System.Windows.Forms;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Asks for the address of one device to add; AddDevice checks and probes it.
    /// </summary>
    public partial class AddDevice_Form : Form
    {
        public AddDevice_Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The address as typed.
        /// </summary>
        public string GetIP
        {
            get { return textBoxIP.Text.Trim(); }
        }
    }
}
