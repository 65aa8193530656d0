// Stand-in for Autodesk.Civil.ApplicationServices.CivilDocument: the drawing's line and curve labels (LabelGenie).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument
    {
        public ObjectIdCollection GetGeneralSegmentLabelIds() => CivilData.Ids<GeneralSegmentLabel>(Database);
    }
}
