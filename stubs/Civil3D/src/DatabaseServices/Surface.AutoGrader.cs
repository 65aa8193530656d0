// Part of the stand-in for Autodesk.Civil.DatabaseServices.Surface (members AutoGrader calls): its render material.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface
    {
        public ObjectId Material { get; set; }
    }
}
