/*
 * Upgrades a batch of Revit project files to the running Revit version, optionally renaming them
 * or saving them into a target folder, and rewrites the stored links of each saved copy to point
 * at the renamed or moved targets. UpgradeProjectFiles walks a working list with central files
 * first, opens each file the way its worksharing mode requires, saves it through the model tools
 * and logs every step to one event log. ProcessFileReferences and RepositionFileReferences read a
 * file's transmission data and append the linked models they find to that same list, so the main
 * loop also upgrades nested links. The path helpers compute each renamed target path and create
 * its folder. A run reports progress through Progress, stops early when the static Cancel flag is
 * set, and succeeds only when no critical event was logged.
 */
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using TELBEZO.Util.DebugTools;
using Autodesk.Revit.DB;
using System.Linq;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Revit.FileOpener;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ProjectFileUpgrader
{
	/// <summary>
	/// Apart from the Progress event and the static Cancel flag, all state of a run lives in locals
	/// of UpgradeProjectFiles and is handed to the static helpers as arguments.
	/// </summary>
	class ProjectFileUpgrader
	{
		/// <summary>
		/// Raised before and after each entry of the working list, with a percentage from 0 to 100
		/// and a status text.
		/// </summary>
		public event ProgressEventHandler Progress;
		/// <summary>
		/// Static, so it is shared by every instance. UpgradeProjectFiles checks it only at the top
		/// of each loop pass, so setting it lets the current file finish before the loop stops.
		/// </summary>
		internal static bool Cancel = false;

		/// <summary>
		/// Handlers run synchronously on the calling thread, so any change a handler makes to e,
		/// such as setting Cancel, is visible once this returns.
		/// </summary>
		protected virtual void OnProgress(ProgressEventArgs e)
		{
			if (Progress != null)
			{
				Progress(this, e);
			}
		}

		/// <summary>
		/// Files whose version number is above the loaded Revit version are only logged. Files at
		/// that version are copied or re-linked. Older files, including any whose Version text does
		/// not parse, are opened and saved, which upgrades them. retypedLinkCount counts saved
		/// files that are not on a detached workset.
		/// </summary>
		internal bool UpgradeProjectFiles(UIApplication uiapp, List<ProjectFile> selectedProjectFiles, string newFolderName, string filePrefix, string fileSuffix, string oldText, string newText, bool appendNewTextAsPrefix, bool appendNewTextAsSuffix, bool saveRetypedFilesInNewFolder, string targetFolder, bool backupFileToNewFolder, bool replaceExistingBackupFiles, bool revitLocal, bool revitCentral, SimpleWorksetConfiguration defaultWorksetConfiguration, ToolStripSplitButton btnUpgradeFile, bool deleteBackups, string username, out int retypedLinkCount)
		{
			retypedLinkCount = 0;

			// Reset at the start because the flag is static and may still be true from a cancelled
			// earlier run, which would stop this run before its first file.
			Cancel = false;

			// A non-blank oldText alone marks the run as renaming, even with blank prefix and
			// suffix, because GetRenamedFilePath applies the replacement.
			bool prefixOrSuffixAdded = !string.IsNullOrWhiteSpace(filePrefix) || !string.IsNullOrWhiteSpace(fileSuffix) || !string.IsNullOrWhiteSpace(oldText);

			// Paths handled so far, compared case-insensitively. A file reached both from the
			// selection and as a link of another file is therefore upgraded only once.
			List<string> processedFiles = new List<string>();

			// One log collects the events of every file; its Critical rows decide the return
			// value.
			EventLoggingDSFunctions elf = new EventLoggingDSFunctions(Common.ActivityName, true, false, false);

			string eventMsg;

			// int.Parse throws on a non-numeric version name, and it runs before any file is
			// touched. File versions are compared to this value as plain integers.
			int versionToRetype = int.Parse(Common.GetLoadedRevitVersionName());
            
			// username reaches only the SaveAs calls below, so a name is passed only in runs that
			// delete backups.
			if (!deleteBackups)
			{
				username = string.Empty;
			}

            // One opener instance serves every file of the run.
            FileOpenerFunctions fileOpener = new FileOpenerFunctions(Common.GetLoadedRevitVersion(), null, Path.Combine(Common.GetApplicationDataFolderPath(), @"Resources\CT-RET.Revit.FileOpener.cache"), uiapp);

            // Central files come first, then every other file. When a local is later recreated
            // from its central, the central's retyped copy already exists if its save succeeded.
            // Union also drops entries that compare equal. Links found later are appended at the
            // end, whatever their mode.
            List<ProjectFile> selectedProjectFilesList = selectedProjectFiles.Where(pf => pf.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Central).Union(selectedProjectFiles.Where(pf => !(pf.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Central))).ToList();

            // Count is re-read on each pass because the link scanners append files to this list
            // while the loop runs, and later passes process those entries. The growing count also
            // changes the denominator of the progress percentage.
            for (int pfNdx = 0; pfNdx < selectedProjectFilesList.Count; pfNdx++)
			{
				if (Cancel)
				{
					break;
				}

				// Inserts a separator before each file's block except the first, when the log is
				// still empty.
				if (elf.EventLoggingDS.Event.Rows.Count > 0)
				{
					elf.AddEvent(SeverityLevel.Informational, Common.LINE);
				}

				eventMsg = $"Beginning process for linked file {selectedProjectFilesList[pfNdx]}";

				elf.AddEvent(SeverityLevel.Informational, eventMsg);

				string newStatus = $"Reading information about file {selectedProjectFilesList[pfNdx]}";
				// With 4 entries, the third (pfNdx 2) reports (100*2)/4 = 50 before it starts and
				// 75 when it ends. Integer division truncates, so with 3 entries the first ends at
				// 33.
				OnProgress((100 * pfNdx) / selectedProjectFilesList.Count, newStatus);

				//Loading and saveas are processor and memory intensive
				//These lines let me "resume" the program after all
				//process blocking is completed
				btnUpgradeFile.Visible = true;
				btnUpgradeFile.GetCurrentParent().Enabled = true; //toolstrip
				btnUpgradeFile.Enabled = true;
				// Pumps pending window messages on this thread, so input and repaints queued
				// during the previous blocking open or save are handled here, between files.
				Application.DoEvents();

				ProjectFile projectFile = selectedProjectFilesList[pfNdx];

				// An already processed path skips straight to the closing progress and log lines
				// of this pass.
				if (!processedFiles.Contains(projectFile.FileNamePathMath, StringComparer.InvariantCultureIgnoreCase))
				{
					if (File.Exists(projectFile.FileNamePathMath))
					{
						int fileVersion = 0;
						// TryParse leaves 0 when Version is not numeric. That compares below a
						// positive loaded version, so such a file takes the open-and-save branch.
						int.TryParse(projectFile.Version, out fileVersion);

						// Newer files are left untouched and logged as warnings, which do not make
						// the method return false.
						if (fileVersion > versionToRetype)
						{
							eventMsg = $"File {projectFile.FileNameSortableLong} is of newer version than current Revit version {versionToRetype} and cannot be upgraded after retyping";
							elf.AddEvent(SeverityLevel.Warning, eventMsg);
						}
						else if (fileVersion == versionToRetype && !saveRetypedFilesInNewFolder && !prefixOrSuffixAdded && !appendNewTextAsPrefix)
						{
							eventMsg = $"File {projectFile.FileNameSortableLong} is already the current Revit version {versionToRetype}, but you wanted to save an upgraded copy even though no upgrade is required. Check nested RPs if they require retyping for changes to take place";
							elf.AddEvent(SeverityLevel.Informational, eventMsg);
						}
						else if (fileVersion == versionToRetype)
						{
							try
							{
								string retypedLinkPath = string.Empty;

								retypedLinkPath = GetTargetFileNameAndPath(projectFile.FileNamePathMath, saveRetypedFilesInNewFolder, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles);

								// Nothing is opened to upgrade a current-version file. When a new
								// path is wanted, the file is copied there so the original stays
								// untouched. An existing target is never overwritten: it is logged
								// as Critical, which makes the method return false.
								if (saveRetypedFilesInNewFolder || prefixOrSuffixAdded)
								{
									if (File.Exists(retypedLinkPath))
									{
										eventMsg = $"Current Revit version {versionToRetype} copy of {projectFile.FileNameSortableLong} already exists! Skipping retype of this file to avoid overwrites.";
										elf.AddEvent(SeverityLevel.Critical, eventMsg);
									}
									else
									{
										Document doc = null;

										// Only central copies are opened and saved, as new
										// centrals at the copied path. Any other copy stays a
										// plain file copy whose links are then rewritten on disk.
										File.Copy(projectFile.FileNamePathMath, retypedLinkPath);

										if (projectFile.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Central)
										{
											bool openedDoc = false;

											doc = fileOpener.OpenMovedCentralFileAsNewCentralFile(retypedLinkPath, true, false, UserSettings.Default.Audit, false, out openedDoc);

											WorksharingSaveAsOptions worksetSaveAsOption = new WorksharingSaveAsOptions();
											worksetSaveAsOption.SaveAsCentral = true;

											worksetSaveAsOption.OpenWorksetsDefault = defaultWorksetConfiguration;

											Common.GetModelToolsInstance(doc).SaveAs(doc, retypedLinkPath, true, username, null, worksetSaveAsOption, elf, false, null, true, true);

											if (!projectFile.IsOnDetachedWorkset)
											{
												retypedLinkCount++;
											}

											// Closed without saving unless the opener set
											// openedDoc.
											if (!openedDoc)
											{
												doc.Close(false);
											}
										}

										// The eventMsg set here is logged only after
										// ProcessFileReferences returns, so its own events appear
										// first.
										if (revitLocal || revitCentral)
										{
											eventMsg = $"Saving summary of linked file retypes to Event Log dataset, adding to RTL collection and marking for processing for {projectFile.FileNameSortableLong}";
											ProcessFileReferences(selectedProjectFilesList, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles
												, projectFile, retypedLinkPath, revitLocal, revitCentral, appendNewTextAsPrefix, appendNewTextAsSuffix, elf);
										}
										else
										{
											eventMsg = $"Upgraded {projectFile.FileNameSortableLong} to current Revit version {versionToRetype}";
										}

										elf.AddEvent(SeverityLevel.Informational, eventMsg);
									}
								}
								else if (appendNewTextAsPrefix || appendNewTextAsSuffix)
								{
									eventMsg = $"Updating linked file references of {projectFile.FileNameSortableLong}, already at current Revit version {versionToRetype}";
									ProcessFileReferences(selectedProjectFilesList, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles
										, projectFile, projectFile.FileNamePathMath, revitLocal, revitCentral, appendNewTextAsPrefix, appendNewTextAsSuffix, elf);
									elf.AddEvent(SeverityLevel.Informational, eventMsg);
								}
							}
							catch (Exception ex)
							{
								eventMsg = $"Unable to upgrade {projectFile.FileNameSortableLong}. Exception: {ex.Message}";

								elf.AddEvent(SeverityLevel.Critical, eventMsg);
							}
						}
						else
						{
							// Declared outside the try so the catch block can close a document
							// opened before the failure.
							Document doc = null;
							bool docOpen = false;

							try
							{
								// The target path is computed, and its folder created, before
								// anything is opened.
								string retypedLinkPath = GetTargetFileNameAndPath(projectFile.FileNamePathMath, saveRetypedFilesInNewFolder, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles);

								// The existence check is skipped when neither a new folder nor
								// renaming is requested; in that case an existing target is
								// expected.
								if ((saveRetypedFilesInNewFolder || prefixOrSuffixAdded) && File.Exists(retypedLinkPath))
								{
									eventMsg = $"Current Revit version {versionToRetype} copy of {projectFile.FileNameSortableLong} already exists! Skipping retype of this file to avoid overwrites.";
									elf.AddEvent(SeverityLevel.Critical, eventMsg);
								}
								else
								{
									bool centralAlreadyOpen = false;

									// NotEnabled and Unknown open as single-user files. Any other
									// mode value falls to default, leaves doc null and is logged
									// as unable to open.
									switch (projectFile.WorkSharingMode)
									{
										case TELBEZO.Revit.FileReader.WorkSharingMode.NotEnabled:
										case TELBEZO.Revit.FileReader.WorkSharingMode.Unknown:
											doc = fileOpener.OpenSingleUserProjectFile(projectFile.FileNamePathMath, UserSettings.Default.SuppressRevitWarnings, false, saveRetypedFilesInNewFolder, UserSettings.Default.Audit, out docOpen);
											break;
										case TELBEZO.Revit.FileReader.WorkSharingMode.Central:
											// A central going to a new folder is copied first and
											// the copy is opened, so the original central is never
											// opened for this save. backupFileToNewFolder chooses
											// whether the copy opens as a new central or as a
											// single-user project.
											if (saveRetypedFilesInNewFolder)
											{
												File.Copy(projectFile.FileNamePathMath, retypedLinkPath);
												bool centralOpen = false;

												if (backupFileToNewFolder)
												{
													doc = fileOpener.OpenMovedCentralFileAsNewCentralFile(retypedLinkPath, UserSettings.Default.SuppressRevitWarnings, false, UserSettings.Default.Audit, centralOpen, out docOpen);
												}
												else
												{
													doc = fileOpener.OpenMovedCentralFileAsNewSingleUserProject(retypedLinkPath, UserSettings.Default.SuppressRevitWarnings, false, UserSettings.Default.Audit, centralOpen, out docOpen);
												}

												centralAlreadyOpen = centralOpen;
											}
											else
											{
												// In place, the central is opened detached with its
												// worksets preserved.
												doc = fileOpener.OpenCentralFileDirectlyOpeningLastViewedWorksets(projectFile.FileNamePathMath, true, false, false, UserSettings.Default.Audit, out docOpen, DetachFromCentralOption.DetachAndPreserveWorksets);
											}

											break;
										case TELBEZO.Revit.FileReader.WorkSharingMode.Local:
											if (saveRetypedFilesInNewFolder)
											{
												if (backupFileToNewFolder)
												{
													string localCentral;

													// The local is opened without detaching so its
													// central model path can be read. That path is then
													// mapped through the same target rule as the local,
													// to find where the central's retyped copy should
													// be.
													Document centralDoc = fileOpener.OpenLocalProjectFileOpeningLastViewedWorksets(projectFile.FileNamePathMath, UserSettings.Default.SuppressRevitWarnings, false, saveRetypedFilesInNewFolder, UserSettings.Default.Audit, true, DetachFromCentralOption.DoNotDetach, out docOpen);

													if (centralDoc != null)
													{
														ModelPath centralModelPath = centralDoc.GetWorksharingCentralModelPath();

														if (centralModelPath != null)
														{
															localCentral = GetTargetFileNameAndPath(ModelPathUtils.ConvertModelPathToUserVisiblePath(centralModelPath), saveRetypedFilesInNewFolder, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles);

															// A central selected in this run was saved to this
															// path before its locals are reached, if its save
															// succeeded, because centrals are processed first.
															if (File.Exists(localCentral))
															{
																if (!docOpen)
																{
																	centralDoc.Close(false);
																}

																// The opened local was closed above; doc now refers
																// to a new local created from the retyped central at
																// retypedLinkPath.
																doc = fileOpener.CreateNewLocalFileOpeningLastViewedWorksets(localCentral, retypedLinkPath, false, UserSettings.Default.SuppressRevitWarnings, false, saveRetypedFilesInNewFolder, UserSettings.Default.Audit, true, DetachFromCentralOption.DoNotDetach, out docOpen);
															}
															else
															{
																eventMsg = $"Unable to find central for local {projectFile.FileNameSortableLong}, skipping re-detach";
																elf.AddEvent(SeverityLevel.Warning, eventMsg);
																// Without a retyped central, the opened local itself
																// is saved, and only a warning is logged.
																doc = centralDoc;
															}
														}
														else
														{
															eventMsg = $"Unable to find central for local {projectFile.FileNameSortableLong}, skipping re-detach";

															elf.AddEvent(SeverityLevel.Warning, eventMsg);
															doc = centralDoc;
														}
													}
												}
												else
												{
													eventMsg = $"Retyping updated local {projectFile.FileNameSortableLong} in its original location...";
													elf.AddEvent(SeverityLevel.Warning, eventMsg);

													doc = fileOpener.OpenLocalProjectFileOpeningLastViewedWorksets(projectFile.FileNamePathMath, UserSettings.Default.SuppressRevitWarnings, false, saveRetypedFilesInNewFolder, UserSettings.Default.Audit, true, DetachFromCentralOption.DoNotDetach, out docOpen);
												}
											}
											else
											{
												doc = fileOpener.OpenLocalProjectFileOpeningLastViewedWorksets(projectFile.FileNamePathMath, UserSettings.Default.SuppressRevitWarnings, false, saveRetypedFilesInNewFolder, UserSettings.Default.Audit, true, DetachFromCentralOption.DoNotDetach, out docOpen);
											}

											break;
										default:
											break;
									}

									// doc stays null when an opener returned nothing or the mode
									// fell to default; this is logged Critical.
									if (doc != null)
									{
										if (!centralAlreadyOpen)
										{
											// SaveAsCentral is true only for central files, and
											// non-workshared files get no worksharing options at
											// all.
											if (saveRetypedFilesInNewFolder || prefixOrSuffixAdded)
											{
												WorksharingSaveAsOptions worksharingSaveAsOptions = null;

												if (projectFile.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Central || projectFile.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Local)
												{
													worksharingSaveAsOptions = new WorksharingSaveAsOptions();
													worksharingSaveAsOptions.SaveAsCentral = projectFile.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Central;
													worksharingSaveAsOptions.OpenWorksetsDefault = defaultWorksetConfiguration;
												}

												Common.GetModelToolsInstance(doc).SaveAs(doc, retypedLinkPath, true, username, null, worksharingSaveAsOptions, elf, false, null, true, true);

												if (!projectFile.IsOnDetachedWorkset)
												{
													retypedLinkCount++;
												}
											}
											else
											{
												WorksharingSaveAsOptions worksetSaveAsOption = null;

												if (projectFile.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Central || projectFile.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Local)
												{
													worksetSaveAsOption = new WorksharingSaveAsOptions();
													worksetSaveAsOption.SaveAsCentral = projectFile.WorkSharingMode == TELBEZO.Revit.FileReader.WorkSharingMode.Central;
													worksetSaveAsOption.OpenWorksetsDefault = defaultWorksetConfiguration;
                                                    
                                                    // Before a workshared file is saved in its own
                                                    // place, everything it holds is relinquished to its
                                                    // central.
                                                    RelinquishOptions relinquishOptions = new RelinquishOptions(true);

                                                    TransactWithCentralOptions transactOpt = new TransactWithCentralOptions();

                                                    WorksharingUtils.RelinquishOwnership(doc, relinquishOptions, transactOpt);
                                                }

                                                Common.GetModelToolsInstance(doc).SaveAs(doc, retypedLinkPath, true, username, null, worksetSaveAsOption, elf, false, null, true, true);

												if (!projectFile.IsOnDetachedWorkset)
												{
													retypedLinkCount++;
												}
											}

											// doc.PathName is read after the save. For
											// "D:\Out\Plan.rvt" the pattern is "Plan.0*.rvt",
											// which matches names like "Plan.0001.rvt". Each match
											// is still checked with IsRevitBackupFile before it is
											// deleted.
											if (UserSettings.Default.DeleteBackupProjectFiles)
											{
												string docPath = doc.PathName;

												string fileNameTemplate = Path.GetFileNameWithoutExtension(docPath) + ".0*" + Path.GetExtension(docPath);

												string[] backups = Directory.GetFiles(Path.GetDirectoryName(docPath), fileNameTemplate);

												foreach (string backup in backups)
												{
													if (FileOpenerFunctions.IsRevitBackupFile(backup))
													{
														File.Delete(backup);
													}
												}
											}
										}

										// Closed without saving once the save and the backup
										// cleanup are done, unless the opener reported docOpen.
										if (!docOpen)
										{
											doc.Close(false);
										}

										// Links are rewritten after the document is closed, on the
										// transmission data of the saved file at retypedLinkPath.
										if (revitLocal || revitCentral || appendNewTextAsPrefix || appendNewTextAsSuffix)
										{
											ProcessFileReferences(selectedProjectFilesList, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles, projectFile, retypedLinkPath, revitLocal, revitCentral, appendNewTextAsPrefix, appendNewTextAsSuffix, elf);
										}
										else if (appendNewTextAsPrefix)
										{
											RepositionFileReferences(selectedProjectFilesList, projectFile);
										}

										eventMsg = $"Finished upgrading {projectFile.FileNameSortableLong} to current Revit version {versionToRetype}";

										elf.AddEvent(SeverityLevel.Informational, eventMsg);
									}
									else
									{
										eventMsg = $"Unable to open {projectFile.FileNameSortableLong} to upgrade it";

										elf.AddEvent(SeverityLevel.Critical, eventMsg);
									}
								}
							}
							catch (Exception ex)
							{
								// Closing gets its own try, and any error from it is ignored, so
								// the original exception is the one logged.
								try
								{
									if (doc != null && !docOpen)
									{
										doc.Close(false);
									}
								}
								catch
								{ }

								// File-access exceptions get a message about read-only folders or
								// files in use, and all others log their own message. Both are
								// Critical.
								if (ex is IOException || ex is UnauthorizedAccessException)
								{
									eventMsg = $"Unable to replace file {projectFile.FileNameSortableLong} with upgraded copy, either source directory is read-only, or replacement file is being used. Check if file is open by another user or is opened in another program then rerun upgrader";
								}
								else
								{
									eventMsg = $"Unable to upgrade {projectFile.FileNameSortableLong}. Exception: {ex.Message}";
								}

								elf.AddEvent(SeverityLevel.Critical, eventMsg);
							}
						}
					}
					else
					{
						// A missing file is logged Critical and marked processed. This includes a
						// link queued from transmission data that points nowhere.
						eventMsg = $"{(projectFile.IsOnDetachedWorkset ? "DETACHED " : "")}File {projectFile.FileNameSortableLong} does not exist anywhere it could be found, skipping its upgrade...";
						elf.AddEvent(SeverityLevel.Critical, eventMsg);
					}

					// Recorded for every outcome, skips and failures included, so a path is not
					// retried in this run.
					processedFiles.Add(projectFile.FileNamePathMath);
				}

				// Reported even for entries skipped as already processed.
				OnProgress((100 * (pfNdx + 1)) / selectedProjectFilesList.Count, "Finished processing linked file");

				eventMsg = $"Finished process for linked file {selectedProjectFilesList[pfNdx]}";

				elf.AddEvent(SeverityLevel.Informational, eventMsg);
			}

			if (UserSettings.Default.ShowLog)
			{
				List<string> colsToHide = new List<string>();

				colsToHide.Add("Source Location");

				frmEventLoggingDSReport frmEvLogRep = new frmEventLoggingDSReport(Common.ActivityName, new ReportViewerSettings()
				{
					AutoHideColumnsWithNoData = true,
					EventLoggingDS = elf.EventLoggingDS,
					DefaultShortFileNameNoExtension = Common.GetLogFileNamePrefix() + "_retype_log",
					ShowSourceColumnBeforeMessage = true,
				});

				// The report is modal, so the method does not return until the user closes it.
				frmEvLogRep.ShowDialog();
			}

			// Critical rows come from refused overwrites, missing files, open failures, exceptions
			// and failed link rewrites. Warnings and informational rows do not affect the result.
			return elf.FindEventRowsBySeverity(SeverityLevel.Critical).Count == 0;
		}

		/// <summary>
		/// Wraps the values in ProgressEventArgs and returns e.Cancel as the handlers left it.
		/// </summary>
		private bool OnProgress(int Percentage, string Status)
		{
			ProgressEventArgs e = new ProgressEventArgs();

			e.Message = Status;
			e.Progress = Percentage;

			OnProgress(e);

			return e.Cancel;
		}

		/// <summary>
		/// Reads the link table of the file at its original path and appends each Revit link target
		/// to the working list without changing any reference. Absolute and server paths are used
		/// as stored; relative ones are joined to ParentFolderName, so "C:\Proj" and "Links\A.rvt"
		/// give "C:\Proj\Links\A.rvt".
		/// </summary>
		private static void RepositionFileReferences(List<ProjectFile> selectedProjectFiles, ProjectFile projectFile)
		{
            TransmissionData theLinkDocsPointingTransData = TransmissionData.ReadTransmissionData(ModelPathUtils.ConvertUserVisiblePathToModelPath(projectFile.FileNamePathMath));

            //for each model path in the data
            foreach (ElementId eid in theLinkDocsPointingTransData.GetAllExternalFileReferenceIds())
            {
                //fetch the data
                ExternalFileReference exFileRef = theLinkDocsPointingTransData.GetDesiredReferenceData(eid);

                //if it is a revit link
                if (exFileRef.ExternalFileReferenceType == ExternalFileReferenceType.RevitLink)
                {
                    if (exFileRef.PathType == PathType.Absolute || exFileRef.PathType == PathType.Server)
                    {
                        //location of that pointed to file
                        string resolvedLinkPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(exFileRef.GetPath());

                        AddTransFileToRTLList(selectedProjectFiles, resolvedLinkPath);
                    }
                    else if (exFileRef.PathType == PathType.Relative)
                    {
                        //location of the links of the doc that was the one upgraded
                        string resolvedLinkPath = Path.Combine(projectFile.ParentFolderName, ModelPathUtils.ConvertModelPathToUserVisiblePath(exFileRef.GetPath()));

						AddTransFileToRTLList(selectedProjectFiles, resolvedLinkPath);
					}
                }
			}
		}

        /// <summary>
        /// For one saved file, reads the link table of the original file and redirects each
        /// reference to its renamed or moved target. The redirected table is then written into the
        /// saved file. Revit links found on disk are queued on the working list for upgrade. NLC
        /// model base files are instead copied to their new location. Any exception is caught and
        /// logged Critical.
        /// </summary>
        private static void ProcessFileReferences(List<ProjectFile> selectedProjectFiles, string newFolderName, string targetFolder, string filePrefix, string fileSuffix, string oldText, string newText, bool replaceExistingBackupFiles, ProjectFile fileBeingRetyped, string retypedFilePath, bool revitLocal, bool revitCentral, bool appendNewTextAsPrefix, bool appendNewTextAsSuffix, EventLoggingDSFunctions efl)
		{
			try
			{
                bool prefixOrSuffixAdded = !string.IsNullOrWhiteSpace(filePrefix) || !string.IsNullOrWhiteSpace(fileSuffix) || !string.IsNullOrWhiteSpace(oldText);

                //find the file data pointed to in the orig doc (src of list of links to potentially retype)
                TransmissionData oldDocsLinksPointingData = TransmissionData.ReadTransmissionData(ModelPathUtils.ConvertUserVisiblePathToModelPath(fileBeingRetyped.FileNamePathMath));

                //find the data pointed to in the new doc (dest of list of links potentially retyped)
                ModelPath retypedModelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(retypedFilePath);
                // Only this table, from the saved file, is changed and written back; the
                // original's table is only read.
                TransmissionData newDocsLinksPointingData = TransmissionData.ReadTransmissionData(retypedModelPath);

                //fetch the list of ids of the links in the org doc
                ICollection<ElementId> links = oldDocsLinksPointingData.GetAllExternalFileReferenceIds();

                //for each of the documents these links are pointing at
                foreach (ElementId link in links)
                {
                    //fetch the data
                    ExternalFileReference dataForThePointeddDoc = oldDocsLinksPointingData.GetDesiredReferenceData(link);

                    //fetch whether it is loaded or not
                    bool refToBeLoaded = dataForThePointeddDoc.GetLinkedFileStatus() == LinkedFileStatus.Loaded;

                    string checkRel = ModelPathUtils.ConvertModelPathToUserVisiblePath(dataForThePointeddDoc.GetPath());
                    string checkAbs = ModelPathUtils.ConvertModelPathToUserVisiblePath(dataForThePointeddDoc.GetAbsolutePath());
                    // checkRel is the path as stored and checkAbs the resolved absolute path. They
                    // match when the reference is stored as a full path and differ for a relative
                    // one, so this flag picks the branch below.
                    bool doPaths_Resolve_To_SameLocation = String.Equals(checkRel, checkAbs, StringComparison.InvariantCultureIgnoreCase);

                    if (dataForThePointeddDoc.ExternalFileReferenceType == ExternalFileReferenceType.NLCModelbase)
                    {
                        // && binds tighter than ||, so this reads revitCentral ||
                        // (appendNewTextAsSuffix && prefixOrSuffixAdded).
                        if (revitCentral || appendNewTextAsSuffix && prefixOrSuffixAdded)
                        {
                            if (doPaths_Resolve_To_SameLocation)
							{
								// revitCentral is passed as the new-folder flag, so with it the
								// target goes under targetFolder. Otherwise only the file name
								// changes: prefix "X_" turns "\\srv\m\Base.rvt" into
								// "\\srv\m\X_Base.rvt".
								string targetFileKeyIsNowPointingTo = GetTargetFileNameAndPath(checkRel, revitCentral, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles);

                                // Each redirected reference keeps its path type and is loaded only
                                // if it was loaded in the original.
                                newDocsLinksPointingData.SetDesiredReferenceData(link, ModelPathUtils.ConvertUserVisiblePathToModelPath(targetFileKeyIsNowPointingTo), dataForThePointeddDoc.PathType, refToBeLoaded);

                                if (File.Exists(checkRel))
                                {
                                    // A target that already exists is kept as it is, so the
                                    // remaining links for this file are still processed.
                                    if (!File.Exists(targetFileKeyIsNowPointingTo))
                                    {
                                        File.Copy(checkRel, targetFileKeyIsNowPointingTo);
                                    }
                                    string eventMsg = $"Copied network file {checkRel} to {fileBeingRetyped.FileNameSortableLong} target folder, as only location it will now be referenced";
                                    efl.AddEvent(SeverityLevel.Informational, eventMsg);
                                    continue;
                                }

                                efl.AddEvent(SeverityLevel.Warning, $"Unable to find network file {checkRel} referenced by {fileBeingRetyped.FileNameSortableLong}, cannot copy to new folder");
                                continue;
                            }

							// For a relative reference the renamed path keeps the stored relative
							// folder. With revitCentral and keepFolderStructure false it becomes a
							// bare file name beside the saved model. Prefix "X_" turns
							// "..\Base\M.rvt" into "..\Base\X_M.rvt", or into "X_M.rvt" when
							// reduced.
							string theOldPath = checkRel;
							string renamedLinkPath = GetRenamedFilePath(theOldPath, filePrefix, fileSuffix, oldText, newText);

							if (revitCentral && !replaceExistingBackupFiles)
							{
								renamedLinkPath = Path.GetFileName(renamedLinkPath);
							}

							// Resolves the new reference against the saved file's folder:
							// "D:\Out\Plan.rvt" with "X_M.rvt" gives "D:\Out\X_M.rvt".
							string copiedLinkPath = Path.Combine(Path.GetDirectoryName(retypedFilePath), renamedLinkPath);

							newDocsLinksPointingData.SetDesiredReferenceData(link, ModelPathUtils.ConvertUserVisiblePathToModelPath(renamedLinkPath), dataForThePointeddDoc.PathType, refToBeLoaded);

							if (File.Exists(checkAbs))
							{
								// A kept relative folder such as "..\Base" may not yet exist
								// beside the saved file.
								MakeSureNewDirIsPrecedingChilddirOfFile(copiedLinkPath);
								if (!File.Exists(copiedLinkPath))
								{
									File.Copy(checkAbs, copiedLinkPath);
								}
								string eventMsg = $"Copied network file {theOldPath} to {fileBeingRetyped.FileNameSortableLong} target folder, as only location it will now be referenced";
								efl.AddEvent(SeverityLevel.Informational, eventMsg);
								continue;
							}

							efl.AddEvent(SeverityLevel.Warning, $"Unable to find network file {theOldPath} referenced by {fileBeingRetyped.FileNameSortableLong}, cannot copy to new folder");
							continue;
						}
					}

					//if it is a revit link
					if (dataForThePointeddDoc.ExternalFileReferenceType == ExternalFileReferenceType.RevitLink && (revitLocal || appendNewTextAsPrefix))
                    {
                        if (doPaths_Resolve_To_SameLocation)
                        {
                            // Without revitLocal or renaming, the reference keeps its path, but
                            // the linked file is still queued for upgrade.
                            if (revitLocal || prefixOrSuffixAdded)
                            {
                                string targetFileKeyIsNowPointingTo = GetTargetFileNameAndPath(checkRel, revitLocal, newFolderName, targetFolder, filePrefix, fileSuffix, oldText, newText, replaceExistingBackupFiles);

                                newDocsLinksPointingData.SetDesiredReferenceData(link, ModelPathUtils.ConvertUserVisiblePathToModelPath(targetFileKeyIsNowPointingTo), dataForThePointeddDoc.PathType, refToBeLoaded);
                            }

                            if (File.Exists(checkRel))
                            {
                                // A queued file goes through the whole loop, including its own
                                // link rewriting, so nested links are followed. A path the list
                                // already matches is not added again, so links that point at each
                                // other do not keep the loop growing.
                                AddTransFileToRTLList(selectedProjectFiles, checkRel);
                            }
                            else
                            { 
                                string eventMsg = $"Unable to find RVT {checkRel} referenced by {fileBeingRetyped.FileNameSortableLong}, cannot fetch for retype";

                                efl.AddEvent(SeverityLevel.Warning, eventMsg);
                            }
                        }
                        else //relative and absolute path are different
                        {
                            string fileNetworkName = checkRel;

                            if (revitLocal || prefixOrSuffixAdded)
                            {
                                // Only renaming applies here, never the target folder. The
                                // relative folder part is kept unless revitLocal with
                                // keepFolderStructure false reduces it to the file name.
                                string targetFileKeyIsNowPointingTo = GetRenamedFilePath(fileNetworkName, filePrefix, fileSuffix, oldText, newText);

                                if (revitLocal && !replaceExistingBackupFiles)
                                {
                                    targetFileKeyIsNowPointingTo = Path.GetFileName(targetFileKeyIsNowPointingTo);
                                }

                                newDocsLinksPointingData.SetDesiredReferenceData(link, ModelPathUtils.ConvertUserVisiblePathToModelPath(targetFileKeyIsNowPointingTo), dataForThePointeddDoc.PathType, refToBeLoaded);
                            }

                            if (File.Exists(checkAbs))
                            {
                                // Queued by its resolved absolute path, since checkRel is relative
                                // to the linking file's folder.
                                AddTransFileToRTLList(selectedProjectFiles, checkAbs);
                            }
                            else
                            {
                                string eventMsg = $"Unable to find RVT {checkAbs} referenced by {fileBeingRetyped.FileNameSortableLong}, cannot fetch for retype";
                                efl.AddEvent(SeverityLevel.Warning, eventMsg);
                            }
                        }
                    }
                }

                // With appendNewTextAsPrefix or appendNewTextAsSuffix alone and no renaming, no
                // reference was changed, and the table is not written.
                if (links.Count > 0 && (revitCentral || revitLocal || prefixOrSuffixAdded))
                { 
                    //force rewrite in case there was no change to data read from orig doc settings, the refences links may still have been updated
                    newDocsLinksPointingData.IsTransmitted = true;

                    TransmissionData.WriteTransmissionData(retypedModelPath, newDocsLinksPointingData);
                }
            }
		     catch (Exception ex)
			 {
				 // A failure, a failed copy included, skips this file's remaining references and
				 // leaves the saved file's table unwritten. It is logged Critical, so the run
				 // returns false.
				 efl.AddEvent(SeverityLevel.Critical, $"Unable to update file data and locations in upgraded copy of {fileBeingRetyped.FileNameSortableLong} with link upgraded files from multipre locations process. Exception message {ex.Message}");
			 }
        }

		/// <summary>
		/// Looks the path up with DoesFileNamePathMathMatch and appends a new ProjectFile only when
		/// nothing matches. It returns the found or created entry. Appending to the list the main
		/// loop iterates is what queues the file.
		/// </summary>
		private static ProjectFile AddTransFileToRTLList(List<ProjectFile> RTLFilesList, string path)
		{
			ProjectFile transdatafilePF = RTLFilesList.FirstOrDefault(spf => spf.DoesFileNamePathMathMatch(path));

			if (transdatafilePF == null)
			{
				transdatafilePF = new ProjectFile(path, true);

				RTLFilesList.Add(transdatafilePF);
			}

			return transdatafilePF;
		}

		/// <summary>
		/// With keepFolderStructure, newFolderName "C:\Proj\", file "C:\Proj\A\M.rvt" and
		/// targetFolder "D:\Out" give "D:\Out\A\M.rvt", while a file outside "C:\Proj\" lands as
		/// "D:\Out\M.rvt". Without a new folder, the result is the renamed path in its own folder.
		/// The target folder is created even when the path is only being computed.
		/// </summary>
		private static string GetTargetFileNameAndPath(string oldFile, bool saveRetypedFilesInNewFolder, string newFolderName, string targetFolder, string filePrefix, string fileSuffix, string oldText, string newText, bool keepFolderStructure)
		{
			string newFilename = GetRenamedFilePath(oldFile, filePrefix, fileSuffix, oldText, newText);

			if (saveRetypedFilesInNewFolder)
			{
				if (keepFolderStructure)
				{
					bool isUnderNewFolder;

					//rebuilds the structure below the base folder inside the target folder
					string relativePathUnderProjectStructure = MakeRelativePath(newFolderName, newFilename, out isUnderNewFolder);

					if (isUnderNewFolder)
					{
						newFilename = Path.Combine(targetFolder, relativePathUnderProjectStructure);
					}
					else
					{
						newFilename = Path.Combine(targetFolder, Path.GetFileName(newFilename));
					}
				}
				else
				{
					newFilename = Path.Combine(targetFolder, Path.GetFileName(newFilename));
				}
			}

			MakeSureNewDirIsPrecedingChilddirOfFile(newFilename);

			return newFilename;
		}

		/// <summary>
		/// Prefix "X_", suffix "_v2" and "R19" replaced by "R21" turn "C:\A\Plan_R19.rvt" into
		/// "C:\A\X_Plan_R21_v2.rvt". Replace is ordinal and case-sensitive and hits every
		/// occurrence in the name only, never in the folder or extension. A blank oldText skips the
		/// replacement.
		/// </summary>
		private static string GetRenamedFilePath(string filePath, string filePrefix, string fileSuffix, string oldText, string newText)
		{
			string fileName = Path.GetFileNameWithoutExtension(filePath);
			string extension = Path.GetExtension(filePath);
			string newFileName;

			if (string.IsNullOrWhiteSpace(oldText))
			{
				newFileName = fileName;
			}
			else
			{
				newFileName = fileName.Replace(oldText, newText);
			}

			newFileName = filePrefix + newFileName + fileSuffix + extension;

			return Path.Combine(Path.GetDirectoryName(filePath), newFileName);
		}

		/// <summary>
		/// Both paths must be absolute, since new Uri throws for relative ones; null or empty
		/// throws ArgumentNullException. MakeRelativeUri escapes characters, and UnescapeDataString
		/// turns "%20" back into a space. For file paths, forward slashes become backslashes, so
		/// "C:\Proj\" to "C:\Proj\A\M.rvt" gives "A\M.rvt".
		/// </summary>
		private static string MakeRelativePath(string fromPath, string toPath, out bool isBaseOf)
		{
			if (string.IsNullOrEmpty(fromPath))
			{
				throw new ArgumentNullException(nameof(fromPath));
			}

			if (string.IsNullOrEmpty(toPath))
			{
				throw new ArgumentNullException(nameof(toPath));
			}

			string relativePath;
			Uri fromUri = new Uri(fromPath);
			Uri toUri = new Uri(toPath);

			if (fromUri.Scheme != toUri.Scheme)
			{
				isBaseOf = false;
				relativePath = toPath;
			}
			else
			{
				Uri relativeUri = fromUri.MakeRelativeUri(toUri);
				isBaseOf = fromUri.IsBaseOf(toUri);
				relativePath = Uri.UnescapeDataString(relativeUri.ToString());

				if (toUri.IsFile)
				{
					relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
				}
			}

			return relativePath;
		}

		/// <summary>
		/// Creates the folder of the given file path, with any missing parent folders, and leaves
		/// an existing folder alone.
		/// </summary>
		private static void MakeSureNewDirIsPrecedingChilddirOfFile(string newFilePath)
		{
			string newContainingDirPath = Path.GetDirectoryName(newFilePath);

			if (!Directory.Exists(newContainingDirPath))
			{
				Directory.CreateDirectory(newContainingDirPath);
			}
		}
	}
}
