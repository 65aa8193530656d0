/*
 * Base JSON record carrying an Id and a Handle string. Equals treats any XDataBase, including
 * subclasses, with the same two strings as equal, comparing them ordinally.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Classes.XData
{
    [JsonObject]
    class XDataBase
    {
        public string Id { get; set; }
        public string Handle { get; set; }

        public override bool Equals(object obj)
        {
            return obj is XDataBase xData &&
                   xData.Id == Id &&
                   xData.Handle == Handle;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
