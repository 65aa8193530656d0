// Stand-in for Autodesk.Civil.DatabaseServices.Entity: a Civil 3D object with name, description and style.
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Entity : Autodesk.Aec.DatabaseServices.Entity
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public ObjectId StyleId { get; set; }

        /// <summary>Name of the style StyleId points at ("" when none).</summary>
        [JsonIgnore]
        public string StyleName => StyleId.IsValid ? ((Styles.StyleBase)StyleId.GetObject(OpenMode.ForRead)).Name : string.Empty;

        /// <summary>The object's COM counterpart (stand-in: an object carrying its id).</summary>
        [JsonIgnore]
        public override object AcadObject => new Autodesk.AutoCAD.Interop.Common.AcadObject(ObjectId);
    }
}
