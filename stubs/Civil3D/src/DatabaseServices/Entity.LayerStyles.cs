// Stand-in for Autodesk.Civil.DatabaseServices.Entity: the name Civil 3D shows for its kind of object.
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Entity
    {
        /// <summary>The kind of object in words ("FeatureLine" shows as "Feature Line").</summary>
        [JsonIgnore]
        public string DisplayName => Regex.Replace(GetType().Name, "(?<=[a-z])(?=[A-Z])", " ");
    }
}
