// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxXYZ: a box around an element.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class BoundingBoxXYZ
    {
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public XYZ Min { get; set; } = XYZ.Zero;

        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public XYZ Max { get; set; } = XYZ.Zero;
    }
}
