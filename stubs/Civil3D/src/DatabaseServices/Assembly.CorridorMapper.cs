// Part of the stand-in for Autodesk.Civil.DatabaseServices.Assembly: its groups of subassemblies.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Assembly
    {
        [JsonProperty] public List<AssemblyGroup> Groups { get; private set; } = new List<AssemblyGroup>();
    }
}
