// Stand-in for Autodesk.Civil.DatabaseServices.LabelBase: a label and the object it annotates.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class LabelBase : Entity
    {
        public ObjectId FeatureId { get; set; }
    }
}
