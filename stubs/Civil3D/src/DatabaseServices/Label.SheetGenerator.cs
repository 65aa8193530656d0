// Part of the stand-in for Autodesk.Civil.DatabaseServices.Label (members SheetGenerator calls): whether a text
// component's text is overridden, and the justification an override gives it.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public enum TextJustificationType { Left = 1, Center = 2, Right = 3 }

    public abstract partial class Label
    {
        public Dictionary<long, TextJustificationType> TextComponentJustifications { get; set; } = new Dictionary<long, TextJustificationType>();

        public bool IsTextComponentOverriden(ObjectId componentId) => TextComponentOverrides.ContainsKey(componentId.Handle.Value);

        public TextJustificationType GetTextComponentJustificationOverride(ObjectId componentId) =>
            TextComponentJustifications.TryGetValue(componentId.Handle.Value, out var j) ? j : TextJustificationType.Left;

        public void SetTextComponentOverride(ObjectId componentId, string text, TextJustificationType justification)
        {
            SetTextComponentOverride(componentId, text);
            TextComponentJustifications[componentId.Handle.Value] = justification;
        }
    }

    public enum LeaderAttachmentType { TopOfTopLine = 0, MiddleOfTopLine = 1, BottomOfTopLine = 2 }

    public partial class StationElevationLabel
    {
        public LeaderAttachmentType LeaderAttachment { get; set; }
    }

    /// <summary>A label of an object projected into a profile view.</summary>
    public partial class ProfileProjectionLabel : Label { }
}
