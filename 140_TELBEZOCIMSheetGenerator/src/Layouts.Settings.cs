/*
 * Holds the user's choice of which sheet layouts to generate, along with the alignment and
 * north-arrow block names. Validate checks these choices against the shared GeneralSettings, and
 * GetViewCount turns the selected layout kinds into a view count. The partial Layouts class adds a
 * recursive walk over a sheet set's components, which flattens nested subsets into a single
 * sequence of sheets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using static Autodesk.AutoCAD.Geometry.Point2d;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using ACSMCOMPONENTS23Lib;
using aod = Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// Enumerate the sheets of a sheet set component enumerator, including the sheets of nested subsets
        /// </summary>
        internal static IEnumerable<AcSmSheet> EnumerateSheets(IAcSmEnumComponent enumerator)
        {
            // Components are pulled until one is neither a sheet nor a subset. A null component
            // fails both casts, so it ends the sequence, and so does any other component kind.
            while (true)
            {
                IAcSmComponent component = enumerator.Next();
                AcSmSheet sheet = component as AcSmSheet;
                if (sheet != null)
                {
                    yield return sheet;
                    continue;
                }

                AcSmSubset subset = component as AcSmSubset;
                if (subset == null)
                    yield break;

                // A subset is expanded in place by recursing on its own sheet enumerator. Its
                // sheets, including those of deeper subsets, come out depth first at the subset's
                // position before the outer enumerator advances.
                foreach (AcSmSheet subsetSheet in EnumerateSheets(subset.GetSheetEnumerator()))
                    yield return subsetSheet;
            }
        }
    }
    /// <summary>
    /// The five layout flags are independent booleans, so any combination can be set, including
    /// none; Validate does not require at least one.
    /// </summary>
    public class LayoutsSettings
    {
        private bool _planAndProfile;
        private bool _planAndPlan;
        private bool _profileAndProfile;
        private bool _planOnly;
        private bool _profileOnly;
        private string _alignmentName;
        private string _northArrowBlockName;

        /// <summary>
        /// A new instance defaults to a plan and profile layout with the other four kinds off. Both
        /// names start empty, and Validate rejects them until they are filled in.
        /// </summary>
        public LayoutsSettings()
        {
            _planAndProfile = true;
            _alignmentName = "";
            _northArrowBlockName = "";
        }

        /// <summary>
        /// Get or set if a plan and profile layout should be created
        /// </summary>
        public bool PlanAndProfile { get { return _planAndProfile; } set { _planAndProfile = value; } }
        /// <summary>
        /// Get or set if a plan and plan layout should be created
        /// </summary>
        public bool PlanAndPlan { get { return _planAndPlan; } set { _planAndPlan = value; } }
        /// <summary>
        /// Get or set if a profile and profile layout should be created
        /// </summary>
        public bool ProfileAndProfile { get { return _profileAndProfile; } set { _profileAndProfile = value; } }
        /// <summary>
        /// Get or set if a plan only layout should be created
        /// </summary>
        public bool PlanOnly { get { return _planOnly; } set { _planOnly = value; } }
        /// <summary>
        /// Get or set if a profile only layout should be created
        /// </summary>
        public bool ProfileOnly { get { return _profileOnly; } set { _profileOnly = value; } }
        /// <summary>
        /// Get or set the alignment name
        /// </summary>
        public string AlignmentName { get { return _alignmentName; } set { _alignmentName = value; } }
        /// <summary>
        /// Get or set the block name for the north arrow
        /// </summary>
        public string NorthArrowBlockName { get { return _northArrowBlockName; } set { _northArrowBlockName = value; } }

        /// <summary>
        /// All checks form one else-if chain that runs in a fixed order. The first failing check
        /// passes its message and showMessages to Common.ShowValidationMessage, then falls through
        /// to return false. Only when every check passes does the final else return true. Layer and
        /// print-area block names are demanded only for the views the selected layouts use, so
        /// PlanAndProfile needs both the plan and the profile entries.
        /// </summary>
        internal virtual bool Validate(GeneralSettings generalSettings, bool showMessages)
        {
            // The parsed scale and offset values are discarded, because only whether parsing
            // succeeds matters here. The matchline offset is optional: an empty string skips its
            // parse, but a whitespace-only string is still parsed, because that test uses
            // IsNullOrEmpty. The sheet set file is checked last, so a missing file is reported
            // only after every other entry passes.
            if (String.IsNullOrWhiteSpace(AlignmentName))
                Common.ShowValidationMessage("You must enter an Alignment Name.", showMessages);
            else if (!SheetGenerator.TryParseViewportScale(generalSettings.ViewportScale, out double derp))
                Common.ShowValidationMessage("You must enter a valid viewport scale value of 1 or greater.", showMessages);
            else if ((PlanAndPlan || PlanAndProfile || PlanOnly) && String.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
                Common.ShowValidationMessage("You must enter a plan view shape layer name.", showMessages);
            else if ((ProfileAndProfile || PlanAndProfile || ProfileOnly) && String.IsNullOrWhiteSpace(generalSettings.ProfileViewshapeLayer))
                Common.ShowValidationMessage("You must enter a profile view shape layer name.", showMessages);
            else if ((PlanAndPlan || PlanAndProfile || PlanOnly) && String.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockName))
                Common.ShowValidationMessage("You must enter a plan print area block name.", showMessages);
            else if ((ProfileAndProfile || PlanAndProfile || ProfileOnly) && String.IsNullOrWhiteSpace(generalSettings.ProfilePrintAreaBlockName))
                Common.ShowValidationMessage("You must enter a profile print area block name.", showMessages);
            else if (String.IsNullOrWhiteSpace(NorthArrowBlockName))
                Common.ShowValidationMessage("You must enter a name for the north arrow block.", showMessages);
            else if (generalSettings.CreateMatchlineBlocks && String.IsNullOrWhiteSpace(generalSettings.MatchlineBlockName))
                Common.ShowValidationMessage("You must enter a name for the matchline block.", showMessages);
            else if (!String.IsNullOrEmpty(generalSettings.MatchlineHorizontalOffset) && !SheetGenerator.TryParseOffset(generalSettings.MatchlineHorizontalOffset, out double bonk))
                Common.ShowValidationMessage("You must enter a valid matchline horizontal offset value.", showMessages);
            else if (String.IsNullOrWhiteSpace(generalSettings.LayoutNameTemplate))
                Common.ShowValidationMessage("You must enter a layout name template.", showMessages);
            else if (!(Layouts.IsValidLayoutNameTemplate(generalSettings.LayoutNameTemplate, false)))
                Common.ShowValidationMessage("Valid layout name template required." + Environment.NewLine + Environment.NewLine
                    + "Placeholder the placeholders with numbers surrounded by brackets." + Environment.NewLine
                    + "{1} = Drawing #." + Environment.NewLine
                    + "{2} = Total # of drawings." + Environment.NewLine
                    + "{3} = First STA on drawing." + Environment.NewLine
                    + "{4} = Last STA on drawing." + Environment.NewLine
                    + "{5} = Drawing direction - Right or Left.", showMessages);
            else if (!System.IO.File.Exists(generalSettings.SheetSetFile))
                Common.ShowValidationMessage("You must enter a valid full path and file to an .DST file.", showMessages);
            else return true;
            // Every failed check in the chain ends here.
            return false;
        }

        /// <summary>
        /// Returns 2 when a plan and plan or profile and profile layout is selected, otherwise 1
        /// </summary>
        internal int GetViewCount()
        {
            // The result depends only on PlanAndPlan and ProfileAndProfile. For example,
            // PlanAndProfile with PlanOnly gives 1, while any selection that includes PlanAndPlan
            // or ProfileAndProfile gives 2, whatever the other flags are.
            return (this.PlanAndPlan == false && this.ProfileAndProfile == false ? 1 : 2);
        }
    }
}
