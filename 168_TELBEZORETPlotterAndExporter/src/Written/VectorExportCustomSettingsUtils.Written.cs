using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Products.Data;
using View = Autodesk.Revit.DB.View;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Members VectorExportCustomSettingsUtils's callers use that no piece declares, written from those calls.
    partial class VectorExportCustomSettingsUtils
    {
        internal static string ConvertEnumExportLineScaleModeToOptionSelection(LineScaling pLineScaleEnumValue) { return default; }
        internal static string ConvertEnumExportPropertiesOverrideModeToOptionSelection(PropOverrideMode enumPropsOverride) { return default; }
        internal static string ConvertEnumExportTextTreatmentModeToOptionSelection(TextTreatment pTextTreatmentEnumValue) { return default; }
        internal static LineScaling? ConvertFromExportLineScale(string text) { return default; }
        internal static PropOverrideMode? ConvertToPropOverrideModeFromInt(int pPropOverrideEnumValue) { return default; }
        internal static PropOverrideMode? ConvertToPropOverrideModeFromOptionSelection(string text) { return default; }
        internal static List<string> DropDownListLayerPropertiesOverrideOptions { get; set; }
        internal static List<string> DropDownListLineScaleOptions { get; set; }
        internal static List<string> DropDownListTextTreatmentOptions { get; set; }
        internal static List<string> GetLayerMappingNames(bool value0) { return default; }
        internal static string GetLayerMappingValue(string layerMappingItem) { return default; }
        internal static List<string> GetLayerMappingValues(bool value0) { return default; }
        internal static PropOverrideMode? GetPropOverrideMode(int propOverrideEnumValue) { return default; }
        internal static PropOverrideMode? GetPropOverrideMode(string text) { return default; }
        internal static string GetPropOverrideModeName(PropOverrideMode value0) { return default; }
        internal static List<string> GetPropOverrideModeNames() { return default; }
        internal static string Get_LayerMappingsFileNameFromDropdownListSelection(string strOption) { return default; }
        internal static List<string> Get_LayerNameMappingsFileList(bool value0) { return default; }
        internal static List<string> Get_LayerNameMappingsFileNameList(bool value0) { return default; }
        internal static string IsLayerMappingValid(string customSettingLayerMapping, bool value1) { return default; }
        internal static string PMEMMPPEAAKPEFDDNIIEKOLAILBABLIICCHM(object customSettingLayerMapping, bool value1) { return default; }
        internal static string ValidateLayerMapping(object customSettingLayerMapping, bool value1) { return default; }
    }
}
