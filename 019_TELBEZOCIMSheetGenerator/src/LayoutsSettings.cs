/*
 * Holds the user's choice of how plan and profile viewports are paired on each generated layout,
 * along with the alignment and north arrow block names. Validate checks these against the shared
 * general settings before generation runs. It works through an ordered chain and reports only the
 * first failure, through Common.ShowError, with showMessages passed along.
 * NumberOfSameTypeViewportsPerLayout derives the count of same-kind viewports per layout from the
 * pairing flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using Autodesk.Civil.DatabaseServices;
using System.IO;
using Autodesk.AutoCAD.EditorInput;
using Form = System.Windows.Forms.Form;
using TELBEZO.CIM.SheetGenerator.ENUMS;

namespace TELBEZO.CIM.SheetGenerator
{
    public class LayoutsSettings
    {
        /// <summary>
        /// The pairing flags are independent booleans with plan-and-profile set by default;
        /// Validate combines them with OR tests, so more than one may be true at once.
        /// </summary>
        public bool PlanAndPlan { get; set; } = false;
        public bool PlanAndProfile { get; set; } = true;
        public bool ProfileAndProfile { get; set; } = false;
        public bool PlanOnly { get; set; } = false;
        public bool ProfileOnly { get; set; } = false;
        public string AlignmentName { get; set; } = "Alignment 1";
        public string NorthArrowBlockName { get; set; } = "NorthArrowBlock";

        /// <summary>
        /// Returns true only when every check passes; the else-if chain stops at the first failing
        /// check, so each call reports at most one problem. Plan layer and block checks apply when
        /// any of PlanAndPlan, PlanAndProfile or PlanOnly is set, and profile checks when any
        /// profile-bearing mode is set, so PlanOnly with an empty profile layer still passes.
        /// </summary>
        internal virtual bool Validate(GeneralSettings generalSettings, bool showMessages)
        {
            // The scale and matchline offset are parsed only to test them, and the parsed values
            // are discarded. An empty matchline offset is accepted. The sheet set file must exist
            // only when storage mode is DrawingSheetSet.
            if(String.IsNullOrWhiteSpace(AlignmentName))
                Common.ShowError("No alignment has been selected.", showMessages);
            else if (!SheetGenerator.TryGetScaleValue(generalSettings.ViewportScale, out double scaleValue))
                Common.ShowError("The specified scale value is invalid.", showMessages);
            else if ((PlanAndPlan || PlanAndProfile || PlanOnly) && String.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
                Common.ShowError("No plan viewshape layer has been selected.", showMessages);
            else if ((ProfileAndProfile || PlanAndProfile || ProfileOnly) && String.IsNullOrWhiteSpace(generalSettings.ProfileViewshapeLayer))
                Common.ShowError("No profile viewshape layer has been selected.", showMessages);
            else if ((PlanAndPlan || PlanAndProfile || PlanOnly) && String.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockName))
                Common.ShowError("No plan print area block has been selected.", showMessages);
            else if ((ProfileAndProfile || PlanAndProfile || ProfileOnly) && String.IsNullOrWhiteSpace(generalSettings.ProfilePrintAreaBlockName))
                Common.ShowError("No profile print area block has been selected.", showMessages);
            else if (String.IsNullOrWhiteSpace(NorthArrowBlockName))
                Common.ShowError("No north arrow block has been selected.", showMessages);
            else if (generalSettings.CreateMatchlineBlocks && String.IsNullOrWhiteSpace(generalSettings.MatchlineBlockName))
                Common.ShowError("No matchline block has been selected.", showMessages);
            else if (!String.IsNullOrEmpty(generalSettings.MatchlineHorizontalOffset) && !SheetGenerator.TryParseLengthValue(generalSettings.MatchlineHorizontalOffset, out double matchlineHorizontalOffset))
                Common.ShowError("The specified value for Matchline Block Offset is invalid.", showMessages);
            else if (String.IsNullOrWhiteSpace(generalSettings.LayoutNameTemplate))
                Common.ShowError("The layout name template is empty.", showMessages);
            else if (!Layouts.IsFileNameTemplateValid(generalSettings.LayoutNameTemplate, false))
                Common.ShowError($"The layout name template is invalid. In addition to valid characters, you may use the following auto fields:{Environment.NewLine}" +
                    $"{Environment.NewLine}<DrawingName>" +
                    $"{Environment.NewLine}<Number>" +
                    $"{Environment.NewLine}<AlignmentName>" +
                    $"{Environment.NewLine}<StartStation>" +
                    $"{Environment.NewLine}<EndStation>", showMessages);
            else if (generalSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet && !File.Exists(generalSettings.SheetSetFile))
                Common.ShowError("The sheet set file cannot be found.", showMessages);
            else return true;

            // Reached after any error branch, since only the final else returns true.
            return false;
        }
        /// <summary>
        /// PlanAndPlan or ProfileAndProfile yields 2, for example; PlanAndProfile alone yields 1.
        /// </summary>
        internal int NumberOfSameTypeViewportsPerLayout { get { return PlanAndPlan || ProfileAndProfile ? 2 : 1; } }
    }
}
