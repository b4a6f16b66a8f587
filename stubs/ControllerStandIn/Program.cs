// Stand-in for the motor controllers on the network (devices, not rebuilt). It plays every
// controller of a text file (stubs/controllers.txt) inside the lab's controller namespace and
// answers from each one's own state:
//   UDP 30718  configuration frames (discovery F6/F2 -> F7, F8 -> F9, E2 -> D2, 80 -> 81,
//              FD/FA -> FB, C2 -> B2, broadcast FC "IP-SETUP")
//   TCP 10001  the text commands t, tdol, ver, verb, vers, verl, stver
//   TCP socket port  the transfers of TransferXENAX.cs (see the comment at its top)
//   UDP 69     TFTP write requests (xPort controllers)
// Each controller holds its address as a /32 on the given device; a restart takes it away for a
// few seconds and a new address moves it. One line is printed per request and transfer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ControllerStandIn
{
    static class Program
    {
        public const int ConfigPort = 30718;
        public const int CommandPort = 10001;
        public static string Device = "veth-ctl";
        public static List<Controller> Controllers = new List<Controller>();
        static readonly object output = new object();

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ControllerStandIn.exe CONTROLLERS_FILE [DEVICE]");
                return 2;
            }
            if (args.Length > 1) Device = args[1];
            foreach (string line in File.ReadAllLines(args[0]))
            {
                string text = line.Trim();
                if (text.Length > 0 && !text.StartsWith("#")) Controllers.Add(new Controller(text));
            }

            UdpClient broadcast = new UdpClient();
            broadcast.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            broadcast.Client.Bind(new IPEndPoint(IPAddress.Any, ConfigPort));
            foreach (Controller controller in Controllers) controller.Up(true);
            Log("stand-in: " + Controllers.Count + " controllers on " + Device);

            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] frame = broadcast.Receive(ref from);
                foreach (Controller controller in Controllers.ToList()) controller.OnBroadcast(frame, from);
            }
        }

        public static void Log(string text)
        {
            lock (output)
            {
                Console.WriteLine(text);
                Console.Out.Flush();
            }
        }

        public static void Ip(string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo("ip", arguments) { UseShellExecute = false });
            process.WaitForExit();
        }

        /// <summary>
        /// FNV-1a over the bytes, printed so a run can be checked against its input.
        /// </summary>
        public static string Checksum(byte[] bytes)
        {
            uint hash = 2166136261;
            foreach (byte b in bytes) hash = (hash ^ b) * 16777619;
            return hash.ToString("x8");
        }
    }

    class Controller
    {
        public string Type;
        public IPAddress Address;
        byte[] mac;
        string name;
        bool boot, tftp = true, ident;
        int socketPort, baud = 115200, licence, position, temperature = 30;
        byte hostBits = 8;
        byte[] gateway = { 10, 77, 0, 254 };
        string fw = "4.000", wm = "2.00", loader = "1.00", loaderWm = "1.00", hw = "A.01", xport = "6.5";
        string smu, sig;
        byte busType, busId;
        int busSwMajor, busSwMinor, busHwMajor, busHwMinor;
        List<string> application = new List<string>();

        readonly object sync = new object();
        UdpClient config, tftpServer;
        TcpListener commands, transfers;

        bool IsXPort { get { return Type == "Xvi75V8"; } }

        public Controller(string line)
        {
            string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            Type = fields[0];
            Address = IPAddress.Parse(fields[1]);
            mac = fields[2].Split('-', ':').Select(b => Convert.ToByte(b, 16)).ToArray();
            name = fields[3];
            socketPort = IsXPort ? 12000 : 16385;
            foreach (string field in fields.Skip(4))
            {
                string[] pair = field.Split(new[] { '=' }, 2);
                string value = pair.Length > 1 ? pair[1] : null;
                switch (pair[0])
                {
                    case "fw": fw = value; break;
                    case "wm": wm = value; break;
                    case "loader": loader = value; break;
                    case "loaderwm": loaderWm = value; break;
                    case "xport": xport = value; break;
                    case "socket": socketPort = Int32.Parse(value); break;
                    case "baud": baud = Int32.Parse(value); break;
                    case "mask": hostBits = HostBits(IPAddress.Parse(value).GetAddressBytes()); break;
                    case "gw": gateway = IPAddress.Parse(value).GetAddressBytes(); break;
                    case "licence": licence = Int32.Parse(value); break;
                    case "smu": smu = value; break;
                    case "sig": sig = value; break;
                    case "pos": position = Int32.Parse(value); break;
                    case "temp": temperature = Int32.Parse(value); break;
                    case "boot": boot = true; break;
                    case "notftp": tftp = false; break;
                    case "bus":
                        string[] bus = value.Split(':');
                        busType = Byte.Parse(bus[0]);
                        busId = Byte.Parse(bus[1]);
                        busSwMajor = Int32.Parse(bus[2].Split('.')[0]);
                        busSwMinor = Int32.Parse(bus[2].Split('.')[1]);
                        busHwMajor = Int32.Parse(bus[3].Split('.')[0]);
                        busHwMinor = Int32.Parse(bus[3].Split('.')[1]);
                        break;
                }
            }
        }

        static byte HostBits(byte[] mask)
        {
            uint value = (uint)(mask[0] << 24 | mask[1] << 16 | mask[2] << 8 | mask[3]);
            byte bits = 0;
            while (bits < 32 && (value & (1u << bits)) == 0) bits++;
            return bits;
        }

        void Log(string text)
        {
            Program.Log(Address + " " + Type + " " + name + ": " + text);
        }

        /// <summary>
        /// Takes the address and opens the controller's ports on it.
        /// </summary>
        public void Up(bool addAddress)
        {
            lock (sync)
            {
                if (addAddress) Program.Ip("addr add " + Address + "/32 dev " + Program.Device);
                config = new UdpClient();
                config.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                config.Client.Bind(new IPEndPoint(Address, Program.ConfigPort));
                commands = new TcpListener(Address, Program.CommandPort);
                commands.Start();
                transfers = new TcpListener(Address, socketPort);
                transfers.Start();
                Background(() => ConfigLoop(config));
                Background(() => AcceptLoop(commands, CommandSession));
                Background(() => AcceptLoop(transfers, TransferSession));
                if (IsXPort && tftp)
                {
                    tftpServer = new UdpClient(new IPEndPoint(Address, 69));
                    Background(() => TftpLoop(tftpServer));
                }
            }
        }

        /// <summary>
        /// Closes the ports and gives the address up.
        /// </summary>
        void Down()
        {
            lock (sync)
            {
                config.Close();
                commands.Stop();
                transfers.Stop();
                if (tftpServer != null) tftpServer.Close();
                tftpServer = null;
                Program.Ip("addr del " + Address + "/32 dev " + Program.Device);
            }
        }

        void Restart(int seconds)
        {
            Down();
            Log("restarting, away for " + seconds + " s");
            Background(() =>
            {
                Thread.Sleep(seconds * 1000);
                ident = false;
                Up(true);
                Log("up again");
            });
        }

        void MoveTo(IPAddress newAddress)
        {
            Down();
            Log("moves to " + newAddress);
            Address = newAddress;
            Up(true);
        }

        static void Background(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        // ---------------------------------------------------------------- UDP 30718

        void ConfigLoop(UdpClient socket)
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] frame = socket.Receive(ref from);
                    OnConfigFrame(socket, frame, from, false);
                }
            }
            catch (Exception)
            {
                // closed by Down
            }
        }

        /// <summary>
        /// A broadcast frame: discovery and the short IP-SETUP frame; answered from the
        /// controller's own address.
        /// </summary>
        public void OnBroadcast(byte[] frame, IPEndPoint from)
        {
            UdpClient socket = config;
            if (frame.Length < 4) return;
            if (frame[3] == 0xf2 || frame[3] == 0xf6)
            {
                OnConfigFrame(socket, frame, from, true);
            }
            else if (frame[3] == 0xfc && frame.Length >= 20 && Encoding.ASCII.GetString(frame, 4, 8) == "IP-SETUP" &&
                     frame[14] == mac[4] && frame[15] == mac[5])
            {
                IPAddress newAddress = new IPAddress(frame.Skip(16).Take(4).ToArray());
                Log("FC IP-SETUP to " + newAddress);
                if (!newAddress.Equals(Address)) MoveTo(newAddress);
            }
        }

        void OnConfigFrame(UdpClient socket, byte[] frame, IPEndPoint from, bool broadcast)
        {
            if (frame.Length < 4) return;
            byte command = frame[3];
            byte[] answer = null;
            switch (command)
            {
                case 0xf6:
                case 0xf2:
                    if ((command == 0xf6) == IsXPort)
                    {
                        answer = FrameF7();
                        Log(command.ToString("X2") + " discovery" + (broadcast ? " (broadcast)" : ""));
                    }
                    break;
                case 0xf8:
                    answer = FrameF9();
                    Log("F8 configuration read");
                    break;
                case 0xe2:
                    if (IsXPort)
                    {
                        answer = new byte[130];
                        answer[3] = 0xd2;
                        byte[] text = Encoding.UTF8.GetBytes(name);
                        Buffer.BlockCopy(text, 0, answer, 97, Math.Min(32, text.Length));
                        Log("E2 name read");
                    }
                    break;
                case 0x80:
                    if (!IsXPort)
                    {
                        ident = !ident;
                        answer = new byte[] { 0, 0, 0, 0x81 };
                        Log("80 identification " + (ident ? "on" : "off"));
                    }
                    break;
                case 0xc2:
                    if (IsXPort && frame.Length >= 129)
                    {
                        name = Encoding.UTF8.GetString(frame, 97, 32).Split('\0', '\xff')[0];
                        answer = new byte[] { 0, 0, 0, 0xb2 };
                        Log("C2 name set to \"" + name + "\"");
                    }
                    break;
                case 0xfd:
                case 0xfa:
                    ApplySettings(socket, frame, from);
                    return;
            }
            if (answer != null)
            {
                Answer(socket, answer, from);
            }
        }

        /// <summary>
        /// An answer that cannot be sent (no route back to the sender) is dropped.
        /// </summary>
        void Answer(UdpClient socket, byte[] answer, IPEndPoint to)
        {
            try
            {
                socket.Send(answer, answer.Length, to);
            }
            catch (SocketException e)
            {
                Log("answer to " + to + " dropped: " + e.Message);
            }
        }

        byte[] FrameF7()
        {
            byte[] frame = new byte[30];
            frame[3] = 0xf7;
            if (IsXPort)
            {
                string[] version = xport.Split('.');
                frame[6] = (byte)(Int32.Parse(version[1]) << 4);
                frame[7] = Byte.Parse(version[0]);
                Encoding.ASCII.GetBytes("XP").CopyTo(frame, 8);
            }
            else
            {
                Encoding.ASCII.GetBytes(fw.Replace(".", "").PadRight(4).Substring(0, 4)).CopyTo(frame, 4);
                Encoding.ASCII.GetBytes(Type == "Xvi48V8" ? "48" : "75").CopyTo(frame, 8);
                Encoding.ASCII.GetBytes(boot ? "BO" : "AP").CopyTo(frame, 10);
            }
            Buffer.BlockCopy(mac, 2, frame, 20, 4);
            Buffer.BlockCopy(mac, 0, frame, 24, 6);
            return frame;
        }

        byte[] FrameF9()
        {
            byte[] frame = new byte[124];
            frame[3] = 0xf9;
            Address.GetAddressBytes().CopyTo(frame, 4);
            frame[10] = hostBits;
            gateway.CopyTo(frame, 16);
            if (IsXPort)
            {
                Encoding.ASCII.GetBytes("XP").CopyTo(frame, 8);
                BitConverter.GetBytes((short)socketPort).CopyTo(frame, 24);
                return frame;
            }
            Encoding.ASCII.GetBytes(Type == "Xvi48V8" ? "48" : "75").CopyTo(frame, 8);
            BigEndian(socketPort, 4).CopyTo(frame, 20);
            BigEndian(baud, 4).CopyTo(frame, 24);
            Ascii4(fw.Replace(".", "")).CopyTo(frame, 28);
            Ascii4(wm).CopyTo(frame, 32);
            Ascii4(loader).CopyTo(frame, 36);
            Ascii4(loaderWm).CopyTo(frame, 40);
            Ascii4(hw).CopyTo(frame, 44);
            frame[48] = busType;
            frame[49] = busId;
            BigEndian(busSwMajor, 2).CopyTo(frame, 50);
            BigEndian(busSwMinor, 2).CopyTo(frame, 52);
            BigEndian(busHwMajor, 2).CopyTo(frame, 54);
            BigEndian(busHwMinor, 2).CopyTo(frame, 56);
            BigEndian(licence, 4).CopyTo(frame, 60);
            byte[] text = Encoding.UTF8.GetBytes(name);
            Buffer.BlockCopy(text, 0, frame, 80, Math.Min(16, text.Length));
            return frame;
        }

        static byte[] BigEndian(int value, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++) bytes[length - 1 - i] = (byte)(value >> (8 * i));
            return bytes;
        }

        static int ReadBigEndian(byte[] frame, int offset, int length)
        {
            int value = 0;
            for (int i = 0; i < length; i++) value = (value << 8) | frame[offset + i];
            return value;
        }

        static byte[] Ascii4(string text)
        {
            return Encoding.ASCII.GetBytes(text.PadRight(4).Substring(0, 4));
        }

        /// <summary>
        /// Full frame FD (new address) or FA (same address): checked first, then taken as a
        /// whole. Status bits: 1 socket port, 2 subnet mask, 4 baud rate.
        /// </summary>
        void ApplySettings(UdpClient socket, byte[] frame, IPEndPoint from)
        {
            byte status = 0;
            int newSocket, newBaud = baud;
            byte newHostBits = frame[10];
            if (newHostBits < 2 || newHostBits > 24) status |= 2;
            if (IsXPort)
            {
                newSocket = BitConverter.ToInt16(frame, 24);
            }
            else
            {
                newSocket = ReadBigEndian(frame, 20, 4);
                newBaud = ReadBigEndian(frame, 24, 4);
                if (!new[] { 9600, 19200, 38400, 57600, 115200 }.Contains(newBaud)) status |= 4;
            }
            if (newSocket <= 0 || newSocket > 65535 || newSocket == Program.CommandPort) status |= 1;

            IPAddress newAddress = new IPAddress(frame.Skip(4).Take(4).ToArray());
            Log(frame[3].ToString("X2") + " settings: address " + newAddress + ", host bits " + newHostBits +
                ", socket " + newSocket + ", baud " + newBaud + ", status " + status);
            Answer(socket, new byte[] { 0, 0, status, 0xfb }, from);
            if (status != 0) return;

            hostBits = newHostBits;
            gateway = frame.Skip(16).Take(4).ToArray();
            baud = newBaud;
            if (!IsXPort) name = Encoding.UTF8.GetString(frame, 80, 16).TrimEnd('\0');
            bool reopen = newSocket != socketPort;
            socketPort = newSocket;
            if (frame[3] == 0xfd && !newAddress.Equals(Address))
            {
                MoveTo(newAddress);
            }
            else if (reopen)
            {
                Down();
                Up(true);
            }
        }

        // ---------------------------------------------------------------- TCP

        static void AcceptLoop(TcpListener listener, Action<NetworkStream> session)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Background(() =>
                    {
                        try
                        {
                            using (client)
                            using (NetworkStream stream = client.GetStream())
                            {
                                session(stream);
                            }
                        }
                        catch (Exception)
                        {
                            // connection dropped by the installer
                        }
                    });
                }
            }
            catch (Exception)
            {
                // closed by Down
            }
        }

        static string ReadCommand(NetworkStream stream)
        {
            List<byte> bytes = new List<byte>();
            int value;
            while ((value = stream.ReadByte()) != '\r')
            {
                if (value < 0) return null;
                if (value != '\n') bytes.Add((byte)value);
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Command port: the command is echoed with CR LF, then the answer and '>'.
        /// </summary>
        void CommandSession(NetworkStream stream)
        {
            string command;
            while ((command = ReadCommand(stream)) != null)
            {
                Log("command \"" + command + "\"");
                if (boot && IsXPort)
                {
                    Send(stream, command == "t" ? "T:Xv75V8" : command + "\r\n?\r\n>");
                    continue;
                }
                Send(stream, command + "\r\n" + CommandAnswer(command) + "\r\n>");
            }
        }

        string CommandAnswer(string command)
        {
            switch (command)
            {
                case "tdol":
                    // position, temperature, state bits, two unused fields, inputs, outputs,
                    // control word, status word, error
                    int stateBits = 0x0000000d | (ident ? 0x00000020 : 0);
                    return position + "," + temperature + "," + stateBits.ToString("X8") + ",0,0,3F," +
                           "000000A1,000F," + (ident ? "0637" : "0237") + ",0";
                case "ver":
                    return "Controller " + Type + " Firmware Version: " + fw;
                case "verb":
                    if (busType == 0) return "?";
                    return "Bus module slot 0, module system type: " + busType.ToString("X2") + ", id: 0x" +
                           busId.ToString("X2") + ", software version: " + busSwMajor + "." + busSwMinor.ToString("D2") +
                           ", hardware version: " + busHwMajor + "." + busHwMinor;
                case "vers":
                    return smu == null ? "?" : "SMU software version: " + smu;
                case "verl":
                    return "Bootloader version: " + loader;
                case "stver":
                    return sig == null ? "?" : "SIGNATEQ software version: " + sig;
                default:
                    return "?";
            }
        }

        /// <summary>
        /// Socket port: the transfers described at the top of TransferXENAX.cs.
        /// </summary>
        void TransferSession(NetworkStream stream)
        {
            string command;
            while ((command = ReadCommand(stream)) != null)
            {
                string[] words = command.Split(' ');
                if (words[0] == "LOAD" && words.Length == 3)
                {
                    string kind = words[1];
                    int count = Int32.Parse(words[2]);
                    string refusal = Refusal(kind);
                    if (refusal != null)
                    {
                        Log("LOAD " + kind + " refused: " + refusal);
                        Send(stream, "ERR " + refusal + ">");
                        return;
                    }
                    Send(stream, "OK>");
                    List<string> lines = new List<string>();
                    while (lines.Count < count)
                    {
                        string line = ReadCommand(stream);
                        if (line == null)
                        {
                            Log(kind + " transfer dropped after " + lines.Count + " of " + count + " lines");
                            return;
                        }
                        lines.Add(line);
                        Send(stream, "OK>");
                    }
                    if (ReadCommand(stream) != "END") return;
                    if (kind == "JSON" && !IsJson(lines))
                    {
                        Log("JSON transfer refused: " + lines.Count + " lines that are not JSON");
                        Send(stream, "ERR application is not JSON>");
                        return;
                    }
                    if (kind == "APPL" || kind == "JSON") application = lines;
                    Send(stream, "DONE>");
                    Log(kind + " transfer finished: " + lines.Count + " lines, checksum " +
                        Program.Checksum(Encoding.UTF8.GetBytes(String.Join("\n", lines))));
                }
                else if (command == "GET")
                {
                    StringBuilder answer = new StringBuilder(application.Count + "\r\n");
                    foreach (string line in application) answer.Append(line + "\r\n");
                    Send(stream, answer + ">");
                    Log("GET application backup: " + application.Count + " lines");
                }
                else if (command == "RESET")
                {
                    Send(stream, "OK>");
                    Log("RESET");
                    Restart(4);
                    return;
                }
                else
                {
                    Send(stream, "ERR unknown command>");
                }
            }
        }

        /// <summary>
        /// A controller that runs JSON applications takes only JSON text.
        /// </summary>
        static bool IsJson(List<string> lines)
        {
            try
            {
                Newtonsoft.Json.Linq.JToken.Parse(String.Join("\n", lines));
                return true;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return false;
            }
        }

        string Refusal(string kind)
        {
            switch (kind)
            {
                case "FW":
                case "APPL":
                case "JSON":
                    return null;
                case "BUS":
                    return busType == 0 ? "no bus module" : null;
                case "SMU":
                    return smu == null ? "no SMU" : null;
                case "SIG":
                    return sig == null ? "no SIGNATEQ" : null;
                default:
                    return "unknown transfer " + kind;
            }
        }

        // ---------------------------------------------------------------- TFTP

        /// <summary>
        /// Write requests only; each transfer is answered from a port of its own (RFC 1350).
        /// </summary>
        void TftpLoop(UdpClient socket)
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = socket.Receive(ref from);
                    if (request.Length < 4) continue;
                    string[] parts = Encoding.ASCII.GetString(request, 2, request.Length - 2).Split('\0');
                    if (request[1] != 2)
                    {
                        byte[] error = Encoding.ASCII.GetBytes("\0\u0005\0\u0004only write requests\0");
                        socket.Send(error, error.Length, from);
                        continue;
                    }
                    IPAddress local = Address;
                    Background(() => TftpReceive(local, from, parts[0], parts.Length > 1 ? parts[1] : ""));
                }
            }
            catch (Exception)
            {
                // closed by Down
            }
        }

        void TftpReceive(IPAddress local, IPEndPoint client, string file, string mode)
        {
            using (UdpClient transfer = new UdpClient(new IPEndPoint(local, 0)))
            using (MemoryStream received = new MemoryStream())
            {
                // A 5 s receive timeout ends the whole transfer at the first silence; a receiver
                // following RFC 1350 would instead resend its last acknowledgement and keep
                // waiting, so here a lost DATA or ACK packet leads to the timed-out log line
                // rather than a retry.
                transfer.Client.ReceiveTimeout = 5000;
                ushort expected = 1;
                transfer.Send(new byte[] { 0, 4, 0, 0 }, 4, client);
                try
                {
                    while (true)
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] data = transfer.Receive(ref from);
                        // Packets from any endpoint other than the requesting client are dropped
                        // without a reply, whereas under RFC 1350 the receiver answers such a
                        // packet with an error packet and the transfer goes on.
                        if (!from.Equals(client) || data.Length < 4 || data[1] != 3) continue;
                        ushort block = (ushort)(data[2] << 8 | data[3]);
                        if (block == expected)
                        {
                            // Data is kept byte for byte whatever mode the request named; under
                            // RFC 1350 a netascii transfer would have its line endings translated,
                            // so the logged length and checksum here are those of the raw bytes
                            // received.
                            received.Write(data, 4, data.Length - 4);
                            expected++;
                        }
                        transfer.Send(new byte[] { 0, 4, data[2], data[3] }, 4, client);
                        if (block == (ushort)(expected - 1) && data.Length - 4 < 512) break;
                    }
                    Log("TFTP " + file + " (" + mode + ") finished: " + received.Length + " bytes, checksum " +
                        Program.Checksum(received.ToArray()));
                }
                catch (SocketException)
                {
                    Log("TFTP " + file + " timed out after " + received.Length + " bytes");
                }
            }
        }
    }
}
