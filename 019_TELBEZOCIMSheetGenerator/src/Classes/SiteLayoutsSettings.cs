/*
 * Holds the plan group and north arrow block settings for site layouts, and checks them together
 * with a SiteSettings instance through Validate. Validate stops at the first failing check,
 * reports it through Common.ShowError with the showMessages flag, and returns false. It returns
 * true only when every check passes.
 */
using System;
using System.IO;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    public class SiteLayoutsSettings
    {
        /// <summary>
        /// These defaults are non-blank, so a new instance passes the plan group and north arrow
        /// checks in Validate.
        /// </summary>
        public string PlanGroup { get; set; } = "PlanGroup 1";
        public string NorthArrowBlockName { get; set; } = "NorthArrowBlock";
        public string NorthArrowBlockLayer { get; set; } = "0";

        /// <summary>
        /// Determines whether the current settings are valid.
        /// </summary>
        /// <returns><c>true</c> if the current settings are valid, <c>false</c> otherwise.</returns>
        internal virtual bool Validate(SiteSettings siteSettings, bool showMessages = true)
        {
            // The order of the checks decides which message the user sees: plan group, viewshape
            // layer, print area block, north arrow, matchline block, then template emptiness,
            // template syntax and sheet set file.
            if (string.IsNullOrWhiteSpace(this.PlanGroup))
            {
                Common.ShowError("No PlanGroup has been selected.", showMessages);
                return false;
            }

            if (string.IsNullOrWhiteSpace(siteSettings.PlanViewshapeLayer))
            {
                Common.ShowError("No plan viewshape layer has been selected.", showMessages);
                return false;
            }

            if (string.IsNullOrWhiteSpace(siteSettings.PlanPrintAreaBlockName))
            {
                Common.ShowError("No plan print area block has been selected.", showMessages);
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.NorthArrowBlockName))
            {
                Common.ShowError("No north arrow block has been selected.", showMessages);
                return false;
            }

            // The matchline block name is required only when CreateMatchlineBlocks is set. With
            // that flag false, an empty name passes.
            if (siteSettings.CreateMatchlineBlocks && (string.IsNullOrWhiteSpace(siteSettings.MatchlineBlockName)))
            {
                Common.ShowError("No matchline block has been selected.", showMessages);
                return false;
            }

            if (string.IsNullOrWhiteSpace(siteSettings.LayoutNameTemplate))
            {
                Common.ShowError("The layout name template is empty.", showMessages);
                return false;
            }

            // Runs after the emptiness check, so the validator never receives a blank template.
            // The error message lists the auto fields a template may contain.
            if (SiteLayouts.IsFileNameTemplateValid(siteSettings.LayoutNameTemplate, true) == false)
            {
                Common.ShowError("The layout name template is invalid. In addition to valid characters, you may use the following auto fields:" + Environment.NewLine + Environment.NewLine + "<DrawingName>" + Environment.NewLine + "<LayoutName>" + Environment.NewLine + "<Number>" + Environment.NewLine + "<PlanGroupName>" + Environment.NewLine + "<PrintAreaBlockSheetNumber>", showMessages);
                return false;
            }

            // File.Exists returns false for a null, empty or missing path, so in sheet set mode
            // SheetSetFile must name an existing file. A relative value such as the default "Sheet
            // Set File" is looked up against the process's current directory.
            if (siteSettings.LayoutStorageMode == ENUMS.LayoutStorageType.DrawingSheetSet && !File.Exists(siteSettings.SheetSetFile))
            {
                Common.ShowError("The sheet set file cannot be found.", showMessages);
                return false;
            }

            return true;
        }
    }
}
