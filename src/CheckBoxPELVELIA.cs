using System.Windows.Forms;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Check box of the update dialogs.
    /// </summary>
    public class CheckBoxPELVELIA : CheckBox
    {
    }
}
