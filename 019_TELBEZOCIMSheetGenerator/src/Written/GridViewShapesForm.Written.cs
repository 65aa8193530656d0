// GridViewShapesForm (018): the state its callers keep on the form that no piece declares: the print area blocks a
// grid run inserted (row, column, block) so that a later run can replace them, the first insertion point and the
// picked boundary corner (ViewShapes sets them), the licence manager its pieces check, the pieces' list of picked
// rows, and the components container its Dispose piece names.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class GridViewShapesForm
    {
        internal List<Tuple<int, int, ObjectId>> BlocksCreatedDuringSession { get; } = new List<Tuple<int, int, ObjectId>>();
        internal Point3d InitialInsertionPoint { get; set; }
        internal Point3d BoundingBoxPickPoint { get; set; }

        private TELBEZO.Licensing.Client2.LicenseManager EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI;
        private readonly List<object> IMFMKPDGKOFMDALMFBFHINIFMJIOHCGEBAMJ = new List<object>();
        private System.ComponentModel.IContainer OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC;
    }
}

namespace TELBEZO.CIM.SheetGenerator
{
    using System.Linq;

    partial class GridViewShapesForm
    {
        /// <summary>The plan group filter's entry for "no group": generation then has nothing to inject.</summary>
        private const string GRIDVIEW_NO_INJECTION = "<None>";

        /// <summary>The filter item selected before the last change (the pieces compare against it).</summary>
        private object ILBDGGIEMIEHAMKILFEAOLKDCCEEOGNMMFCP;

        /// <summary>Fills the plan group filter with the drawing's plan groups and the entry that starts a new one, and
        /// selects the current group.</summary>
        private void LoadCfgFilterComboBox()
        {
            var names = (ViewShapes ?? new List<PlanGroup>()).Select(p => p.PlanGroupName).ToList();
            names.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12522));
            ControlsHelpers.SetComboboxItems(EOGFDEIIJCBBHFCACOBJLIFOBEECLFKKEJMB, names, false);
            if (CurrentPlanGroup != null) ControlsHelpers.SetComboboxValue(EOGFDEIIJCBBHFCACOBJLIFOBEECLFKKEJMB, CurrentPlanGroup.PlanGroupName, false);
        }
    }
}

namespace TELBEZO.CIM.SheetGenerator
{
    using System.Windows.Forms;

    partial class GridViewShapesForm
    {
        // The two option combo boxes its option handlers name (GridViewShapesForm.2) that no piece declares.
        private ComboBox KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO;
        private ComboBox DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME;
    
        // The output types and commands 018's GridViewShapesForm.2 names (other products' configuration classes no
        // folder holds): the output type combo's two sheet kinds, and the command string its unwired current-plan
        // handler sends.
        internal static class CfgOutputTypes
        {
            internal const string Sheet3D = "3D Sheet";
            internal const string Sheet2D = "2D Sheet";
        }
        internal static class CfgCommands { internal const string BookMark = "BOOKMARK "; }
        internal static class CfgGBSCommands { internal const string ClearBookMarks = "CLEAR\n"; }
}
}
