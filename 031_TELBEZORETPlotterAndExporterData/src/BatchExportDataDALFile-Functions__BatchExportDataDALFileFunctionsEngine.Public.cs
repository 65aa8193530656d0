/*
 * Opens and saves batch export configuration files, which are compressed archives holding the
 * dataset XML. Reading unpacks the archive into a new temporary folder and loads the first entry
 * whose path contains the configuration dataset file name through the schema upgrade path; it then
 * deletes the unpacked files. Writing serializes the dataset to a temporary XML file, compresses
 * it to the target, and deletes the temporary file.
 */
using System;
using System.IO;
using TELBEZO.RET.PlotterAndExporterData;
using System.Data;
using System.Collections.Generic;

namespace TELBEZO.RET.PlotterAndExporterDataDALFile
{
  internal partial class BatchExportDataDALFileFunctionsEngine
  {
    #region  Constructors


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal BatchExportDataDALFileFunctionsEngine( string applicationSettingsDirectoryPath)
    {
      // Shared common objects are set up first, then the settings directory path is stored in the
      // static Common class, so each new engine overwrites that path for every user of Common.
      TELBEZO.RET.PlotterAndExporterData.Common.InitializeCommonDataObjects();
      Common.ApplicationSettingsDirectoryPath = applicationSettingsDirectoryPath;
    }

    #endregion

    #region   Public Functions


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal PlotterAndExporterDS ReadBatchExportData(string fullFileName, bool enforceConstraints)
    {
      // If the archive holds no matching entry, this empty dataset is returned without an error.
      PlotterAndExporterDS retPlotterAndExporterDS = new PlotterAndExporterDS();
      if (string.IsNullOrWhiteSpace(fullFileName))
      {
        throw new Exception(TELBEZO.RET.PlotterAndExporterData.Properties.Resources.BatchExportConfigurationStorageFileEmptyFileNameWriteError);
      }
      if (!File.Exists(fullFileName))
      {
        throw new Exception(string.Format(TELBEZO.RET.PlotterAndExporterData.Properties.Resources.BatchExportConfigurationStorageFileNotFoundError, fullFileName));
      }
      //Begin Data Read
      Util.CompressionTools.CompressionFunctions compressionFunctions = Common.GetCompressionFunctions();
      string tempFilePath = Path.GetTempPath();
      // A new Guid-named folder under the temp path keeps the files unpacked by each read apart
      // from other reads.
      string tempDirectoryPath = Path.Combine(tempFilePath, Guid.NewGuid().ToString());
      List<string> tempFiles = compressionFunctions.UncompressAllFiles(fullFileName, tempDirectoryPath);
      foreach (string fileName in tempFiles)
      {
        if (fileName.Contains(Constants.APPLICATION_CONFIGURATION_DATASET_FILE_NAME))
        {
          // The enforceConstraints argument is passed as the flag that decides whether
          // AcceptChanges runs; constraints are switched back on in every case.
          ReadDatasetXmlFromFileAndEnforceConstraints(retPlotterAndExporterDS, fileName, enforceConstraints);
          break;//Found the xml so exit the for loop
        }
      }//Done loop through files in sequenced zip file
      foreach (string fileName in tempFiles)
      {
        // Cleanup failures are ignored, so a locked or already missing temp file does not turn a
        // successful read into an error.
        try { File.Delete(fileName); }
        catch
        {
        }
      }
      try { Directory.Delete(tempDirectoryPath, true); }//Try to clean up
      catch
      {
      }//Try to clean up

      return retPlotterAndExporterDS;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void WriteBatchExportData(PlotterAndExporterDS plotterAndExporterDS, string fullFileNameWithExtension)
    {
      if (plotterAndExporterDS is null)
      {
        throw new ArgumentNullException(nameof(plotterAndExporterDS));
      }
      //Begin Data Write
      string tempFileNameWithPath = Path.Combine(Path.GetTempPath(), Constants.APPLICATION_CONFIGURATION_DATASET_FILE_NAME);
      List<string> tempFiles = new List<string>();
      tempFiles.Add(tempFileNameWithPath);
      try
      {
        // IgnoreSchema writes only the data, so reading it back relies on the typed dataset's
        // built-in schema.
        plotterAndExporterDS.WriteXml(tempFileNameWithPath, XmlWriteMode.IgnoreSchema);
        Common.GetCompressionFunctions().CompressFiles(fullFileNameWithExtension, true, tempFiles);
      }
      catch { throw; }
      finally //clean up temp file
      {
        // The finally block removes the temp XML whether compression succeeded or threw, and any
        // error from the delete is ignored.
        try { File.Delete(tempFileNameWithPath);
        }
        catch
        {
        }
      }
    }
    #endregion
  }
}
