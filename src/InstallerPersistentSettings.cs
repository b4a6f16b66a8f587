using System.Collections.Generic;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Description of 'InstallerPersistentSettings'
    /// 
    /// This class can be used to determine the paths
    /// of the specified files necessary for updating
    /// </summary>
    public class InstallerPersistentSettings
    {
        // Properties for FW
        public static string FirmwareXvi75 { get; set; }
        public static string WebMotion75 { get; set; }
        public static string Applikation75 { get; set; }
        public static string FirmwareXvi48 { get; set; }
        public static string WebMotion48 { get; set; }
        public static string WebMotionBoot48 { get; set; }
        public static string Applikation48 { get; set; }
        public static string FirmwareXvi75S { get; set; }
        public static string WebMotion75S { get; set; }
        public static string WebMotionBoot75S { get; set; }
        public static string Applikation75S { get; set; }
        public static string FirmwareSMU {get; set; }
        public static string Busmodule { get; set; }
        public static string FirmwareSignateq {get; set; }
        public static string Applications { get; set; }

        //Multi Applications
        public static List<string> UpdateApplications { get; set; }
   }
}
