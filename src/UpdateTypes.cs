using System;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Update steps chosen in an update dialog. loadDataToXenaxStart takes the flags out one by
    /// one in the order below; BackupApplications marks a backup transfer.
    /// </summary>
    [Flags]
    public enum UpdateTypes
    {
        None = 0,
        Firmware = 1,
        WebMotion = 2,
        UpdateGUI = 4,
        Applications = 8,
        BusModule = 16,
        FirmwareSMU = 32,
        FirmwareSIG = 64,
        BackupApplications = 128
    }
}
