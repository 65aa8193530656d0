// GridViewShapesForm (018): the state its callers keep on the form that no piece declares: the print area blocks a
// grid run inserted (row, column, block) so that a later run can replace them, the first insertion point and the
// picked boundary corner (ViewShapes sets them), and the pieces' list of picked rows.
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

        private readonly List<object> activePlanEntries = new List<object>();

        // The licence manager the .FormHandlers/.PlanGroupHandlers pieces name: the constructor's licenseManager (which
        // InitializeLicensing fills).
        private TELBEZO.Licensing.Client2.LicenseManager EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI { get => licenseManager; set => licenseManager = value; }

        /// <summary>The new plan group's name .PlanGroupHandlers' PlanGroupComboBox_SelectedIndexChanged checks against the groups (a name
        /// differing only in case names the same group, as the form's lookup of the last selected group takes it).</summary>
        private sealed class bz
        {
            internal string newPlanGroupName;

            internal bool kt(PlanGroup planGroup) => string.Equals(planGroup.PlanGroupName, newPlanGroupName, StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace TELBEZO.CIM.SheetGenerator
{
    partial class GridViewShapesForm
    {
        /// <summary>The plan group list's entry that is no plan group (it starts a new one): nothing to generate.</summary>
        private const string GRIDVIEW_NO_INJECTION = SheetGenerator.CreateNew;

        /// <summary>The filter item selected before the last change (the pieces compare against it).</summary>
        private object previousPlanGroupItem;

        /// <summary>Fills the plan group list with the drawing's plan groups (after the entry that starts a new one) and
        /// selects the current group.</summary>
        private void LoadCfgFilterComboBox()
        {
            ControlsHelpers.SetComboboxItems(PlanGroupComboBox, SheetGenerator.GetPlanGroupNamesFromDrawing(Document.Database), false);
            if (CurrentPlanGroup != null) ControlsHelpers.SetComboboxValue(PlanGroupComboBox, CurrentPlanGroup.PlanGroupName, false);
        }
    }
}

namespace TELBEZO.CIM.SheetGenerator
{
    partial class GridViewShapesForm
    {
        // The output types and commands 018's GridViewShapesForm.FormHandlers names (other products' configuration classes no
        // folder holds): the output type combo's two sheet kinds, and the command string its current-plan handler
        // sends.
        internal static class CfgOutputTypes
        {
            internal const string Sheet3D = "3D Sheet";
            internal const string Sheet2D = "2D Sheet";
        }
        internal static class CfgCommands { internal const string BookMark = "BOOKMARK "; }
        internal static class CfgGBSCommands { internal const string ClearBookMarks = "CLEAR\n"; }
}
}
