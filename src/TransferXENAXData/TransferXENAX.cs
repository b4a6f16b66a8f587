using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TransferXENAXData
{
    /// <summary>
    /// Transfers to and from one controller over TCP on its socket port.
    ///
    /// Wire format, in the style of the command port: every command and every line sent ends
    /// with CR (0x0d); every answer ends with '>' (0x3e); an answer "ERR text" means the
    /// controller refused and ends the transfer. Text is UTF-8.
    ///
    ///   "LOAD kind n" CR    ->  "OK>"       a transfer of n lines; kind is FW (firmware,
    ///                                       WebMotion, Update GUI), APPL (line application),
    ///                                       JSON (JSON application), BUS, SMU or SIG
    ///   line CR             ->  "OK>"       once for each of the n lines, when the line is taken
    ///   "END" CR            ->  "DONE>"     the controller confirms the whole transfer
    ///   "GET" CR            ->  "n" CR LF, then the n lines of the application it holds, each
    ///                           followed by CR LF, then ">"; n is 0 when it holds none
    ///   "RESET" CR          ->  "OK>"       then the controller restarts and closes the
    ///                                       connection
    /// </summary>
    public class TransferXENAX
    {
        /// <summary>
        /// Connect and answer timeout in milliseconds.
        /// </summary>
        const int Timeout = 5000;

        readonly string ip;
        readonly int socketPort;
        readonly bool json;

        public TransferXENAX(string ip, int socketPort) : this(ip, socketPort, false)
        {
        }

        /// <param name="json">true: applications are JSON text (non-xPort controllers)</param>
        public TransferXENAX(string ip, int socketPort, bool json)
        {
            this.ip = ip;
            this.socketPort = socketPort;
            this.json = json;
        }

        public static List<string> ReadFile(string path)
        {
            return File.ReadAllLines(path).ToList();
        }

        public ITransfer LoadFirmware()
        {
            return new Transfer(this, "FW");
        }

        public ITransfer LoadAppliaction()
        {
            return new Transfer(this, json ? "JSON" : "APPL");
        }

        public ITransfer LoadBusmodule()
        {
            return new Transfer(this, "BUS");
        }

        public ITransfer LoadSMU()
        {
            return new Transfer(this, "SMU");
        }

        public ITransfer LoadSignateq()
        {
            return new Transfer(this, "SIG");
        }

        /// <summary>
        /// Reads the controller's application into data[0]: one JSON text, or its lines. A
        /// controller that holds none or cannot be reached gives the single entry "n/a".
        /// </summary>
        public ITransfer GetApplication()
        {
            return new Transfer(this, "GET");
        }

        public ITransfer ResetController()
        {
            return new Transfer(this, "RESET");
        }

        class Transfer : ITransfer
        {
            readonly TransferXENAX owner;
            readonly string kind;
            NetworkStream stream;

            public event TransferProgressHandler OnProgress;
            public event TransferFinishedHandler OnFinished;
            public event TransferErrorHandler OnError;

            public object UserContext { get; set; }

            public Transfer(TransferXENAX owner, string kind)
            {
                this.owner = owner;
                this.kind = kind;
            }

            public void Start(List<List<string>> data)
            {
                Thread worker = new Thread(() => Run(data));
                worker.IsBackground = true;
                worker.Start();
            }

            void Run(List<List<string>> data)
            {
                string failure = null;
                TcpClient client = new TcpClient();
                try
                {
                    IAsyncResult connect = client.BeginConnect(owner.ip, owner.socketPort, null, null);
                    if (!connect.AsyncWaitHandle.WaitOne(Timeout))
                    {
                        throw new IOException("connection timed out");
                    }
                    client.EndConnect(connect);
                    client.ReceiveTimeout = Timeout;
                    client.SendTimeout = Timeout;
                    stream = client.GetStream();

                    if (kind == "GET")
                    {
                        Backup(data);
                    }
                    else if (kind == "RESET")
                    {
                        Command("RESET", "OK");
                        WaitForClose();
                    }
                    else
                    {
                        Load(data);
                    }
                }
                catch (Exception e)
                {
                    failure = e.Message;
                }
                finally
                {
                    client.Close();
                }

                if (failure == null)
                {
                    if (OnFinished != null) OnFinished(this);
                }
                else if (kind == "GET")
                {
                    data[0].Clear();
                    data[0].Add("n/a");
                    if (OnFinished != null) OnFinished(this);
                }
                else if (OnError != null)
                {
                    OnError(this, new TransferXENAXError(kind + " transfer to " + owner.ip + ":" + owner.socketPort + " failed: " + failure));
                }
            }

            void Load(List<List<string>> data)
            {
                int total = data.Sum(list => list.Count), sent = 0;

                Command("LOAD " + kind + " " + total, "OK");
                foreach (List<string> list in data)
                {
                    foreach (string line in list)
                    {
                        Command(line, "OK");
                        sent++;
                        if (OnProgress != null) OnProgress(this, new TransferXENAXProgress(sent, total));
                    }
                }
                Command("END", "DONE");
            }

            void Backup(List<List<string>> data)
            {
                Write("GET");
                int count = Int32.Parse(ReadUntil('\n').Trim());
                List<string> lines = new List<string>();
                for (int i = 0; i < count; i++)
                {
                    lines.Add(ReadUntil('\n').TrimEnd('\r', '\n'));
                }
                ReadUntil('>');
                if (count == 0)
                {
                    throw new IOException("controller holds no application");
                }
                data[0].Clear();
                if (owner.json)
                {
                    data[0].Add(String.Join("\n", lines));
                }
                else
                {
                    data[0].AddRange(lines);
                }
            }

            /// <summary>
            /// Sends one command or line and checks that the answer is the expected one.
            /// </summary>
            void Command(string text, string expected)
            {
                Write(text);
                string answer = ReadUntil('>');
                answer = answer.Substring(0, answer.Length - 1).Trim();
                if (answer != expected)
                {
                    throw new IOException("controller answered \"" + answer + "\"");
                }
            }

            void Write(string text)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text + "\r");
                stream.Write(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// Reads up to and including the terminator; a closed connection is an error.
            /// </summary>
            string ReadUntil(char terminator)
            {
                List<byte> bytes = new List<byte>();
                int value;
                do
                {
                    value = stream.ReadByte();
                    if (value < 0)
                    {
                        throw new IOException("connection closed by the controller");
                    }
                    bytes.Add((byte)value);
                } while (value != terminator);
                return Encoding.UTF8.GetString(bytes.ToArray());
            }

            /// <summary>
            /// A restarting controller closes the connection; waits for that, or at most two
            /// seconds.
            /// </summary>
            void WaitForClose()
            {
                stream.ReadTimeout = 2000;
                try
                {
                    while (stream.ReadByte() >= 0)
                    {
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
