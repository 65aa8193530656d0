using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FileReader
{
    // This is the public interface into the FileReader assembly for providing the ability to read
    // basic version information from a .RVT file without having to have all of the rest of the
    // Revit object model available.

    public class RevitFileReadingFunctions
    {
        /// <summary>
        /// Every public read goes through this engine instance.
        /// </summary>
        private RevitFileReadingEngine _RevitFileReadingEngine;


        // Constructor.  An AuthorizationKey MUST be passed in.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitFileReadingFunctions(string authorizationKey)
        {
            // The constructor refuses to build an instance unless this check passes.
            Common.ValidateExpectedValue(authorizationKey);

            _RevitFileReadingEngine = new RevitFileReadingEngine();
        }


        // Read the components of a single RVT file and add the data read to a specified (and strongly typed) dataset.
        // If clearExisting is true, the dataset is first cleared out of existing data, and then the read information is added to it.
        // If clearExisting is false, the read information is directly added to the provided dataset, and it should already be 
        // filled with data from other read operations.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFromRevitFile(string fullFileName, RevitFileDS dataSetToPopulate, bool clearExistingDataFirst)
        {
            // The result is passed to the engine as its locked-file flag.
            bool isLocked = LockedFileHandlerLogic.IsFileSmallerThanTempDriveSpace(fullFileName);

            // When clearExistingDataFirst is true, rows added by earlier calls are discarded
            // first.
            RevitFileDS.RevitFileRow row = _RevitFileReadingEngine.ReadRevitFile(fullFileName, dataSetToPopulate, clearExistingDataFirst, false, isLocked);

            // Family types are read into the row the engine just returned.
            _RevitFileReadingEngine.ReadFamilyTypes(fullFileName, row);
        }


        // Read the basic file information from a list of RVT files and return them as RevitFileRows in a new RevitFileDS.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitFileDS GetRevitFilesInfo(List<string> fullFileNames)
        {
            // Null, empty and whitespace-only names are skipped, so the returned dataset can have
            // fewer rows than names were passed in.
            RevitFileDS retval = new RevitFileDS();
            foreach (string thisFileName in fullFileNames)
            {
                if (!string.IsNullOrEmpty(thisFileName))
                {
                    if (!string.IsNullOrEmpty(thisFileName.Trim()))
                    {
                        // Passing false accumulates every file into one dataset.
                        AddFromRevitFile(thisFileName, retval, false);
                    }
                }
            }
            return retval;
        }


        // Read the components of an RVT file, and return the data as a RevitFileRow that has been read.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitFileDS.RevitFileRow GetRevitFileInfo(string fullFileName)
        {
            try
            {
                List<string> tempList = new List<string>();
                tempList.Add(fullFileName);
                RevitFileDS tempRevitFilesInfo = GetRevitFilesInfo(tempList);

                // Any row count other than exactly one is treated as a failure. This includes a
                // whitespace name, which adds no row.
                if (tempRevitFilesInfo.RevitFile.Count == 1)
                {
                    return tempRevitFilesInfo.RevitFile[0];
                }

                throw new Exception(string.Format("Failed to retrieve information about the selected row in the file dialog (file {0})!", fullFileName));
            }
            catch (Exception ex)
            {
                // Add fileName to the exception, just to make life easier during debugging and in the logs.
                throw new Exception(string.Format("Problem getting Revit information about the selected row in the file dialog (file {0}): {1}", fullFileName, ex.Message), ex);
            }
        }


        // The ability to find out certain characteristics of a Revit project file as found on disk.
        // This method throws on errors, so other methods are more graceful about reading Revit information from a file.
        // This throwing behaviour is different intentionally - such a change is not an accident or bug.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitFileDS.RevitFileRow GetRevitProjectFileInfo(string fullFileName, out bool isSingleUserProjectFile, out bool isCentralFile, out bool isLocalFileFromACentralProjectFile, out string centralFile)
        {
            try
            {
                if (string.IsNullOrEmpty(fullFileName) || string.IsNullOrEmpty(fullFileName.Trim()))
                {
                    throw new ArgumentNullException("fullFileName");
                }

                // Only .RVT is accepted here, compared without regard to case.
                if (!fullFileName.EndsWith(".RVT", StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new Exception(string.Format("This function only supports checking .RVT files.  Passed in file name is '{0}'!", fullFileName));
                }

                RevitFileDS.RevitFileRow revitFileRow = null;

                // Reset out params.
                isSingleUserProjectFile = false;
                isCentralFile = false;
                isLocalFileFromACentralProjectFile = false;
                centralFile = string.Empty;

                List<string> tempList = new List<string>();
                tempList.Add(fullFileName);
                RevitFileDS tempRevitFilesInfo = GetRevitFilesInfo(tempList);

                if (tempRevitFilesInfo.RevitFile.Count == 1)
                {
                    revitFileRow = tempRevitFilesInfo.RevitFile[0];

                    isSingleUserProjectFile = IsSingleUserProjectFile(revitFileRow);
                    isCentralFile = IsCentralProjectFile(revitFileRow);
                    // centralFile is filled only when the row has a non-blank central model path.
                    isLocalFileFromACentralProjectFile = IsLocalFileFromACentralProjectFile(revitFileRow, out centralFile);

                    return revitFileRow; 
                }

                throw new Exception(string.Format("Failed to retrieve information about the selected row in the file dialog (file {0})!", fullFileName));
            }
            catch (Exception ex)
            {
                // Add fileName to the exception, just to make life easier during debugging and in the logs.
                throw new Exception(string.Format("Problem getting Revit information about the selected row in the file dialog (file {0}): {1}", fullFileName, ex.Message), ex);
            }
        }


        // Central project file status check.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCentralProjectFile(string fullFileName)
        {
            if (string.IsNullOrEmpty(fullFileName) || string.IsNullOrEmpty(fullFileName.Trim()))
            {
                throw new ArgumentNullException("fullFileName");
            }

            if (!fullFileName.EndsWith(".RVT", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception(string.Format("This function only supports checking .RVT files.  Passed in file name is '{0}'!", fullFileName));
            }

            // Unlike the row overload, this one also throws when the row carries a file-reading
            // error.
            RevitFileDS.RevitFileRow selectedRevitFileInfo = GetRevitFileInfo(fullFileName);

            if (selectedRevitFileInfo != null)
            {
                if (!selectedRevitFileInfo.IsFileReadingErrorInformationNull())
                {
                    throw new Exception(string.Format("Failed to retrieve Revit information about the selected file '{0}', details - {1}!", fullFileName, selectedRevitFileInfo.FileReadingErrorInformation));
                }

                return selectedRevitFileInfo.IsCentralFile; 
            }

            throw new Exception(string.Format("Failed to retrieve information about the selected file '{0}'!", fullFileName));
        }


        // Central project file status check.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCentralProjectFile(RevitFileDS.RevitFileRow revitFileRow)
        {
            if (revitFileRow == null)
            {
                throw new ArgumentNullException("revitFileRow");
            }

            return revitFileRow.IsCentralFile;
        }


        // A central project file can have a corresponding local project file.  This function allows checking whether
        // an RVT file is really a local file extracted from an existing central file on disk.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLocalFileFromACentralProjectFile(string fullFileName)
        {
            // The path is discarded, because callers of this overload only need the flag.
            string centralModelPath = string.Empty;
            return IsLocalFileFromACentralProjectFile(fullFileName, out centralModelPath);
        }


        // See above notes on the other overload of this function.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLocalFileFromACentralProjectFile(string fullFileName, out string centralModelPath)
        {
            centralModelPath = string.Empty;

            if (string.IsNullOrEmpty(fullFileName) || string.IsNullOrEmpty(fullFileName.Trim()))
            {
                throw new ArgumentNullException("fullFileName");
            }

            if (!fullFileName.EndsWith(".RVT", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception("This function only supports checking .RVT files.  Passed in file name is '" + fullFileName + "'!");
            }

            RevitFileDS.RevitFileRow selectedRVTFileInfo = GetRevitFileInfo(fullFileName);

            if (selectedRVTFileInfo != null)
            {
                return IsLocalFileFromACentralProjectFile(selectedRVTFileInfo, out centralModelPath);
            }

            throw new Exception("Failed to retrieve information about the selected file '" + fullFileName + "'!");
        }


        // A central project file can have a corresponding local project file.  This function allows checking whether
        // an RVT file is really a local file extracted from an existing central file on disk.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLocalFileFromACentralProjectFile(RevitFileDS.RevitFileRow revitFileRow, out string centralModelPath)
        {
            centralModelPath = string.Empty;

            if (revitFileRow == null)
            {
                throw new ArgumentNullException("revitFileRow");
            }

            // A row that carries reading error information throws rather than returning a possibly
            // misleading answer.
            if (!revitFileRow.IsFileReadingErrorInformationNull())
            {
                throw new Exception(string.Format("Failed to retrieve Revit information about the selected file '{0}', details - {1}!", revitFileRow.FullFileName, revitFileRow.FileReadingErrorInformation));
            }

            if (!revitFileRow.IsCentralModelPathNull() && !string.IsNullOrEmpty(revitFileRow.CentralModelPath) && !string.IsNullOrEmpty(revitFileRow.CentralModelPath.Trim()))
            {
                centralModelPath = revitFileRow.CentralModelPath;
            }

            // A file counts as local either when its work-sharing mode is Local or when it has a
            // non-blank central model path.
            if (revitFileRow.WorkSharingModeEnum == WorkSharingMode.Local)
            {
                return true; 
            }

            if (!string.IsNullOrEmpty(centralModelPath))
            {
                return true; 
            }

            return false;
        }


        // Single user project file status check.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSingleUserProjectFile(string fullFileName)
        {
            if (string.IsNullOrEmpty(fullFileName) || string.IsNullOrEmpty(fullFileName.Trim()))
            {
                throw new ArgumentNullException("fullFileName");
            }

            // This check accepts .RFT as well as .RVT, unlike the other checks.
            if (!fullFileName.EndsWith(".RVT", StringComparison.InvariantCultureIgnoreCase) && !fullFileName.EndsWith(".RFT", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception(string.Format("This function only supports checking .RVT files.  Passed in file name is '{0}'!", fullFileName));
            }

            RevitFileDS.RevitFileRow selectedRevitFileInfo = GetRevitFileInfo(fullFileName);

            if (selectedRevitFileInfo != null)
            {
                return IsSingleUserProjectFile(selectedRevitFileInfo);
            }

            throw new Exception(string.Format("Failed to retrieve information about the selected file '{0}'!", fullFileName));
        }


        // Single user project file status check.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSingleUserProjectFile(RevitFileDS.RevitFileRow revitFileRow)
        {
            if (revitFileRow == null)
            {
                throw new ArgumentNullException("revitFileRow");
            }

            if (!revitFileRow.IsFileReadingErrorInformationNull())
            {
                throw new Exception(string.Format("Failed to retrieve Revit information about the selected file '{0}', details - {1}!", revitFileRow.FullFileName, revitFileRow.FileReadingErrorInformation));
            }

            // If we're under central control, we can't be a single user...
            if (revitFileRow.IsCentralFile)
            {
                return false;
            }

            if (!revitFileRow.IsCentralModelPathNull() && !string.IsNullOrEmpty(revitFileRow.CentralModelPath) && !string.IsNullOrEmpty(revitFileRow.CentralModelPath.Trim()))
            {
                return false;
            }

            if (!revitFileRow.IsCentralModelIdentityNull() && !string.IsNullOrEmpty(revitFileRow.CentralModelIdentity) && !string.IsNullOrEmpty(revitFileRow.CentralModelIdentity.Trim()))
            {
                return false;
            }

            return true;
        }


        // Read the preview image from the file.  This will not crash if there is no preview image in the Revit file, 
        // you'll just get a 128x128 blank image. 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetPreviewImage(string revitFileName)
        {
            byte[] previewImageBytes = null;
            return GetPreviewImage(revitFileName, out previewImageBytes);
        }


        // Read the preview image from the file, receiving the raw bytes of the preview image.  
        // This will not crash if there is no preview image in the Revit file, you'll just get a 128x128 blank image. 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetPreviewImage(string revitFileName, out byte[] previewImageBytes)
        {
            Image retval = null;

            previewImageBytes = null;

            // The first attempt reads the file in place. Any failure falls through to a retry from
            // a temporary copy.
            try
            {
                RevitFileReadingEngine.ReadFileInfoStream(revitFileName, out retval, out previewImageBytes);
            }
            catch
            {
                if (LockedFileHandlerLogic.IsFileSmallerThanTempDriveSpace(revitFileName))
                {
                    string tempBaseFileName = string.Empty;
                    string tempFileName = string.Empty;
                    try
                    {
                        // GetTempFileName creates an empty file on disk, and the copy goes to that
                        // name with the source extension appended. Both files are deleted in the
                        // finally block.
                        tempBaseFileName = Path.GetTempFileName();
                        tempFileName = tempBaseFileName + Path.GetExtension(revitFileName);

                        // Copying produces a file that can be opened for reading even when the
                        // original cannot.
                        File.Copy(revitFileName, tempFileName, true);

                        RevitFileReadingEngine.ReadFileInfoStream(tempFileName, out retval, out previewImageBytes);

                        File.Delete(tempFileName);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        // Cleanup errors are swallowed so they never replace the original result
                        // or exception.
                        try
                        {
                            if (!string.IsNullOrEmpty(tempFileName))
                            {
                                File.Delete(tempFileName);
                            }
                            if (!string.IsNullOrEmpty(tempBaseFileName))
                            {
                                File.Delete(tempBaseFileName);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // When the check fails, the original read exception is rethrown unchanged.
                    throw;
                }                
            }

            return retval;
        }


        // The ability to find out the "file version" information for a Revit project file as found on disk.
        // Provide back the integral Revit version number (2010, 2011, 2012, 2013, 2014, etc...), which might (normally) be
        // different from the "file version" information stored in the file.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal GetRevitVersion(string revitFileName)
        {
            List<string> tempList = new List<string>();
            tempList.Add(revitFileName);
            RevitFileDS tempRevitFilesInfo = GetRevitFilesInfo(tempList);
            if (tempRevitFilesInfo.RevitFile.Count != 1)
            {
                throw new Exception(string.Format("Failed to retrieve information about the selected row in the file dialog (file {0})!", revitFileName));
            }

            // The value comes from the row's RevitVersionAsDecimal, not from the raw version text
            // stored in the file.
            return tempRevitFilesInfo.RevitFile[0].RevitVersionAsDecimal;
        }


    }   // End of RevitFileReadingFunctions class.
}   // End of namespace.
