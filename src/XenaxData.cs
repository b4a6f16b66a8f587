/*
 * Holds what the installer knows about one XENAX device: endpoints, MAC address, name, type, raw
 * and parsed command answers, version data, and a state that drives a display status string. The
 * properties the UI watches raise PropertyChanged through NotifyPropertyChanged. That method moves
 * the event onto the thread of the control passed to the constructor, so worker threads can update
 * a device while the UI shows it. The answer structs and byte buffers are only stored here; no
 * parsing happens in this class. Type must be set before Namen, because the type decides how long
 * a name may be.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using TransferXENAXData.Data;

namespace XENAX_Ethernet_Installer
{
    /// <summary>
    /// Represents one XENAX, by storing their idenification parameter.
    /// </summary>
    public class XenaxData : INotifyPropertyChanged
    {
        /// <summary>
        /// all possible states for a device
        /// </summary>
        public enum XenaxState
        {
            /// <summary>
            /// This is the enum's zero value, so it is what State and StateOld return before they
            /// are ever assigned.
            /// </summary>
            Error,
            ErrorWM,
            ErrorFW,
            ErrorAppl,
            Online,
            OnlineBootloader,
            Offline,
            ConfigChange,
            NotReachable,
            Busy,
            FwUpdate,
            WmUpdate,
            ApplDownload,
            ApplBackup,
            Flashing,
            WebMotionUpdateFinish,
            FwUpdateFinish,
            ApplBackupReady,
            ApplBackupSaved,
            ApplBackupNSaved,
            ApplDownloadFinish,
            Ident,
            Rebooting
        }

        /// <summary>
        /// The constructor sizes macAddress to 6 bytes and leaves unknown and serialInfo null.
        /// </summary>
        public struct commandAnswerF7
        {
            public string version;
            public string id;
            public string fwState;
            public byte[] unknown;
            public byte[] serialInfo;
            public byte[] macAddress;
        }

        /// <summary>
        /// The constructor gives ipAddress and gwAddress 4 bytes each, ServoID 16 bytes and license
        /// 2 bits. getLicense reads those two bits as the LINAX and FORCE flags.
        /// </summary>
        public struct commandAnswerF9Xvi48
        {
            public byte[] ipAddress;
            public string id;
            public byte hostBits;
            public byte[] gwAddress;
            public int socketport;
            public int serialBaudrate;
            public string fwVersion;
            public string webMotionVersion;
            public string bootloaderVersion;
            public string bootloaderWebMotionVersion;
            public string hwVersion;
            public byte busmoduleSystemID;
            public byte busmoduleHardwareID;
            public string busmoduleSwVersion;
            public string busmoduleHwVersion;
            public BitArray license;
            public byte[] ServoID;
        }

        /// <summary>
        /// socketPort is a signed 16-bit value, so it can hold ports only up to 32767.
        /// </summary>
        public struct commandAnswerF9xPort
        {
            public byte hostBits;
            public byte[] gwAddress;
            public Int16 socketPort;
        }

        /// <summary>
        /// The constructor allocates 20 bytes of sendData, a 2-byte MAC part and a 4-byte address.
        /// </summary>
        public struct commandSetIpFC
        {
            public byte[] sendData;
            public byte[] macAddressPart;
            public byte[] newIPAddress;
        }

        /// <summary>
        /// The string fields start as null in the constructor; some byte buffers are preallocated
        /// there.
        /// </summary>
        public struct commandAnswerTDOL
        {
            public string cmdAnswerTDOL;
            public int motPosition;
            public int motTemp;
            public string tpsr;
            public byte[] tpsrByte;
            public string inputs;
            public string outputs;
            public string canOpenControlWord;
            public byte[] canOpenControlWordByte;
            public string canOpenStatusWord;
            public byte[] canOpenStatusWordByte;
            public string Error;
        }

        public struct versionInfos
        {
            public string versionFW;
            public string versionWM;
            public string versionBMSW;
            public string versionBMHW;
            public string versionBMType;
            public string versionBMHWID;
            public string versionSMU;
            public string versionLoader;
            public string versionLoaderWM;
            public string versionSignateq;
        }

        /// <summary>
        /// _select starts as true, so a newly created device is selected by default.
        /// </summary>
        bool _select;
        string _type;
        string _namen;
        IPEndPoint _ipAddress;
        byte[] _macAddress;
        /// <summary>
        /// The endpoint and the string are kept apart. The string backs the editable NewIPAddress
        /// property, while the endpoint is read and written only through newIpEndpoint.
        /// </summary>
        IPEndPoint _newIPAdress;
        string _newIPAddressString;
        string _subNetmask;
        string _status;
        int _progress;

        // Store different configuration cmds in one instance for further inquiries
        commandAnswerF7 _cmdAnswerF7;
        /// <summary>
        /// Raw F9 answer, preallocated as 124 bytes. The CmdAnswerF9 setter replaces the whole
        /// array rather than copying into it.
        /// </summary>
        byte[] _cmdAnswerF9;
        commandAnswerF9Xvi48 _cmdAnswerF9Xvi48;
        commandAnswerF9xPort _cmdAnswerF9xPort;

        commandSetIpFC _cmdSetIpFC;
        /// <summary>
        /// Raw D2 answer, preallocated as 130 bytes and replaced wholesale by the CmdAnswerD2
        /// setter.
        /// </summary>
        byte[] _cmdAnswerD2;

        /// <summary>
        /// PropertyChanged handlers run on this control's thread. It may be null, in which case
        /// events fire on the thread that set the property.
        /// </summary>
        Control _objUiControl;
        /// <summary>
        /// The field is nullable so that the first assignment to State always counts as a change
        /// and sets Status, even when the new value is Error.
        /// </summary>
        XenaxState? _state;
        XenaxState _stateOld;
        /// <summary>
        /// Only the Ident state sets this to true. The online, application-transfer and finish
        /// states clear it, and every other state leaves it unchanged.
        /// </summary>
        bool _ident;

        /// <summary>
        /// The Type setter turns this on for any type other than 48 or 75S. It decides whether
        /// names may have 32 or 16 characters.
        /// </summary>
        bool _isxPort;
        bool _useFDCommand;
        bool _useC2Command;
        int _socketPort;
        bool _setManual;

        // Application transfer
        XenaxApplication _applicationData;
        commandAnswerTDOL _cmdAnswerTDOL;
        versionInfos _versionInfo;
        const int UdpConfigPort = 30718; //Configuration UDP port for the Xvi 48

        /// <summary>
        /// This constructor leaves the IP endpoint and MAC address null. IpAddress, MACAddress and
        /// TryPing without an argument throw until they are set, and only the four-argument
        /// constructor sets the MAC address.
        /// </summary>
        public XenaxData(Control uiControl)
        {
            _objUiControl = uiControl;
            _select = true;
            _type = String.Empty;
            _namen = String.Empty;

            _newIPAdress = new IPEndPoint(IPAddress.Any, 0);
            _newIPAddressString = String.Empty;
            _subNetmask = string.Empty;
            _progress = 0;
            _ident = false;
            _isxPort = false;
            _useFDCommand = false;
            _useC2Command = false;
            _setManual = false;

            //commandAnswerF7
            _cmdAnswerF7.version = String.Empty;
            _cmdAnswerF7.id = String.Empty;
            _cmdAnswerF7.fwState = String.Empty;
            // Buffers are allocated up front, so code that reads an answer before any response
            // arrived gets zero bytes instead of null.
            _cmdAnswerF7.macAddress = new byte[6];
            _cmdSetIpFC.macAddressPart = new byte[2];
            _cmdSetIpFC.newIPAddress = new byte[4];
            _cmdSetIpFC.sendData = new byte[20];

            //commandAnswerF9
            _cmdAnswerF9 = new byte[124];

            //commandAnswerF9xvi48
            _cmdAnswerF9Xvi48.ipAddress = new byte[4];
            _cmdAnswerF9Xvi48.id = String.Empty;
            _cmdAnswerF9Xvi48.hostBits = 0;
            _cmdAnswerF9Xvi48.gwAddress = new byte[4];
            _cmdAnswerF9Xvi48.socketport = 0;
            _cmdAnswerF9Xvi48.serialBaudrate = 0;
            _cmdAnswerF9Xvi48.fwVersion = string.Empty;
            _cmdAnswerF9Xvi48.webMotionVersion = string.Empty;
            _cmdAnswerF9Xvi48.bootloaderVersion = string.Empty;
            _cmdAnswerF9Xvi48.bootloaderWebMotionVersion = string.Empty;
            _cmdAnswerF9Xvi48.hwVersion = string.Empty;
            _cmdAnswerF9Xvi48.busmoduleSystemID = 0;
            _cmdAnswerF9Xvi48.busmoduleHardwareID = 0;
            _cmdAnswerF9Xvi48.busmoduleSwVersion = string.Empty;
            _cmdAnswerF9Xvi48.busmoduleHwVersion = string.Empty;
            // Both bits start as false, so Licence reads "no additional license" until an answer
            // replaces the array.
            _cmdAnswerF9Xvi48.license = new BitArray(2);
            _cmdAnswerF9Xvi48.ServoID = new byte[16];

            //commandAnswerF9xPort
            _cmdAnswerF9xPort.hostBits = 0;
            _cmdAnswerF9xPort.gwAddress = new byte[4];
            _cmdAnswerF9xPort.socketPort = 0;

            //commandAnswerD2Xvi48
            _cmdAnswerD2 = new byte[130];

            //commandAnswerTDOL
            _cmdAnswerTDOL.cmdAnswerTDOL = null;
            _cmdAnswerTDOL.motPosition = 0;
            _cmdAnswerTDOL.motTemp = 0;
            _cmdAnswerTDOL.tpsr = null;
            _cmdAnswerTDOL.tpsrByte = new byte[26];
            _cmdAnswerTDOL.inputs = null;
            _cmdAnswerTDOL.outputs = null;
            _cmdAnswerTDOL.canOpenControlWord = null;
            _cmdAnswerTDOL.canOpenControlWordByte = new byte[16];
            _cmdAnswerTDOL.canOpenStatusWord = null;
            _cmdAnswerTDOL.canOpenControlWordByte = new byte[16];
            _cmdAnswerTDOL.Error = null;

            //versionInfos
            _versionInfo.versionFW = null;
            _versionInfo.versionWM = null;
            _versionInfo.versionBMSW = null;
            _versionInfo.versionBMHW = null;
            _versionInfo.versionBMType = null;
            _versionInfo.versionBMHWID = null;
            _versionInfo.versionSMU = null;
            _versionInfo.versionLoader = null;
            _versionInfo.versionLoaderWM = null;
     
        }

        /// <summary>
        /// Assigning State here already sets Status and calls NotifyPropertyChanged. No handler can
        /// be attached yet, so no event is raised.
        /// </summary>
        public XenaxData(Control uiControl, IPEndPoint ip, byte[] mac, XenaxState status)
            : this(uiControl)
        {
            _ipAddress = ip;
            _macAddress = mac;
            this.State = status;
            // StateOld starts equal to State, so comparing the two right after construction finds
            // no earlier, different state.
            this.StateOld = status;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Convert BUS Modul type to string
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string getBusModulType(byte type)
        {
            // Maps the bus module type byte to a display name. Values 1 to 10 have names, so 2
            // gives "CANopen" and 9 gives "EtherNet/IP". The values 0, 11 and any other byte give
            // "Unknown", so the method never returns null.
            string busTyp = null;
            switch (type)
            {
                case 1:
                    busTyp = "EtherCAT";
                    break;
                case 2:
                    busTyp = "CANopen";
                    break;
                case 3:
                    busTyp = "Powerlink";
                    break;
                case 4:
                    busTyp = "Factory Image";
                    break;
                case 5:
                    busTyp = "Profinet";
                    break;
                case 6:
                    busTyp = "Profinet Boot";
                    break;
                case 7:
                    busTyp = "Varan";
                    break;
                case 8:
                    busTyp = "Varan Boot";
                    break;
                case 9:
                    busTyp = "EtherNet/IP";
                    break;
                case 10:
                    busTyp = "EtherNet/IP Boot";
                    break;

                default:
                    busTyp = "Unknown";
                    break;
            }
            return busTyp;
        }

        /// <summary>
        /// Notify whenever a value is changed, which is part of the user interface
        /// </summary>
        /// <param name="propertyName">stores the property name which triggers the notification</param>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // CallerMemberName supplies the calling property's name, for example "Progress" when
            // called from the Progress setter. Nothing is raised while no handler is attached.
            // Control.Invoke blocks the worker thread until the handler has run on the UI thread,
            // so handlers see the changes in the order they were made.
            if (PropertyChanged != null)
            {
                if (_objUiControl != null)
                {
                    if (_objUiControl.InvokeRequired)
                    {
                        // InvokeRequired is true, therefore the
                        // notification is executed in the UI thread.
                        _objUiControl.Invoke((MethodInvoker)(() =>
                            {
                                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                            }));
                    }
                    else
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                }
                else
                {
                    // Without a control, handlers run on whatever thread set the property.
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Create an event if selection is changed for triggering notifcations if value is changed
        /// </summary>
        public bool Select
        {
            // The setter raises the event only on a real change, so setting the same value twice
            // notifies once.
            get
            {
                return _select;
            }
            set
            {
                if (_select != value)
                {
                    _select = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Processed device type
        /// </summary>
        public string Type
        {
            // The setter calls Equals on value, so value must not be null. For example, "48"
            // stores "Xvi48V8" and "75S" stores "Xvi75V8S". "75" or any other text stores
            // "Xvi75V8" and marks the device as xPort.
            get
            {
                return _type;
            }
            set
            {
                if (value.Equals("48"))
                {
                    _type = "Xvi48V8";
                }
                else if (value.Equals("75S"))
                {
                    _type = "Xvi75V8S";
                }
                else
                {
                    _isxPort = true;
                    _type = "Xvi75V8";
                }

                // Unlike most setters here, this one notifies even when the type is unchanged.
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Create getter and setter methods for the device name
        /// </summary>
        public string Namen
        {
            get
            {
                return _namen;
            }
            set
            {
                // The comparison uses the untruncated value, so assigning the same overlong name
                // again truncates it and notifies again. Null and empty values both store an empty
                // string.
                if (_namen.Equals(value) == false)
                {
                    if (String.IsNullOrEmpty(value))
                    {
                        this._namen = string.Empty;
                    }
                    else
                    {
                        int maxLength;
                        // The limit depends on _isxPort, so Type must be set first. For example, a
                        // 20-character name keeps its first 16 characters on a non-xPort device,
                        // but all 20 on an xPort, which allows up to 32.
                        if (_isxPort == true)
                        {
                            maxLength = Math.Min(value.Length, 32);
                            this._namen = value.Substring(0, maxLength);
                        }
                        else
                        {
                            maxLength = Math.Min(value.Length, 16);
                            this._namen = value.Substring(0, maxLength);
                        }
                    }

                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Create getter method for the IP-address
        /// </summary>
        public string IpAddress
        {
            get
            {
                // Only the address part of the endpoint is returned, without the port. This throws
                // NullReferenceException while no endpoint is set.
                return _ipAddress.Address.ToString();
            }
        }

        /// <summary>
        /// Create getter method for the MAC-address
        /// </summary>
        public string MACAddress
        {
            get
            {
                // Each byte becomes two uppercase hex digits joined by hyphens. For example, bytes
                // 0x00 0x1A 0x2B give "00-1A-2B".
                return BitConverter.ToString(_macAddress);
            }
        }

        /// <summary>
        /// Create getter and setter methods for the new IP-address (for setting in GUI)
        /// </summary>
        public string NewIPAddress
        {
            get
            {
                return _newIPAddressString;
            }
            set
            {
                // Notifies only when the text actually changes.
                if (!_newIPAddressString.Equals(value))
                {
                     _newIPAddressString = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Create getter and setter methods for the NeySubnetmask (for setting in GUI)
        /// </summary>
        public string SubNetMask
        {
            get
            {
                return _subNetmask;
            }
            set
            {
                if (!_subNetmask.Equals(value))
                {
                    _subNetmask = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Store latest state
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            // Private, so Status changes only through the State setter, which maps each state to
            // its text.
            private set
            {
                // This always notifies, even when the text stays the same. Going from Error to
                // ErrorFW gives "Error" both times but still raises an event.
                _status = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Create getter and setter methods for the progress bar
        /// </summary>
        /// <returns></returns>
        public int Progress
        {
            get
            {
                return _progress;
            }

            set
            {
                if (_progress != value)
                {
                    _progress = value;
                    // Repeating the same progress value causes no notification.
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The answer types are structs, so this getter returns a copy. Changing a field of the
        /// result, such as CmdAnswerF7.id, leaves the stored answer as it was unless the whole
        /// struct is assigned back. Array fields in the copy still refer to the same arrays, so
        /// writing into them does change the stored data. None of these answer setters raise
        /// PropertyChanged.
        /// </summary>
        public commandAnswerF7 CmdAnswerF7
        {
            get
            {
                return _cmdAnswerF7;
            }
            set
            {
                _cmdAnswerF7 = value;
            }
        }

        public byte[] CmdAnswerF9
        {
            get
            {
                return _cmdAnswerF9;
            }
            set
            {
                _cmdAnswerF9 = value;
            }
        }

        public commandAnswerF9Xvi48 CmdAnswerF9Xvi48
        {
            get
            {
                return _cmdAnswerF9Xvi48;
            }
            set
            {
                _cmdAnswerF9Xvi48 = value;
            }
        }

        public commandAnswerF9xPort CmdAnswerF9xPort
        {
            get
            {
                return _cmdAnswerF9xPort;
            }
            set
            {
                _cmdAnswerF9xPort = value;
            }
        }

        public commandSetIpFC CmdSetIpFC
        {
            get
            {
                return _cmdSetIpFC;
            }
            set
            {
                _cmdSetIpFC = value;
            }
        }

        public commandAnswerTDOL CmdAnswerTDOL
        {
            get
            {
                return _cmdAnswerTDOL;
            }
            set
            {
                _cmdAnswerTDOL = value;
            }
        }

        public versionInfos VersionInfos
        {
            get
            {
                return _versionInfo;
            }
            set
            {
                _versionInfo = value;
            }
        }

        public byte[] CmdAnswerD2
        {
            get
            {
                return _cmdAnswerD2;
            }
            set
            {
                _cmdAnswerD2 = value;
            }
        }

        /// <summary>
        /// Getter and setter methods for the UDP endpoint of the XENAX
        /// </summary>
        public IPEndPoint IpEndpoint
        {
            // Replacing the endpoint also changes what IpAddress returns and what TryPing pings by
            // default.
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }

        /// <summary>
        /// Getter and setter methods for the setting new IP - address
        /// </summary>
        public IPEndPoint newIpEndpoint
        {
            // Starts as IPAddress.Any with port 0, set in the constructor, rather than null.
            get
            {
                return _newIPAdress;
            }
            set
            {
                _newIPAdress = value;
            }
        }

        /// <summary>
        /// Setter and getter methods for the XENAX state, which represents the answer to the Broadcast Identification
        /// </summary>
        public XenaxState State
        {
            get
            {
                // Returns Error, the enum's zero value, while no state has ever been assigned.
                return _state.GetValueOrDefault();
            }
            set
            {
                // Because the field is nullable, the first assignment always passes this check.
                if (_state != value)
                {
                    _state = value;

                    // Every enum member has a case. The exact value stays in _state, while Status
                    // gets its display text.
                    switch (this._state)
                    {
                        case XenaxState.Error:
                            // The four error states share one text, so only State, not Status,
                            // tells them apart.
                            Status = "Error";
                            break;

                        case XenaxState.ErrorWM:
                            Status = "Error";
                            break;

                        case XenaxState.ErrorFW:
                            Status = "Error";
                            break;

                        case XenaxState.ErrorAppl:
                            Status = "Error";
                            break;

                        // Reaching Online or OnlineBootloader ends identification mode.
                        case XenaxState.Online:
                            _ident = false;
                            Status = "Online";
                            break;

                        case XenaxState.OnlineBootloader:
                            _ident = false;
                            Status = "Online Bootloader";
                            break;

                        case XenaxState.Offline:
                            Status = "Offline";
                            break;

                        case XenaxState.Busy:
                            Status = "Busy";
                            break;

                        case XenaxState.Flashing:
                            Status = "Flashing";
                            break;

                        case XenaxState.FwUpdate:
                            Status = "FW update";
                            break;

                        case XenaxState.WmUpdate:
                            Status = "WM update";
                            break;

                        // Starting an application transfer also ends identification mode.
                        case XenaxState.ApplDownload:
                            _ident = false;
                            Status = "APPL download";
                            break;

                        case XenaxState.ApplBackup:
                            _ident = false;
                            Status = "APPL backup";
                            break;

                        case XenaxState.NotReachable:
                            Status = "Not reachable";
                            break;

                        case XenaxState.ConfigChange:
                            Status = "Configuration changed";
                            break;

                        case XenaxState.WebMotionUpdateFinish:
                            _ident = false;
                            Status = "WM update finished";
                            break;

                        case XenaxState.FwUpdateFinish:
                            _ident = false;
                            Status = "FW update finished";
                            break;

                        case XenaxState.ApplDownloadFinish:
                            _ident = false;
                            Status = "APPL download finished";
                            break;

                        case XenaxState.ApplBackupReady:
                            _ident = false;
                            Status = "APPL backed up";
                            break;

                        case XenaxState.ApplBackupSaved:
                            _ident = false;
                            Status = "APPL saved";
                            break;

                        case XenaxState.ApplBackupNSaved:
                            _ident = false;
                            Status = "APPL not saved";
                            break;

                        // This is the only case that turns the ident flag on. It stays on through
                        // Busy, Flashing, the error states and any other state that does not clear
                        // it.
                        case XenaxState.Ident:
                            _ident = true;
                            Status = "Identification active";
                            break;

                        case XenaxState.Rebooting:
                            Status = "Rebooting";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Setter and getter methods for the XENAX stateOld, which represents the answer to the Broadcast Identification.
        /// Marks the last state of device. Needed for subsequent operations.
        /// </summary>
        public XenaxState StateOld
        {
            get
            {
                return _stateOld;
            }
            set
            {
                // Unlike State, changing this raises no PropertyChanged and leaves Status as it
                // is.
                if (_stateOld != value)
                {
                    _stateOld = value;
                }
            }
        }

        /// <summary>
        /// Info about installed license
        /// </summary>
        /// <returns></returns>
        public string Licence
        {
            get
            {
                 // The text is rebuilt from the license bits on every read.
                 return getLicense();
            }
        }

        /// <summary>
        /// Shows status of ident bit
        /// </summary>
        /// <returns></returns>
        public bool IsIdentActive
        {
            get
            {
                return _ident;
            }
        }

        /// <summary>
        /// Shows if device is Xvi75V8
        /// </summary>
        /// <returns></returns>
        public bool IsXPort
        {
            // Follows the flag set by the Type setter.
            get
            {
                return _isxPort;
            }
        }

        /// <summary>
        /// Sets or gets which command should be used for device identification
        /// </summary>
        /// <returns>true: FD command should be used for identification</returns>
        /// <returns>false: F0 command should be used for identification</returns>
        public bool UseFDCommand
        {
            get
            {
                return _useFDCommand;
            }
            set
            {
                _useFDCommand = value;
            }
        }

        /// <summary>
        /// Sets or gets which command should be used for device identification.
        /// If active, C2 command will be used for xPort identification
        /// </summary>
        /// <returns>true: C2 command should be used for identification</returns>
        /// <returns>false: F8 command should be used for identification</returns>
        public bool UseC2Command
        {
            get
            {
                return _useC2Command;
            }
            set
            {                
                _useC2Command = value;
            }
        }

        /// <summary>
        /// Sets or gets the configured socket port for:
        /// Xvi48V8 / Xvi75V8S = 16385 (fix)
        /// Xvi75V8 = 12000, 12001, 12002, 12003
        /// </summary>
        public int SocketPort
        {
            get { return _socketPort;}
            set { _socketPort = value;}
        }

        /// <summary>
        /// Sets or gets if the manual IP-Address setting should be used
        /// </summary>
        public bool SetManual
        {
            get { return _setManual; }
            set { _setManual = value; }
        }

        /// <summary>
        /// Stores data of the application transfer file (application.bin)
        /// </summary>
        public XenaxApplication ApplicationData
        {
            // Stored as given; this class neither reads nor checks the application data.
            get { return _applicationData; }
            set { _applicationData = value; }
        }

        /// <summary>
        /// Processes string for license information
        /// </summary>
        string getLicense()
        {
            // Bit 0 of the F9 license array means LINAX and bit 1 means FORCE. For example, [true,
            // true] gives "LINAX, FORCE", [false, true] gives "FORCE", and both false gives "no
            // additional license". The count only decides whether a separator is needed. The
            // BitArray indexer throws ArgumentOutOfRangeException if an answer replaces license
            // with fewer than two bits.
            string Licence = String.Empty;
            int count = 0;
            if (_cmdAnswerF9Xvi48.license[0] == false && _cmdAnswerF9Xvi48.license[1] == false)
            {
                return Licence = "no additional license";
            }
            else
            {
                if (_cmdAnswerF9Xvi48.license[0] == true)
                {
                    Licence = "LINAX";
                    count++;
                }
                if (_cmdAnswerF9Xvi48.license[1] == true)
                {
                    if (count > 0)
                    {
                        Licence = Licence + ", ";
                    }
                    Licence = Licence + "FORCE";
                    count++;
                }
                return Licence;
            }
        }

        /// <summary>
        /// Wakes-up the device by sending a ping with some dummy data to it.
        /// </summary>
        /// <param name="ip">Address to ping; the device's own IP-address if null</param>
        /// <returns>True if the device answered the ping.</returns>
        public bool TryPing(string ip = null)
        {
            // DontFragment keeps the 32-byte echo request in a single packet.
            PingOptions options = new PingOptions();

            // Use the default Ttl value which is 128,
            // but change the fragmentation behavior.
            options.DontFragment = true;

            // Create a buffer of 32 bytes of data to be transmitted.
            string data = "Hello controller, please wake up";
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            // Ping.Send reads this as milliseconds, so the device has 255 ms to reply.
            int timeout = 255;

            // Falling back to IpAddress requires IpEndpoint to be set; otherwise this throws
            // before any ping is sent.
            ip = (ip == null) ? IpAddress : ip;
            PingReply reply;
            using (Ping pingSender = new Ping())
            {
                // Ping.Send can throw, for example when the host cannot be resolved, and nothing
                // here catches the exception.
                reply = pingSender.Send(ip, timeout, buffer, options);
            }

            // Any status other than Success, such as TimedOut, counts as no answer.
            return (reply.Status == IPStatus.Success);
        }
    }
}
