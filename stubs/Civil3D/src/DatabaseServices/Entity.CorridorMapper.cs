// Part of the stand-in for Autodesk.Civil.DatabaseServices.Entity: the curve that carries the object's
// geometry (in the stand-in the object is that curve itself).
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Entity
    {
        [JsonIgnore] public Autodesk.AutoCAD.DatabaseServices.Curve BaseCurve => this;
    }
}
