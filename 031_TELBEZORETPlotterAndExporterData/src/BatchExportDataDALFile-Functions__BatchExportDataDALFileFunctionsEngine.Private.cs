/*
 * Loads a batch export dataset from an XML file and brings older schema versions up to the current
 * one. ReadDatasetXmlFromFileAndEnforceConstraints clears the dataset, reads the XML with
 * constraints off, and takes the stored schema version from the single SchemaData row. It then
 * runs the UpdateFromSchemaVersionN steps from that version upward in a fixed chain, each step
 * filling in columns or rows that a later schema added. Finally it stamps the latest version,
 * switches constraints back on so the upgraded data is checked, and optionally accepts changes.
 * GetBool supplies the per-format flag that the version 1 step copies into the subfolder settings.
 */
using System;
using TELBEZO.RET.PlotterAndExporterData;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.PlotterAndExporterDataDALFile
{
  internal partial class BatchExportDataDALFileFunctionsEngine
  {

    #region  Private static sub-routines

    /// <summary>
    /// Read data set from file and update it as needed for backwards compatibility
    /// Please consider using incremental version checks in this function
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void ReadDatasetXmlFromFileAndEnforceConstraints(PlotterAndExporterDS tempPlotterAndExporterDS, string tempFullFileName, bool tempAcceptChanges)
    {
      // The dataset is filled in place and belongs to the caller, so there is nothing to work on
      // when the reference is null.
      if (tempPlotterAndExporterDS is null)
      {
        throw new ArgumentNullException(nameof(tempPlotterAndExporterDS));
      }
      // Clear removes any rows already in the dataset, so the file's rows are not merged with
      // earlier content.
      tempPlotterAndExporterDS.Clear();
      // Constraints stay off during the read and the upgrade because an older file can lack values
      // or rows that the current schema requires; checking is deferred to the end.
      tempPlotterAndExporterDS.EnforceConstraints = false;
      tempPlotterAndExporterDS.ReadXml(tempFullFileName);
      // Single throws if the file holds no SchemaData row or more than one, so a file without
      // exactly one version row fails here before any upgrade runs.
      int tempOriginalSchemaVersion = tempPlotterAndExporterDS.SchemaData.Single().CurrentSchemaVersion;
      // Files already at or above the latest version skip every upgrade step and only have their
      // version restamped.
      if (tempOriginalSchemaVersion < Constants.BATCH_EXPORT_DS_LATEST_SCHEMA_VERSION)
      {
        // Each case runs its own step and then every later one in ascending order, so changes
        // build on each other: a file at version 6 runs steps 6, 7 and 8 in that order. A version
        // below the latest that has no case, such as 0, runs no step at all.
        switch (tempOriginalSchemaVersion)
        {
          case 1:
            UpdateFromSchemaVersion1(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion2(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion3(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion4(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion5(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion6(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion7(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
          case 2:
            UpdateFromSchemaVersion2(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion3(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion4(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion5(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion6(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion7(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
          case 3:
            UpdateFromSchemaVersion3(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion4(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion5(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion6(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion7(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
          case 4:
            UpdateFromSchemaVersion4(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion5(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion6(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion7(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
          case 5:
            UpdateFromSchemaVersion5(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion6(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion7(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
          case 6:
            UpdateFromSchemaVersion6(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion7(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
          case 7:
            UpdateFromSchemaVersion7(tempPlotterAndExporterDS);
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
          case 8:
            UpdateFromSchemaVersion8(tempPlotterAndExporterDS);
            break;
        }
      }
      // The version is stamped before validation, so if the checks below fail, the in-memory
      // dataset already reports the latest version.
      tempPlotterAndExporterDS.SchemaData.Single().CurrentSchemaVersion = Constants.BATCH_EXPORT_DS_LATEST_SCHEMA_VERSION;
      try
      {
        // Turning constraints on checks every row loaded or added so far, and throws
        // ConstraintException if any key, uniqueness or relation rule is broken.
        tempPlotterAndExporterDS.EnforceConstraints = true;
      }
      catch (ConstraintException)
      {
        // The helper gathers a text entry for each constraint error in the dataset. These entries
        // are appended one per line after a heading that names the version the file was read from.
        Util.DataSetTools.DataSetFunctions tempDataSetFunctions = new Util.DataSetTools.DataSetFunctions(Common.KnownExceptionConstraintErrorsMessageHeading);
        List<string> tempConstraintErrors = tempDataSetFunctions.GetConstraintErrorsList(tempPlotterAndExporterDS);
        System.Text.StringBuilder tempBuilder = new System.Text.StringBuilder();
        foreach (string tempErrorText in tempConstraintErrors)
        {
          tempBuilder.AppendLine(tempErrorText);
        }
        throw new Exception(string.Format(LogStrings.Functions.BatchExportDataDALFileFunctionsEngine.ReadConstraintsFailCurrentVersionMessage(tempOriginalSchemaVersion)) + tempBuilder.ToString());
      }
      catch { throw; }
      // The upgrade steps leave rows marked as added or modified. Accepting changes makes the
      // loaded and upgraded state the baseline for later change tracking; when the flag is false,
      // those row states remain.
      if (tempAcceptChanges)
      {
        tempPlotterAndExporterDS.AcceptChanges();
      }
    }

    /// <summary>
    /// Fills the wildcard revision columns on every view table with off and empty values. It then
    /// sets both the date-stamped and time-stamped subfolder flags of each format's settings row to
    /// the value GetBool reads from that same row.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion1(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      #region  From Schema v1.0.0.0
      // Deleted rows are skipped because reading or writing their fields throws; the same check
      // guards each loop in this region.
      foreach (PlotterAndExporterDS.ExportDWGViewRow tempRow in tempPlotterAndExporterDS.ExportDWGView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      foreach (PlotterAndExporterDS.ExportDXFViewRow tempRow in tempPlotterAndExporterDS.ExportDXFView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      foreach (PlotterAndExporterDS.ExportDGNViewRow tempRow in tempPlotterAndExporterDS.ExportDGNView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow tempRow in tempPlotterAndExporterDS.ExportDWFDWFxView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      foreach (PlotterAndExporterDS.ExportPDFViewRow tempRow in tempPlotterAndExporterDS.ExportPDFView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      foreach (PlotterAndExporterDS.ExportPrinterViewRow tempRow in tempPlotterAndExporterDS.ExportPrinterView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      foreach (PlotterAndExporterDS.ExportNavisworksViewRow tempRow in tempPlotterAndExporterDS.ExportNavisworksView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      foreach (PlotterAndExporterDS.ExportIFCViewRow tempRow in tempPlotterAndExporterDS.ExportIFCView)
      {
        if (tempRow.RowState != DataRowState.Deleted)
        {
          tempRow.WildcardFilterByRevisionSequences = false;
          tempRow.WildcardRevisionCustomSequences = string.Empty;
          tempRow.WildcardRevisionHighestIssued = false;
          tempRow.WildcardRevisionHighestDefined = false;
        }
      }
      #endregion
      // Only the first PlotAndExportConfig row is updated, and an empty config table makes this
      // index throw. For each format one value feeds both subfolder columns, so the two are equal
      // after this step.
      bool val = true;
      // For a null row, or a row whose column cannot be read as a Boolean, GetBool returns true,
      // so both subfolder flags become true.
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportPDFSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportPDFSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportPDFSettingRow().CreateTimeStampedSubfolder = val;
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportPrinterSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportPrinterSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportPrinterSettingRow().CreateTimeStampedSubfolder = val;

      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDWGSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDWGSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDWGSettingRow().CreateTimeStampedSubfolder = val;
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDXFSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDXFSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDXFSettingRow().CreateTimeStampedSubfolder = val;
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDGNSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDGNSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDGNSettingRow().CreateTimeStampedSubfolder = val;
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDWFDWFxSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDWFDWFxSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportDWFDWFxSettingRow().CreateTimeStampedSubfolder = val;
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportNavisworksSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportNavisworksSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportNavisworksSettingRow().CreateTimeStampedSubfolder = val;
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportIFCSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportIFCSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportIFCSettingRow().CreateTimeStampedSubfolder = val;
      val = GetBool(tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportModelCompareSettingRow());
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportModelCompareSettingRow().CreateDateStampedSubfolder = val;
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportModelCompareSettingRow().CreateTimeStampedSubfolder = val;
    }

    /// <summary>
    /// Turns on hyperlink keeping for single-file export on the first configuration's PDF settings
    /// row.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion2(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      //From Schema v2.0.0.0
      tempPlotterAndExporterDS.PlotAndExportConfig[0].GetSingleExportPDFSettingRow().ExportToSingleFileKeepsHyperlinks = true;
    }

    /// <summary>
    /// Kept as a link in the chain so the switch can call every version in sequence; it changes
    /// nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion3(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      //From Schema v3.0.0.0
      //No action for specific settings
    }

    /// <summary>
    /// Gives every printer settings row one copy and normal print order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion4(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      //From Schema v4.0.0.0
      foreach (PlotterAndExporterDS.ExportPrinterSettingRow tempRow in tempPlotterAndExporterDS.ExportPrinterSetting)
      {
        tempRow.SendToPrinterNumberOfCopies = 1;
        tempRow.SendToPrinterReversePrintOrder = false;
      }
    }

    /// <summary>
    /// Sets every printer settings row to one copy and normal print order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion5(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      //From Schema v5.0.0.0
      foreach (PlotterAndExporterDS.ExportPrinterSettingRow tempRow in tempPlotterAndExporterDS.ExportPrinterSetting)
      {
        tempRow.SendToPrinterNumberOfCopies = 1;
        tempRow.SendToPrinterReversePrintOrder = false;
      }
    }

    /// <summary>
    /// Empties the wildcard parameter filter text on each row of all eight view tables.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion6(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      //From Schema v6.0.0.0
      foreach (PlotterAndExporterDS.ExportDWGViewRow tempRow in tempPlotterAndExporterDS.ExportDWGView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
      foreach (PlotterAndExporterDS.ExportDXFViewRow tempRow in tempPlotterAndExporterDS.ExportDXFView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
      foreach (PlotterAndExporterDS.ExportDGNViewRow tempRow in tempPlotterAndExporterDS.ExportDGNView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
      foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow tempRow in tempPlotterAndExporterDS.ExportDWFDWFxView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
      foreach (PlotterAndExporterDS.ExportPDFViewRow tempRow in tempPlotterAndExporterDS.ExportPDFView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
      foreach (PlotterAndExporterDS.ExportPrinterViewRow tempRow in tempPlotterAndExporterDS.ExportPrinterView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
      foreach (PlotterAndExporterDS.ExportNavisworksViewRow tempRow in tempPlotterAndExporterDS.ExportNavisworksView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
      foreach (PlotterAndExporterDS.ExportIFCViewRow tempRow in tempPlotterAndExporterDS.ExportIFCView)
      {
        tempRow.WildcardParameterFilterSettings = string.Empty;
      }
    }

    /// <summary>
    /// Adds one FBX settings row with fixed defaults under the first configuration, together with
    /// its file name parameter rows. It then clears the IsNameViewSheetSet flag on every view
    /// table, the FBX one included. Each pass through this step adds one more FBX settings row with
    /// a new key.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion7(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      //From Schema v7.0.0.0

      #region  Add FBX

      bool tempValue_CreateFolderDateStampedSubfolder = false;
      string tempValue_ParentFolderPathForExport = string.Empty;
      bool tempValue_UseCombinedNameTemplateForExport = false;
      bool tempValue_OpenFile = false;
      bool tempValue_CreateFolderTimeStampedSubfolder = true;
      bool tempValue_ExportVisibleLayersOnly = true;
      bool tempValue_GenerateAccompanyingLogFile = false;
      // Both the view and the combined name templates start as the configuration token and the
      // layout token joined by an underscore.
      string tempValue_ViewFileNameTemplate = @"${Configuration}_${Layout}";
      string tempValue_ViewFileNamePrefix = string.Empty;
      string tempValue_ViewFileNameSuffix = string.Empty;
      bool tempValue_ViewUseAsViewFileNameTemplateForExport = false;
      string tempValue_CombinedFileNameTemplate = @"${Configuration}_${Layout}";
      string tempValue_CombinedFileNamePrefix = string.Empty;
      string tempValue_CombinedFileNameSuffix = string.Empty;
      bool tempValue_CombinedUseAsSetFileNameTemplateForExport = false;
      // The new row gets a fresh Guid as its key and is linked to the first configuration row. The
      // arguments follow the typed AddExportFBXSettingRow parameter order, which is not the order
      // the locals are declared in, so reordering them here would set the wrong columns.
      PlotterAndExporterDS.ExportFBXSettingRow tempNewExportFBXSettingRow = tempPlotterAndExporterDS.ExportFBXSetting.AddExportFBXSettingRow
      (
            Guid.NewGuid()
          , tempPlotterAndExporterDS.PlotAndExportConfig[0]
          , tempValue_CreateFolderDateStampedSubfolder
          , tempValue_ParentFolderPathForExport
          , tempValue_CreateFolderTimeStampedSubfolder
          , tempValue_ExportVisibleLayersOnly
          , tempValue_GenerateAccompanyingLogFile
          , tempValue_UseCombinedNameTemplateForExport
          , tempValue_OpenFile
          , tempValue_ViewFileNameTemplate
          , tempValue_ViewFileNamePrefix
          , tempValue_ViewFileNameSuffix
          , tempValue_ViewUseAsViewFileNameTemplateForExport
          , tempValue_CombinedFileNameTemplate
          , tempValue_CombinedFileNamePrefix
          , tempValue_CombinedFileNameSuffix
          , tempValue_CombinedUseAsSetFileNameTemplateForExport
      );

      // Three view file name parameters are added for the new settings row, with the last argument
      // running 0, 1 and 2 across them; only the configuration token has the first flag set.
      tempPlotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(
           tempNewExportFBXSettingRow
          , "${Configuration}"
          , true
          , false
          , false
          , 0);

      tempPlotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(
           tempNewExportFBXSettingRow
          , "${Layout}"
          , false
          , false
          , false
          , 1);

      tempPlotterAndExporterDS.ExportFBXViewFileNameParameter.AddExportFBXViewFileNameParameterRow(
           tempNewExportFBXSettingRow
          , "${Layout.Number}"
          , false
          , false
          , false
          , 2);

      // The combined file name gets a single parameter, the configuration token, at position 0.
      tempPlotterAndExporterDS.ExportFBXCombinedFileNameParameter.AddExportFBXCombinedFileNameParameterRow(
           tempNewExportFBXSettingRow
          , "${Configuration}"
          , true
          , false
          , false
          , 0);
      #endregion
      #region  Add Name="IsNameViewSheetSet" Type="System.Boolean"
      //DGN
      foreach (PlotterAndExporterDS.ExportDGNViewRow tempRow in tempPlotterAndExporterDS.ExportDGNView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      //DWFDWFx
      foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow tempRow in tempPlotterAndExporterDS.ExportDWFDWFxView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      //DWG
      foreach (PlotterAndExporterDS.ExportDWGViewRow tempRow in tempPlotterAndExporterDS.ExportDWGView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      //DXF
      foreach (PlotterAndExporterDS.ExportDXFViewRow tempRow in tempPlotterAndExporterDS.ExportDXFView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      //FBX
      foreach (PlotterAndExporterDS.ExportFBXViewRow tempRow in tempPlotterAndExporterDS.ExportFBXView)
      {
        // Any rows in the FBX view table come from the file, because this step adds only settings
        // and parameter rows.
        tempRow.IsNameViewSheetSet = false;
      }
      //IFC
      foreach (PlotterAndExporterDS.ExportIFCViewRow tempRow in tempPlotterAndExporterDS.ExportIFCView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      //Navisworks
      foreach (PlotterAndExporterDS.ExportNavisworksViewRow tempRow in tempPlotterAndExporterDS.ExportNavisworksView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      //PDF
      foreach (PlotterAndExporterDS.ExportPDFViewRow tempRow in tempPlotterAndExporterDS.ExportPDFView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      //Printer
      foreach (PlotterAndExporterDS.ExportPrinterViewRow tempRow in tempPlotterAndExporterDS.ExportPrinterView)
      {
        tempRow.IsNameViewSheetSet = false;
      }
      #endregion
    }

    /// <summary>
    /// Sets the faceting factor to 1 on every Navisworks settings row.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void UpdateFromSchemaVersion8(PlotterAndExporterDS tempPlotterAndExporterDS)
    {
      //From Schema v8.0.0.0
      foreach (PlotterAndExporterDS.ExportNavisworksSettingRow tempRow in tempPlotterAndExporterDS.ExportNavisworksSetting)
      {
        tempRow.FacetingFactor = 1;
      }
    }
    #endregion








    #region  Private base functions
    /// <summary>
    /// Reads the UnitScaleFactor column of the given row as a Boolean, with true as the default. A
    /// null row, a missing column, a DBNull value or a value of another type all end in the empty
    /// catch and leave true. Example: a row holding false returns false, and a null row returns
    /// true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool GetBool(DataRow value)
    {
      bool retValue = true;
      if (value != null)
      {
        try { retValue = (bool)value["UnitScaleFactor"]; }
        catch { }
      }
      return retValue;
    }
    #endregion
  }
}
