using System.Windows.Forms;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Shows the program name, its version and the logo.
    /// </summary>
    public partial class About_Form : Form
    {
        public About_Form()
        {
            InitializeComponent();
            labelVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
