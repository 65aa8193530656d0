// Stand-in for Autodesk.Civil.DatabaseServices.AssemblyGroup: a named group of an assembly's subassemblies.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public class AssemblyGroup
    {
        public string Name { get; set; } = string.Empty;
        [JsonProperty] internal List<ObjectId> SubassemblyIds = new List<ObjectId>();

        public ObjectIdCollection GetSubassemblyIds() => new ObjectIdCollection(SubassemblyIds.ToArray());
    }
}
