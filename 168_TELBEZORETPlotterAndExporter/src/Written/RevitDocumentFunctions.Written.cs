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
    // Members RevitDocumentFunctions's callers use that no piece declares, written from those calls.
    partial class RevitDocumentFunctions
    {
        // The names of the two parameters the reference data are given for drawings placed as references.
        internal string AutoCalloutSheetNumberParamName => "Auto Callout Sheet Number";
        internal string BaseDrawingElementIdParamName => "Base Drawing Element Id";

        // The document under the other names the export settings forms read it by.
        internal View ActiveViewOrLeftmostViewOnActiveSheetOfActiveDocument() { return AccessDocument().ActiveView; }
        internal string GetDocumentName() { return AccessDocument().Title; }
        internal string GetCurrentRevitDocumentTitle() { return AccessDocument().Title; }
        internal string GetFilePath() { return AccessDocument().PathName; }
        internal string GetCurrentRevitDocumentPath() { return AccessDocument().PathName; }
        internal Document GetProjectUnits() { return AccessDocument(); }
        internal object RevitDocDisplayUnits => AccessDocument().GetUnits();
        internal object RevitDocSymbol => AccessDocument().Title;
        // The data the wildcard searches' parameter filters offer: the sheets' (reference data) and the views'.
        internal DashboardDS GetAvailableSheetParameters() { return GetProjectReferenceData(); }
        internal DashboardDS GetAvailableViewParameters() { return GetProjectData(); }

        // The parameters a view's file name can be made of, a sheet's, and every one (the views', the sheets' and the
        // project information's), under the names the forms ask for them by.
        internal List<FileNamingParameter> GetViewDocumentNames() { return GetFileNamingProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetAvailableViewFileNamingParameters() { return GetFileNamingProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetViewFileNamingParameters() { return GetFileNamingProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetExampleViewData() { return GetFileNamingProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetAllViews() { return GetFileNamingProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetProject() { return GetFileNamingProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetSheetDocumentNames() { return GetFileNamingTemplateProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetAvailableSheetFileNamingParameters() { return GetFileNamingTemplateProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetExampleSheetData() { return GetFileNamingTemplateProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetAllViewSets() { return GetFileNamingTemplateProjectFamilyParameters(); }
        internal List<FileNamingParameter> DetermineFamilyTreeViewItems() { return GetFileNamingTemplateProjectFamilyParameters(); }
        internal List<FileNamingParameter> GetCombinedFileNamingParameters() { return GetFileNamingStandardProjectInfoParameters(DateFormat); }

        /// <summary>Every parameter a file name can be made of (the views', the sheets', the project information's with the
        /// date format), each name once.</summary>
        private List<FileNamingParameter> AllFileNamingParameters(string dateFormat)
        {
            List<FileNamingParameter> all = new List<FileNamingParameter>();
            foreach (FileNamingParameter parameter in GetFileNamingProjectFamilyParameters().Concat(GetFileNamingTemplateProjectFamilyParameters()).Concat(GetFileNamingStandardProjectInfoParameters(dateFormat)))
            {
                if (!all.Any(known => known.Name == parameter.Name)) all.Add(parameter);
            }
            return all;
        }

        internal List<FileNamingParameter> GetListOfFileNamingParameters(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetAvailableExtraFileNamingParameters(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetFileNamingParametersForPDF(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetViewFileNameParameters(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetDefaultFileNamingParameters(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetAllFileNameParameters(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetIFCViewDefaultFileNameParameters(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetExportDWFDWFxSettingsFileNamingOptionsDefaultConfig(string dateFormat) { return AllFileNamingParameters(dateFormat); }
        internal List<FileNamingParameter> GetAllValueGenerators(string dateFormat) { return AllFileNamingParameters(dateFormat); }

        /// <summary>The parameters a default file name stands for: the name itself, as custom text.</summary>
        internal List<FileNamingParameter> GetFileNamingParametersFromFileName(string fileName)
        {
            return new List<FileNamingParameter> { new FileNamingParameter { Name = fileName, Value = fileName, IsCustomText1 = true } };
        }

        /// <summary>A saved naming's parameters with the document's current values (parameters the document lacks keep
        /// theirs, so they still show), under the names the forms ask for it by.</summary>
        private void RefreshValues(List<FileNamingParameter> parameters, string dateFormat)
        {
            List<FileNamingParameter> all = AllFileNamingParameters(dateFormat);
            foreach (FileNamingParameter parameter in parameters.Where(p => !p.IsCustomText1 && !p.IsCustomText2))
            {
                FileNamingParameter current = all.FirstOrDefault(known => known.Name == parameter.Name);
                if (current != null) parameter.Value = current.Value;
            }
        }

        internal void AddInvalidFileNameParametersToListForCommonDisplay(List<FileNamingParameter> parameters, string dateFormat) { RefreshValues(parameters, dateFormat); }
        internal void AddMissingFileNamingParametersIfNeeded(List<FileNamingParameter> parameters, string dateFormat) { RefreshValues(parameters, dateFormat); }
        internal void DetermineCombinedParameterInformation(List<FileNamingParameter> parameters, string dateFormat) { RefreshValues(parameters, dateFormat); }
        internal void GenerateFileNameExamples(List<FileNamingParameter> parameters, string dateFormat) { RefreshValues(parameters, dateFormat); }
        internal void MergeUnsavedParameterValues(List<FileNamingParameter> parameters, string dateFormat) { RefreshValues(parameters, dateFormat); }
        internal void RefreshFileNamingParameters(List<FileNamingParameter> parameters, string dateFormat) { RefreshValues(parameters, dateFormat); }
        internal void TDSUpdateListOfIndividualSourceFileNames(List<FileNamingParameter> parameters, string dateFormat) { RefreshValues(parameters, dateFormat); }

        /// <summary>Takes out of a saved naming the parameters the document no longer has (custom texts stay).</summary>
        internal void RemoveDisallowedFileNamingParametersFromList(List<FileNamingParameter> parameters, string dateFormat)
        {
            List<FileNamingParameter> all = AllFileNamingParameters(dateFormat);
            parameters.RemoveAll(parameter => !parameter.IsCustomText1 && !parameter.IsCustomText2 && !all.Any(known => known.Name == parameter.Name));
            RefreshValues(parameters, dateFormat);
        }

        internal void RemoveAllParametersWhoColUsedInExportOverride(List<FileNamingParameter> parameters, string dateFormat) { RemoveDisallowedFileNamingParametersFromList(parameters, dateFormat); }

        /// <summary>The placeholders of a saved naming ("&lt;VIEW NAME&gt;", ...) take the default file name as their value.</summary>
        internal void ReplaceFileNameParameters(List<FileNamingParameter> parameters, string fileName)
        {
            foreach (FileNamingParameter parameter in parameters.Where(p => p.Name != null && p.Name.StartsWith("<") && p.Name.EndsWith(">"))) parameter.Value = fileName;
        }

        /// <summary>A sheet's number and name ("A101 / Plan"); a view's name alone.</summary>
        internal static string GetSheetNumberAndNameForDisplay(DashboardDS.ProjectViewRow projectViewRow)
        {
            string sheetNumber = GetProjectViewSheetNumber(projectViewRow);
            return string.IsNullOrWhiteSpace(sheetNumber) ? projectViewRow.Name : sheetNumber + @" / " + projectViewRow.Name;
        }
        internal void SetDateFormat(string dateFormat) { DateFormat = dateFormat; }
        internal string DateFormat { get; private set; }
    }
}
