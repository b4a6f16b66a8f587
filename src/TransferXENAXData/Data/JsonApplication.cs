using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TransferXENAXData.Data
{
    /// <summary>
    /// JSON application of the other controllers: one JSON text, saved indented.
    /// </summary>
    public class JsonApplication : XenaxApplication
    {
        JToken application;

        public override void parseData(object data)
        {
            application = JToken.Parse((string)data);
        }

        public override void Save()
        {
            File.WriteAllText(FileName, application.ToString(Formatting.Indented));
        }
    }
}
