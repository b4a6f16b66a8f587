namespace TransferXENAXData
{
    public delegate void TransferProgressHandler(ITransfer transfer, TransferXENAXProgress progress);
    public delegate void TransferFinishedHandler(ITransfer transfer);
    public delegate void TransferErrorHandler(ITransfer transfer, TransferXENAXError error);

    /// <summary>
    /// One transfer to or from a controller. Start returns at once; the events are raised from
    /// the transfer's own thread, and either OnFinished or OnError ends it.
    /// </summary>
    public interface ITransfer
    {
        event TransferProgressHandler OnProgress;
        event TransferFinishedHandler OnFinished;
        event TransferErrorHandler OnError;

        object UserContext { get; set; }

        void Start(System.Collections.Generic.List<System.Collections.Generic.List<string>> data);
    }

    /// <summary>
    /// Lines the controller has taken so far, of all lines of the transfer.
    /// </summary>
    public class TransferXENAXProgress
    {
        public int TransferredLines { get; private set; }
        public int TotalLines { get; private set; }

        public TransferXENAXProgress(int transferredLines, int totalLines)
        {
            TransferredLines = transferredLines;
            TotalLines = totalLines;
        }
    }

    /// <summary>
    /// Why a transfer failed; ToString gives the text for the log.
    /// </summary>
    public class TransferXENAXError
    {
        readonly string message;

        public TransferXENAXError(string message)
        {
            this.message = message;
        }

        public override string ToString()
        {
            return message;
        }
    }
}
