/*
 * Checks that a site's layout settings are complete and usable before layouts are generated.
 * SiteLayoutsSettings holds the plan group and north arrow block name and layer, and DoStuff
 * combines them with a SiteSettings instance, testing required fields in a fixed order. The first
 * failing check calls ShowMessage with the caller's showMessages flag and returns false.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using System.Windows;
using System.Linq.Expressions;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.Licensing;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.Util.DebugTools;
using TELBEZO.CIM.SheetGenerator.UserControls;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator.CivilObjects;
using TELBEZO.Util;
using TELBEZO.CIM.SheetGenerator.Tools;
using TELBEZO.Analytics;
using FileHelper = TELBEZO.CIM.SheetGenerator.Tools.FileHelper;
using TELBEZO.CIM.SheetGenerator.Windows;
using FormsMouseButtons = System.Windows.Forms.MouseButtons;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Colors;
using static TELBEZO.CIM.SheetGenerator.Common;
using TELBEZO.Util.Exceptions;
using TELBEZO.CIM.SheetGenerator.ExtensionMethods;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
    }
    /// <summary>
    /// Starts with non-empty defaults, so a new instance passes the plan group and north arrow
    /// checks in DoStuff until a caller blanks them.
    /// </summary>
    public class SiteLayoutsSettings
    {
        public string PlanGroup { get; set; } = "Plans";
        public string NorthArrowBlockName { get; set; } = "NorthArrow2d__2";
        public string NorthArrowBlockLayer { get; set; } = "0_BORDERS";

        /// <summary>
        /// Returns at the first failed check, so one call reports at most one problem. siteSettings
        /// must be non-null, because its members are read as soon as PlanGroup passes. Being
        /// virtual, a subclass may replace the whole sequence.
        /// </summary>
        internal virtual bool DoStuff(SiteSettings siteSettings, bool showMessages)
        {

            // IsNullOrWhiteSpace treats null, empty and space-only values alike, e.g. "  " fails
            // here just as null does.
            if (string.IsNullOrWhiteSpace(PlanGroup))
            {
                ShowMessage("The Plan Group field is required but not supplied. Did you save your new site?", showMessages);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(siteSettings.PlanViewshapeLayer))
            {
                ShowMessage("The Plan Viewshape Layer is required but not supplied. Did you save your new site?", showMessages);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(siteSettings.PlanPrintAreaBlockName))
            {
                ShowMessage("The Plan Print Area Block Name is required, but not supplied. Did you save your new site?", showMessages);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(NorthArrowBlockName))
            {
                ShowMessage("The Plan North Arrow Block Name is required but not supplied. Did you save your new site?", showMessages);
                return false;
            }
            else if (siteSettings.CreateMatchlineBlocks && string.IsNullOrWhiteSpace(siteSettings.MatchlineBlockName))
            {
                // Reached only when CreateMatchlineBlocks is true; with matchlines disabled, an
                // empty MatchlineBlockName passes.
                ShowMessage("A Plan Matchline Display Block must be supplied if the \"Layout Matchlines\" feature is enabled. Did you save your new site?", showMessages);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(siteSettings.LayoutNameTemplate))
            {
                // Checked before ValidateLayoutTemplateString, so that call only ever receives a
                // non-blank template.
                ShowMessage("The Layout Naming Template is required but not supplied. Did you save your new site?", showMessages);
                return false;
            }
            else if (!SiteLayouts.ValidateLayoutTemplateString(siteSettings.LayoutNameTemplate, true))
            {
                ShowMessage("The layout name template that you've supplied is invalid and cannot be used."
    + Environment.NewLine
    + Environment.NewLine + "The following characters are not supported:" 
    + Environment.NewLine + "@"
    + Environment.NewLine + "This character is also not support at the very beginning of your layout name."
    + Environment.NewLine 
    + Environment.NewLine 
    + "Please see the information tooltips on the Sheet Generator Organizer for more information on how to compose the layout naming template."
    , showMessages);
                return false;

            }
            else if (siteSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet
            && !File.Exists(siteSettings.SheetSetFile))
            {
                // Checked only in DrawingSheetSet storage mode. File.Exists also returns false for
                // a null or empty path, so an unset file gets this same message.
                ShowMessage("The DWG Sheet Set Manager file specified by this site does not exist.\r\n\r\nPlease select an existing .dst file to use as the Sheet Set Manager file.", showMessages);
                return false;
            }
            else
            {
                // Reached only when every earlier check passed.
                return true;
            }
        }
    }
}
