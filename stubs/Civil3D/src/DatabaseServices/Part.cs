// Stand-in for Autodesk.Civil.DatabaseServices.Part (a pipe network part).
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Part : Entity
    {
        public ObjectId NetworkId { get; set; }

        [JsonIgnore]
        public string NetworkName => NetworkId.IsValid ? ((Network)NetworkId.GetObject(OpenMode.ForRead)).Name : string.Empty;
    }
}
