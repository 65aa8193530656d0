// Stand-in for Autodesk.AutoCAD.DatabaseServices.AttributeReference: taking an attribute definition's tag, text and
// placement through a block reference's transform.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class AttributeReference
    {
        public bool Invisible { get; set; }

        public void SetAttributeFromBlock(AttributeDefinition definition, Matrix3d blockTransform)
        {
            Tag = definition.Tag;
            TextString = definition.TextString;
            TextStyleId = definition.TextStyleId;
            Height = definition.Height;
            Layer = definition.Layer;
            Invisible = definition.Invisible;
            Position = definition.Position.TransformBy(blockTransform);
        }
    }
}
