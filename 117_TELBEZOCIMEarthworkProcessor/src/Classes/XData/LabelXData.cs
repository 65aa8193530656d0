/*
 * JSON record adding an owner handle string to the inherited Id and Handle.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Classes.XData
{
    [JsonObject]
    class LabelXData : XDataBase
    {
        public string OwnerHandle { get; set; }
    }
}
