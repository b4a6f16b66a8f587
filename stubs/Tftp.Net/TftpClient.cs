// Stands in for the Tftp.Net package (not served by NuGet here): a small RFC 1350 client that
// uploads a stream in octet mode, with only the members the installer calls.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tftp.Net
{
    public enum TftpTransferMode
    {
        /// <summary>
        /// This stub has only octet; the Tftp.Net enum also has netascii and mail.
        /// </summary>
        octet
    }

    public delegate void TftpProgressHandler(ITftpTransfer transfer, TftpTransferProgress progress);
    public delegate void TftpEventHandler(ITftpTransfer transfer);
    public delegate void TftpErrorHandler(ITftpTransfer transfer, TftpTransferError error);

    public interface ITftpTransfer
    {
        event TftpProgressHandler OnProgress;
        event TftpEventHandler OnFinished;
        event TftpErrorHandler OnError;

        TftpTransferMode TransferMode { get; set; }
        object UserContext { get; set; }

        void Start(Stream data);
    }

    public class TftpTransferProgress
    {
        public int TransferredBytes { get; private set; }
        public int TotalBytes { get; private set; }

        public TftpTransferProgress(int transferredBytes, int totalBytes)
        {
            TransferredBytes = transferredBytes;
            TotalBytes = totalBytes;
        }
    }

    public class TftpTransferError
    {
        readonly string message;

        public TftpTransferError(string message)
        {
            this.message = message;
        }

        public override string ToString()
        {
            return message;
        }
    }

    public class TftpClient
    {
        const int TftpPort = 69;
        readonly IPAddress address;

        public TftpClient(string host)
        {
            address = Dns.GetHostAddresses(host)[0];
        }

        public ITftpTransfer Upload(string remoteName)
        {
            return new UploadTransfer(new IPEndPoint(address, TftpPort), remoteName);
        }
    }

    /// <summary>
    /// Write request, then 512-byte DATA blocks, each sent until its ACK arrives; a block shorter
    /// than 512 bytes ends the transfer.
    /// </summary>
    class UploadTransfer : ITftpTransfer
    {
        const int BlockSize = 512;
        const int Timeout = 1000;
        const int Retries = 5;
        const ushort OpWrite = 2, OpData = 3, OpAck = 4, OpError = 5;

        readonly IPEndPoint server;
        readonly string remoteName;

        public event TftpProgressHandler OnProgress;
        public event TftpEventHandler OnFinished;
        public event TftpErrorHandler OnError;

        public TftpTransferMode TransferMode { get; set; }
        public object UserContext { get; set; }

        public UploadTransfer(IPEndPoint server, string remoteName)
        {
            this.server = server;
            this.remoteName = remoteName;
            TransferMode = TftpTransferMode.octet;
        }

        public void Start(Stream data)
        {
            Thread worker = new Thread(() => Run(data));
            worker.IsBackground = true;
            worker.Start();
        }

        void Run(Stream data)
        {
            byte[] content;
            using (MemoryStream copy = new MemoryStream())
            {
                data.CopyTo(copy);
                content = copy.ToArray();
            }

            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                udp.Client.ReceiveTimeout = Timeout;
                try
                {
                    IPEndPoint peer = server;
                    byte[] request = Packet(OpWrite, Encoding.ASCII.GetBytes(remoteName + "\0" + TransferMode + "\0"));
                    peer = SendAndAwaitAck(udp, request, peer, 0, true);

                    int offset = 0;
                    ushort block = 0;
                    do
                    {
                        int length = Math.Min(BlockSize, content.Length - offset);
                        block++;
                        byte[] payload = new byte[2 + length];
                        payload[0] = (byte)(block >> 8);
                        payload[1] = (byte)block;
                        Buffer.BlockCopy(content, offset, payload, 2, length);
                        SendAndAwaitAck(udp, Packet(OpData, payload), peer, block, false);
                        offset += length;
                        if (OnProgress != null) OnProgress(this, new TftpTransferProgress(offset, content.Length));
                        if (length < BlockSize) break;
                    } while (true);
                }
                catch (Exception e)
                {
                    if (OnError != null) OnError(this, new TftpTransferError(e.Message));
                    return;
                }
            }
            if (OnFinished != null) OnFinished(this);
        }

        /// <summary>
        /// Sends the packet until the ACK of the block comes back. The answer to the write request
        /// names the server's transfer port, which is returned.
        /// </summary>
        IPEndPoint SendAndAwaitAck(UdpClient udp, byte[] packet, IPEndPoint peer, ushort block, bool request)
        {
            for (int attempt = 0; attempt <= Retries; attempt++)
            {
                udp.Send(packet, packet.Length, peer);
                DateTime deadline = DateTime.Now.AddMilliseconds(Timeout);
                while (DateTime.Now < deadline)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] answer;
                    try
                    {
                        answer = udp.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        break;
                    }
                    if (!from.Address.Equals(peer.Address) || (!request && from.Port != peer.Port) || answer.Length < 4)
                    {
                        continue;
                    }
                    ushort opcode = (ushort)((answer[0] << 8) | answer[1]);
                    ushort number = (ushort)((answer[2] << 8) | answer[3]);
                    if (opcode == OpError)
                    {
                        string text = Encoding.ASCII.GetString(answer, 4, answer.Length - 4).TrimEnd('\0');
                        throw new IOException("TFTP error " + number + " from " + from + ": " + text);
                    }
                    if (opcode == OpAck && number == block)
                    {
                        return from;
                    }
                }
            }
            throw new IOException("TFTP upload to " + peer + ": no answer to block " + block + " after " + (Retries + 1) + " tries");
        }

        static byte[] Packet(ushort opcode, byte[] body)
        {
            byte[] packet = new byte[2 + body.Length];
            packet[0] = (byte)(opcode >> 8);
            packet[1] = (byte)opcode;
            Buffer.BlockCopy(body, 0, packet, 2, body.Length);
            return packet;
        }
    }
}
