using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.C3D.LayerStyles
{
    /// <summary>
    /// The parts of a style that sit on layers, as Civil3DStyle.GetLayerResidentObjects finds them: its display
    /// style sets (by view), the label styles of a band's details, and a label style's label, leader and
    /// dragged-state components.
    /// </summary>
    public class StyleLayerResidentObjects
    {
        public List<DisplayStyleSet> DisplayStyleSets = new List<DisplayStyleSet>();
        public BandDetailsStyleSet BandDetailsStyleSets;
        public LabelStyleBase.BaseLabel BaseLabel;
        public LabelStyleBase.BaseLeader BaseLeader;
        public LabelStyleBase.BaseDraggedStateComponents BaseDraggedStateComponents;
    }
}
