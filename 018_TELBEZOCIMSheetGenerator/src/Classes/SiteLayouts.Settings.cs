/*
 * Turns a sheet set's nested component tree into a flat stream of sheets, and holds the plan-view
 * layout settings along with a check that they and the site settings are complete. The iterator
 * descends into subsets recursively. The validator stops at the first missing or invalid value,
 * reports it and returns false.
 */
using ACSMCOMPONENTS24Lib;
using AcSmComponents;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.ACADDev.Shared;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.Classes.PublishingSetups;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Util.Common;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
        /// <summary>
        /// Pulls components lazily from the enumerator, so a consumer that stops early never
        /// advances it further.
        /// </summary>
        private static IEnumerable<AcSmSheet> GetSheetComponents(IAcSmEnumComponent enumerator)
        {
            while (true)
            {
                var comp = enumerator.Next();
                // Anything that is neither a sheet nor a subset, including a null from an
                // exhausted enumerator, falls to the final branch and ends the loop.
                if (comp is AcSmSheet)
                    yield return comp as AcSmSheet;
                else if (comp is AcSmSubset)
                {
                    var subset = comp as AcSmSubset;
                    // Subset sheets are yielded in place, so nested sheets keep their position in
                    // the overall order.
                    foreach (var a in GetSheetComponents(subset.GetSheetEnumerator()))
                        yield return a;
                }
                else break;
            }
        }
    }

    /// <summary>
    /// The defaults mean a fresh instance already passes the plan group and north arrow block name
    /// checks.
    /// </summary>
    public class SiteLayoutsSettings
    {
        public string PlanGroup { get; set; } = "Plan";
        public string NorthArrowBlockName { get; set; } = "NORTH_ARROW";
        public string NorthArrowBlockLayer { get; set; } = "Notes";

        /// <summary>
        /// Checks run in a fixed order and only the first failure is reported. For example, with
        /// PlanGroup "Plan" and an empty PlanViewshapeLayer, only that layer error is shown and
        /// false is returned.
        /// </summary>
        internal virtual bool Validate(SiteSettings siteSettings, bool showMessages)
        {
            if (string.IsNullOrWhiteSpace(PlanGroup))
                Common.showError(Dict.PlanViewGroupNotDefined, showMessages);
            else if (string.IsNullOrWhiteSpace(siteSettings.PlanViewshapeLayer))
                Common.showError(Dict.PlanViewshapeLayerNotDefined, showMessages);
            else if (string.IsNullOrWhiteSpace(siteSettings.PlanPrintAreaBlockName))
                Common.showError(Dict.PrintAreaBlockNameIsRequired, showMessages);
            else if (string.IsNullOrWhiteSpace(NorthArrowBlockName))
                Common.showError(Dict.NoBlockNameDefinedForNorthArrow, showMessages);
            else if (siteSettings.CreateMatchlineBlocks && string.IsNullOrWhiteSpace(siteSettings.MatchlineBlockName))
                Common.showError(Dict.NoBlockNameDefinedForMatchlines, showMessages);
            else if (string.IsNullOrWhiteSpace(siteSettings.LayoutNameTemplate))
                Common.showError(Dict.LayoutNotFoundStatement, showMessages);
            else if (!SiteLayouts.IsValidLayoutName(siteSettings.LayoutNameTemplate, true))
                Common.showError(Dict.LayoutNameRequirement1 + Environment.NewLine + Environment.NewLine +
                    Dict.LayoutNameRequirement2 + Environment.NewLine + Dict.LayoutNameRequirement3 + Environment.NewLine + Dict.LayoutNameRequirement4 + Environment.NewLine + Dict.LayoutNameVariableRequirement + Environment.NewLine + Dict.LayoutNameVariableRequirement2, showMessages);
            else if (siteSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet && !File.Exists(siteSettings.SheetSetFile))
                Common.showError(Dict.SheetSetFileNotFound, showMessages);
            else
                return true;
            // Every error branch reaches this line.
            return false;
        }
    }
}
