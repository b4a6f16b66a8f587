namespace TransferXENAXData.Data
{
    /// <summary>
    /// An application read back from a controller: parseData takes what the transfer delivered,
    /// Save writes it to FileName.
    /// </summary>
    public abstract class XenaxApplication
    {
        public string FileName { get; set; }

        public abstract void parseData(object data);

        public abstract void Save();
    }
}
