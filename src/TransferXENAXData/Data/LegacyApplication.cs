using System.Collections.Generic;
using System.IO;

namespace TransferXENAXData.Data
{
    /// <summary>
    /// Line based application of the xPort controllers: a list of lines, saved as they are.
    /// </summary>
    public class LegacyApplication : XenaxApplication
    {
        List<string> lines = new List<string>();

        public override void parseData(object data)
        {
            lines = new List<string>((List<string>)data);
        }

        public override void Save()
        {
            File.WriteAllLines(FileName, lines);
        }
    }
}
