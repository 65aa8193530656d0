// SheetGenerator (019): the member AdjustViewsForm calls that no piece holds, written from its caller: one profile
// view picked in the drawing (the first of a profile view selection; none when the user picks none).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    static partial class SheetGenerator
    {
        internal static SheetGeneratorBaseDBObject PickSingleProfileViewFromAutoCADDrawing(Document document) =>
            GetProfileViewSelection(document, new List<SheetGeneratorBaseDBObject>(), ObjectHostStatus.All).FirstOrDefault();
    }
}
