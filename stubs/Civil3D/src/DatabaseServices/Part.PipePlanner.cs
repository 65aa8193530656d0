// Stand-in for Autodesk.Civil.DatabaseServices.Part (members PipePlanner calls): its part family and size (by the size's
// description), and swapping both.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Part
    {
        /// <summary>The part family the part belongs to.</summary>
        public ObjectId PartDefId { get; set; }

        /// <summary>The description of the part's size in its family.</summary>
        public string PartDescription { get; set; } = string.Empty;

        public void SwapPartFamilyAndSize(ObjectId partFamilyId, ObjectId partSizeId)
        {
            Database?.Touch(this);
            PartDefId = partFamilyId;
            var size = (PartSize)partSizeId.GetObject(OpenMode.ForRead);
            PartDescription = size.Description;
            PartSizeName = size.Description;
            Description = size.Description;
        }
    }
}
