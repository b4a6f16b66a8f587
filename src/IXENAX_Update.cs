using System.Windows.Forms;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// An update dialog: shown modally, it returns the chosen update steps in Updates.
    /// </summary>
    public interface IXENAX_Update
    {
        UpdateTypes Updates { get; }

        DialogResult ShowDialog();
    }
}
