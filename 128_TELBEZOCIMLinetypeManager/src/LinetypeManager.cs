/*
 * Manages linetypes inside AutoCAD drawings. It writes linetype definitions to a temporary file
 * and loads them into a database, rebinding any layers and entities that used a linetype of the
 * same name. It also renders one-linetype previews by plotting a prepared line to an image file,
 * collects dashed linetypes from a selection in the current drawing, and scans shape-file folders
 * with a helper executable it extracts. State is static: a cached database and CMDDIA value used
 * by RestoreEnvironment, plot settings and a line id used by the preview, and a lock object shared
 * by the parallel shape-file scan. Both import paths go through a dialog first, then
 * ImportLinetypes, which calls SaveLinetypesToFile and LoadLineTypeFile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.PlottingServices;
using TELBEZO.CIM.LinetypeManager.Classes;
using TELBEZO.CIM.LinetypeManager.Properties;
using TELBEZO.CIM.LinetypeManager.Windows;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.LinetypeManager
{
	internal partial class LinetypeManager : ProgressReporter
	{
		/// <summary>
		/// Lock object that guards the shared result list while ReadShapeFiles handles each file in
		/// parallel.
		/// </summary>
		private static object _LinetypeMakerOption_readGlobalConfig;

		/// <summary>
		/// Matches strings made only of hexadecimal digits. The empty string also matches, so
		/// callers that must reject blanks check for them separately.
		/// </summary>
		internal static Regex _hexRegex = new Regex("^[0-9a-fA-F]*$");

		/// <summary>
		/// Value that RestoreEnvironment writes back to the CMDDIA system variable; the static
		/// constructor sets it to 0.
		/// </summary>
		private static object _cmdDiaValue;

		private static object _fileDiaValue;

		/// <summary>
		/// Database that RestoreEnvironment closes input on and then clears, whenever it is not
		/// null.
		/// </summary>
		private static Database _database;

		/// <summary>
		/// Lookup filled once in the static constructor; some keys map to an empty string and
		/// others to a second looked-up string.
		/// </summary>
		internal static Dictionary<string, string> paperSizes;

		internal static List<double> Scales
		{
			get
			{
				// A new list is built on every get, so a caller can modify it without affecting
				// later reads; it holds 18 values in a 1-2-5 progression from 0.01 to 5000.
				var scales = new List<double> {
					0.01, 0.02, 0.05, 0.1, 0.2, 0.5,
					1, 2, 5, 10, 20, 50,
					100, 200, 500, 1000, 2000, 5000
				};

				return scales;
			}
		}

		/// <summary>
		/// Line in the preview database whose linetype and linetype scale PreviewLinetype
		/// overwrites before each plot.
		/// </summary>
		private static ObjectId _plotLineObjectId;

		/// <summary>
		/// Plot settings passed to both BeginDocument and BeginPage when a preview is rendered.
		/// </summary>
		private static PlotInfo _plotInfo;

		private static string _autocadVarCommandPreview;

		public static string AutocadVarCommandPreview
		{
			get
			{
				return LinetypeManager._autocadVarCommandPreview;
			}
			internal set
			{
				LinetypeManager._autocadVarCommandPreview = value;
			}
		}

		public LinetypeManager()
		{
		}

		static LinetypeManager()
		{
			LinetypeManager._LinetypeMakerOption_readGlobalConfig = new object();
			LinetypeManager._cmdDiaValue = 0;
			LinetypeManager._fileDiaValue = 1;
			LinetypeManager._database = null;
			// Keys and values come from the numbered string lookup; a repeated key would make this
			// Dictionary initializer throw, failing the type initializer.
			LinetypeManager.paperSizes = new Dictionary<string, string>()
			{
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(582), string.Empty },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(598), string.Empty },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3490), string.Empty },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3514), string.Empty },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3538), string.Empty },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3562), string.Empty },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(470), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3586) },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(430), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3592) },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(450), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3598) },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3604), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3660) },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3666), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3702) },
				{ fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(482), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3708) }
			};
		}

		/// <summary>
		/// Always opens the model space record, whatever space is current. The block table is
		/// opened read-only, and only the returned record uses the requested open mode.
		/// </summary>
		internal static BlockTableRecord GetActiveSpaceBlockTableRecord(Transaction transaction, Database database, OpenMode openMode)
		{
			BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
			BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], openMode) as BlockTableRecord;
			return modelSpace;
		}

		/// <summary>
		/// Each teardown action sits in its own empty catch, so a failure while closing the
		/// database still lets CMDDIA be restored.
		/// </summary>
		internal static void RestoreEnvironment()
		{
			if (LinetypeManager._database != null)
			{
				try
				{
					LinetypeManager._database.CloseInput(true);
				}
				catch
				{
				}
				try
				{
					LinetypeManager._database = null;
				}
				catch
				{
				}
			}
			try
			{
				Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("CMDDIA", LinetypeManager._cmdDiaValue);
			}
			catch
			{
			}
		}


		/// <summary>
		/// Returns null when any step fails, because the catch swallows every exception. The
		/// finally restores the caller's working database however the method exits.
		/// </summary>
		internal static System.Drawing.Bitmap PreviewLinetype(Linetype pLinetype)
		{
			System.Drawing.Bitmap bmp = null;
			Database oldWorkingDb = HostApplicationServices.WorkingDatabase;
			try
			{
				// The preview database stays the working database for the whole import and plot.
				HostApplicationServices.WorkingDatabase = LinetypeManager.GetDatabaseForPreview();

				using (var dtoWorkingFolder = new DisposableFolder())
				{
					// Silent import with reportNew true. Single() needs exactly one id back, which
					// matches the one linetype passed in.
					var linewLinetypeId =
						LinetypeManager.ImportLinetypes(LinetypeManager.GetDatabaseForPreview(), true, true,
							new[] { pLinetype }).Single();

					using (var tr = LinetypeManager.GetDatabaseForPreview().TransactionManager.StartTransaction())
					{
						// Points the prepared line at the newly loaded linetype and gives it the
						// linetype's own scale; this is committed in its own transaction before
						// the plot starts.
						using (var ln = tr.GetObject(_plotLineObjectId, OpenMode.ForWrite) as Line)
						{
							ln.LinetypeScale = pLinetype.GetLinetypeScale();
							ln.LinetypeId = linewLinetypeId;
						}

						tr.Commit();
					}

					// The plot output file goes inside the temporary folder created above.
					var tempPreviewFilePath = Path.Combine(dtoWorkingFolder.TemporaryFolder,
						fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2574));

					using (var tr = LinetypeManager.GetDatabaseForPreview().TransactionManager.StartTransaction())
					{
						using (var pEngine = PlotFactory.CreatePublishEngine())
						{
							// Publish engine calls nest as plot, document, page, then graphics,
							// and close in reverse order; one copy is plotted to the file path
							// given.
							pEngine.BeginPlot(null, null);
							pEngine.BeginDocument(LinetypeManager._plotInfo,
								fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2594), null, 1, true,
								tempPreviewFilePath);

							PlotPageInfo pageInfo = new PlotPageInfo();
							pEngine.BeginPage(pageInfo, LinetypeManager._plotInfo, true, null);

							pEngine.BeginGenerateGraphics(null);
							pEngine.EndGenerateGraphics(null);

							// Finish the sheet
							pEngine.EndPage(null);
							pEngine.EndDocument(null);
							pEngine.EndPlot(null);
						}

						tr.Commit();
					}

					// The plotted file is read back as the result; if the cast yields null, null
					// is returned.
					bmp =
						System.Drawing.Image.FromFile(tempPreviewFilePath) as
							System.Drawing.Bitmap;
				}
			}
			catch
			{
			}
			finally
			{
				HostApplicationServices.WorkingDatabase = oldWorkingDb;
			}
			return bmp;
		}

		/// <summary>
		/// Returns the loaded ids in the same order as linetypes. If a name already exists, the
		/// layers and entities using it are recorded first, the old record is erased, the new
		/// definition is loaded, and the recorded users are rebound to it.
		/// </summary>
		private static List<ObjectId> ImportLinetypes(Database ltDb, bool isSilent, bool reportNew, params Linetype[] linetypes)
		{
			var args = new ProgressEventArgs(false, false);

			var importedLinetypeIds = new List<ObjectId>();

			using (var df = new DisposableFolder())
			{
				// The file written here holds every linetype, and LoadLineTypeFile later takes one
				// definition from it by name.
				var linetypeFile = LinetypeManager.SaveLinetypesToFile(df, reportNew, linetypes);
				using (
					Transaction transaction =
						ltDb.TransactionManager.StartTransaction())
				{
					// The layout dictionary is opened outside the try so that the finally can
					// dispose it.
					var dlayouts =
						transaction.GetObject(ltDb.LayoutDictionaryId, OpenMode.ForRead) as
							DBDictionary;
					try
					{
						using (
							var lt =
								transaction.GetObject(ltDb.LayerTableId, OpenMode.ForRead) as LayerTable)
						{
							using (
								BlockTable blockTable =
									transaction.GetObject(ltDb.BlockTableId, OpenMode.ForRead) as BlockTable)
							{
								using (var disposableList = new DisposableList<BlockTableRecord>())
								{
									// Entity owners to scan are model space plus the block record
									// of every layout whose ModelType is false.
									disposableList.Add(
										transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead)
											as BlockTableRecord);

									disposableList.AddRange(from DBDictionaryEntry ent in dlayouts
															let layout = ent.Value.GetObject(OpenMode.ForRead) as Layout
															where layout != null && !layout.ModelType
															select layout.BlockTableRecordId.GetObject(OpenMode.ForRead) as BlockTableRecord);

									var linetypeTable =
										transaction.GetObject(ltDb.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

									var i = 0;
									foreach (var linetype in linetypes)
									{
										var layersIdToChange = new List<ObjectId>();
										var toChange = new List<ObjectId>();

										// The old record has to be erased before reloading, so
										// every layer and entity bound to it is collected first.
										if (linetypeTable.Has(linetype.Name))
										{
											foreach (ObjectId layerId in lt)
											{
												using (
													var layerTableRecord =
														transaction.GetObject(layerId, OpenMode.ForRead) as
															LayerTableRecord)
												{
													if (layerTableRecord.LinetypeObjectId.Equals(linetypeTable[linetype.Name])
													)
													{
														layersIdToChange.Add(layerId);
													}
												}
											}

											// Entities are matched by comparing linetype name
											// strings, and each one is disposed after the check.
											foreach (var entity in
												from ownerId in disposableList
													from ObjectId objId in ownerId
													select objId.GetObject(OpenMode.ForRead) as Entity)
											{
												using (entity)
												{
													if (linetype.Name.Equals(entity.Linetype))
													{
														toChange.Add(entity.Id);
													}
												}
											}

											using (
												var lRecord =
													transaction.GetObject(linetypeTable[linetype.Name], OpenMode.ForWrite) as
														LinetypeTableRecord)
											{
												// After the erase and the load, linetypeTable[name]
												// is read again, so the collected entities and
												// layers point at the loaded record.
												lRecord.Erase();
											}
										}

										ltDb.LoadLineTypeFile(linetype.Name, linetypeFile.FilePath);

										// Rebinding runs only after the load, because until then
										// there is no new record to assign.
										foreach (var id in toChange)
										{
											using (var ent = id.GetObject(OpenMode.ForWrite) as Entity)
												ent.LinetypeId = linetypeTable[linetype.Name];
										}

										foreach (var id in layersIdToChange)
										{
											using (var rec = id.GetObject(OpenMode.ForWrite) as LayerTableRecord)
												rec.LinetypeObjectId = linetypeTable[linetype.Name];
										}


										importedLinetypeIds.Add(linetypeTable[linetype.Name]);

										// The percentage uses integer division: with 3 linetypes
										// the steps are 33, 66 and 100.
										if (!isSilent)
										{
											i++;

											LinetypeManager.RaiseProgressEvent(args,
												fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2614),
												fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2642), 100*i/linetypes.Length);
										}
									}
									transaction.Commit();

									// This runs only when not silent, so i here equals the number
									// of linetypes processed, and it is formatted into the final
									// message.
									if (!isSilent)
									{
										LinetypeManager.RaiseProgressEvent(args,
											string.Format(
												fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2674), i),
											string.Empty, 100);
									}
									return importedLinetypeIds;
								}
							}
						}
					}
					finally
					{
						if (dlayouts != null)
						{
							dlayouts.Dispose();
						}
					}
				}
			}
		}

		private static LinetypeFile SaveLinetypesToFile(DisposableFolder df, bool reportNew,
			params Linetype[] linetypes)
		{
			// The file name is a format string filled with a new Guid, so each call gets a
			// distinct file in the folder.
			var linetypeFile =
				new LinetypeFile(Path.Combine(df.TemporaryFolder,
					string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2756),
						Guid.NewGuid())));

			foreach (var l in linetypes)
			{
				linetypeFile.Linetypes.Add(l);
			}
			// reportNew is passed to LinetypeFile.Save unchanged.
			linetypeFile.Save(reportNew);

			return linetypeFile;
		}

		/// <summary>
		/// Returns an empty list unless the lowercased first line contains a fixed marker. Each
		/// line is split on commas and its first and last fields are skipped: "x,1F,2B,y" yields 1F
		/// and 2B, and a later line repeating 1F adds nothing.
		/// </summary>
		internal static List<string> ReadLinetypeNames(string filePath)
		{
			var result = new List<string>();

			var lines = File.ReadAllLines(filePath);
			if (lines.Length > 0 &&
				lines.First().ToLower().Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2790)))
			{
				foreach (string line in lines)
				{
					var split = line.Split(',');
					for (var i = 1; i < split.Length - 1; i++)
					{
						var s = split[i];

						// The blank check comes first because _hexRegex alone would accept an
						// empty field, such as the one between ",,".
						if (string.IsNullOrWhiteSpace(s) || !LinetypeManager._hexRegex.IsMatch(s) || result.Contains(s))
							continue;
						result.Add(s);
					}
				}
			}

			return result;
		}

        /// <summary>
        /// rootPaths is a semicolon-separated list, and empty or missing entries fail
        /// Directory.Exists and are skipped. Folders are handled one after another, and the files
        /// within a folder in parallel. A file name already collected from an earlier folder is
        /// skipped, so the first folder holding a name wins.
        /// </summary>
        internal static List<ShapeFile> ReadShapeFiles(string rootPaths)
        {
            var result = new List<ShapeFile>();

			using (var disposableFolder = new DisposableFolder())
			{
				var dumpshx = Path.Combine(disposableFolder.TemporaryFolder,
					fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2814));
				// The helper executable is written from an embedded resource into the temporary
				// folder before any file is scanned.
				File.WriteAllBytes(dumpshx, Resources.Pl_Dumpshx);

				foreach (var rootPath in rootPaths.Split(';'))
				{
					if (Directory.Exists(rootPath))
					{
						Parallel.ForEach(
							Directory.GetFiles(rootPath,
								fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2840), SearchOption.TopDirectoryOnly),
                            (shapeFilePath) =>
							{
								// Names are lowercased, so the duplicate check across folders
								// ignores case.
								var fileName = Path.GetFileName(shapeFilePath).ToLower();
								ShapeFile existing;
								// Reads of the shared list take the same lock as the writes
								// further down.
								lock (LinetypeManager._LinetypeMakerOption_readGlobalConfig)
								{
									existing = result.FirstOrDefault(sf => sf.Name.Equals(fileName));
								}
								if (existing != null)
									return;

								var destPath = Path.Combine(disposableFolder.TemporaryFolder, fileName);
								// The helper works on a copy in the temporary folder; an existing
								// copy is overwritten.
								File.Copy(shapeFilePath, destPath, true);

								var unsshpx = Path.Combine(disposableFolder.TemporaryFolder,
									Path.GetFileNameWithoutExtension(fileName) +
									fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9996));

								bool success = false;
								int attempts = 0;
								// Allows up to 10 attempts. Only a COMException triggers a retry,
								// after 50 ms; any other exception ends the loop with success
								// still true. A run lasting past 20 seconds is killed without a
								// retry.
								while (!success && attempts < 10)
								{
									success = true;
									attempts++;

									try
									{
										var dumpshxInfo = new ProcessStartInfo();
										dumpshxInfo.CreateNoWindow = true;
										dumpshxInfo.RedirectStandardOutput = true;
										dumpshxInfo.UseShellExecute = false;
										dumpshxInfo.FileName = dumpshx;
										dumpshxInfo.WindowStyle = ProcessWindowStyle.Hidden;
										dumpshxInfo.Arguments = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10008) +
																unsshpx + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10020) +
																destPath + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(400);

										using (var process = Process.Start(dumpshxInfo))
										{
											process.WaitForExit((int)TimeSpan.FromSeconds(20).TotalMilliseconds);

											if (!process.HasExited)
											{
												process.Kill();
											}
										}
									}
									catch (Exception ex)
									{
										if (ex is COMException)
										{
											Thread.Sleep(50);
											success = false;
										}
									}
								}

								// If the output file is missing, this shape file is skipped
								// without any report.
								if (File.Exists(unsshpx))
								{
									var descRows = new List<string>();

									try
									{
										foreach (var line in File.ReadAllLines(unsshpx))
										{
											// Each marker-prefixed line is split after the prefix.
											// The first part must parse as a number and the last
											// must be hex, so "1,41" adds 41. A single line
											// failing either check clears all rows and stops,
											// dropping the whole file.
											if (line.StartsWith(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(340)))
											{
												var parts = line.Substring(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(340).Length).Split(',');
												double idx;
												if (double.TryParse(parts.First(), out idx) &&
													LinetypeManager._hexRegex.IsMatch(parts.Last()))
												{
													descRows.Add(parts.Last());
												}
												else
												{
													//invalid characters
													descRows.Clear();
													break;
												}
											}
										}

										if (descRows.Count > 0)
										{
											// Rows are sorted before the ShapeFile is built, and a
											// file with no valid rows is not added.
											descRows.Sort();
											lock (LinetypeManager._LinetypeMakerOption_readGlobalConfig)
											{
												result.Add(new ShapeFile(fileName, descRows));
											}
										}
									}
									catch (IOException)
									{
									}
								}
							});
					}
				}
			}
            // Parallel completion order varies, so the list is sorted by name to give a stable
            // result.
            result = result.OrderBy(sf => sf.Name).ToList();
			return result;
		}

		/// <summary>
		/// Encodes the bitmap as BMP in memory. OnLoad makes the image decode fully during EndInit,
		/// so the stream can be disposed when the using ends.
		/// </summary>
		internal static System.Windows.Media.Imaging.BitmapImage BitmapToImageSource(System.Drawing.Bitmap bitmap)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
				ms.Position = 0;

				var result = new System.Windows.Media.Imaging.BitmapImage();
				result.BeginInit();
				result.StreamSource = ms;
				result.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
				result.EndInit();

				return result;
			}
		}

		/// <summary>
		/// Does nothing unless the selection prompt returns OK. It then collects the distinct
		/// dashed linetypes used by the selected entities, runs the import and correction dialogs,
		/// and merges the outcome into pLTFile.
		/// </summary>
		internal static void ImportFromDWG(LinetypeFile pLTFile, Window ownerWindow)
		{
			var importList = new List<ImportedLinetype>();
			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
			PromptSelectionOptions prSO = new PromptSelectionOptions();
			ProgressEventArgs cancelArgs = new ProgressEventArgs(true, false);

			PromptSelectionResult selRes = doc.Editor.GetSelection(prSO);
			if (selRes.Status == PromptStatus.OK)
			{
				using (Transaction tr = doc.TransactionManager.StartTransaction())
				{
					var lltoAdd = new List<ObjectId>();
					foreach (SelectedObject selObj in selRes.Value)
					{
						ObjectId lID = ObjectId.Null;
						using (DBObject dbO = tr.GetObject(selObj.ObjectId, OpenMode.ForRead))
						{
							Entity ent = dbO as Entity;
							if (ent != null)
							{
								// For each entity, a linetype whose name equals the first fixed
								// name is replaced by its layer's linetype, and one equal to the
								// second fixed name is ignored; otherwise the entity's own
								// linetype is used. In every case only a record with at least one
								// dash is taken.
								if (!ent.LinetypeId.Equals(ObjectId.Null))
								{
									using (LinetypeTableRecord ltr = tr.GetObject(ent.LinetypeId, OpenMode.ForRead) as LinetypeTableRecord)
									{
										if (ltr.Name.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2854)))
										{
											using (LinetypeTableRecord clayerLt = tr.GetObject(((LayerTableRecord)tr.GetObject(ent.LayerId, OpenMode.ForRead)).LinetypeObjectId, OpenMode.ForRead) as LinetypeTableRecord)
											{
												if (clayerLt.NumDashes > 0)
												{
													lID = clayerLt.Id;
												}
											}
										}
										else if (!ltr.Name.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2872)))
										{
											if (ltr.NumDashes > 0)
											{
												lID = ltr.Id;
											}
										}
									}
								}
							}
						}

						// Ids are deduplicated, so several entities sharing a linetype produce one
						// entry.
						if (!lID.Equals(ObjectId.Null) && !lltoAdd.Contains(lID))
						{
							lltoAdd.Add(lID);
						}
					}

					foreach (var id in lltoAdd)
					{
						// ImportedLinetype entries are built before the commit, inside the
						// transaction that read the ids.
						importList.Add(new ImportedLinetype(doc, id));
					}

					tr.Commit();
				}
				if (importList.Count > 0)
				{
					List<ImportedLinetype> res;
					// An empty list (import window not confirmed) or no checked non-cancelled
					// entry ends the loop. Otherwise the correction window receives the
					// non-cancelled entries, and the import window reopens until the correction
					// window returns true.
					do
					{
						res = GetLinetypeImportList(ownerWindow, importList,
							pLTFile.Linetypes.Select(l => l.Name).ToList());
						if (res.Count == 0)
						{
							break;
						}

						if (res.Where(lt => lt.Status != ImportedLinetype.STATUS_CANCELLED).All(lt => !lt.IsChecked))
						{
							break;
						}
					} while (!GetCorrectionListAndProceed(ownerWindow,
						res
						.Where(lt => lt.Status != ImportedLinetype.STATUS_CANCELLED)
						.ToList()));

					LinetypeManager.RaiseProgressEvent(cancelArgs,
						fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2890),
						fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2642), 1);

					int i = 0;
					// New entries are appended, and corrections replace the same-named linetype at
					// its index so list order is kept. Progress is 100*i/res.Count, so 4 entries
					// give 25, 50, 75 and 100; when res is empty the body never runs.
					foreach (var lt in res)
					{
						if (lt.Status == ImportedLinetype.STATUS_ADD_NEW)
						{
							pLTFile.Linetypes.Add(lt);
						}
						else if (lt.Status == ImportedLinetype.STATUS_CORRECT_EXISTING)
						{
							int idx = pLTFile.Linetypes.IndexOf(pLTFile.GetLinetype(lt.Name));
							pLTFile.Linetypes.RemoveAt(idx);
							pLTFile.Linetypes.Insert(idx, lt);
						}

						i++;
						LinetypeManager.RaiseProgressEvent(cancelArgs, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2890),
							fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2642), 100*i/res.Count);
					}

					LinetypeManager.RaiseProgressEvent(cancelArgs,
						string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2918), i),
						string.Empty, 100);
				}
				else
				{
					// Shown when no selected entity uses a dashed linetype.
					MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3010), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3122), MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			}
		}

		private static bool GetCorrectionListAndProceed(Window pParentWindow, List<ImportedLinetype> pList)
		{
            // ShowDialog returns a nullable bool, and null counts as false.
            return new LinetypeCorrectionWindow(pList) { Owner = pParentWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog().GetValueOrDefault();
		}

		private static List<ImportedLinetype> GetLinetypeImportList(Window pOwneWindow, List<ImportedLinetype> pLinetypes, List<string> pIgnoreList)
		{
			var linetypeImportWindow = new ImportLinetypeWindow(pLinetypes, pIgnoreList) { Owner = pOwneWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            var res = linetypeImportWindow.ShowDialog();

            // An unconfirmed dialog yields an empty list, which ImportFromDWG treats as a signal
            // to stop.
            return res.GetValueOrDefault() ? linetypeImportWindow.Linetypes : new List<ImportedLinetype>();
		}

		/// <summary>
		/// Turns each linetype into a dialog entry from its code and CodeLine2, then shows the
		/// import window with the current drawing's linetype names. Every entry not marked
		/// cancelled is then loaded into the drawing, and a failure is shown in a message box
		/// instead of being thrown.
		/// </summary>
		internal static void ImportLinetypes(Window ownerWindow, List<Linetype> linetypesToCorrect)
		{
			if (linetypesToCorrect.Count > 0)
			{
				var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;

				var existingInTable = new List<string>();

				using (Transaction tr = doc.TransactionManager.StartTransaction())
				{
					LinetypeTable lTable =
						tr.GetObject(doc.Database.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

					var i = 0;
					// Collects the name of every record in the current drawing's linetype table.
					foreach (ObjectId id in lTable)
					{
						using (var ltype = tr.GetObject(id, OpenMode.ForRead) as LinetypeTableRecord)
						{
							existingInTable.Add(ltype.Name);
						}
						i++;
					}

					tr.Commit();
				}

				var linetypeListAll = GetLinetypeImportList(ownerWindow,
					linetypesToCorrect.Select(lt => new ImportedLinetype(lt.GetCode(), lt.CodeLine2)).ToList(),
					existingInTable);

				var linetypeList = linetypeListAll.Where(lt => lt.Status != ImportedLinetype.STATUS_CANCELLED).ToArray();

				if (linetypeList.Length > 0)
				{
					try
					{
						// isSilent is false here, so a progress event is raised for each linetype
						// and once more at the end.
						LinetypeManager.ImportLinetypes(doc.Database, false, false, linetypeList);
					}
					catch (Exception ex)
					{
						MessageBox.Show(
							fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3152) + ex.Message +
							fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3214),
							fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3434),
							MessageBoxButton.OK, MessageBoxImage.Hand);
					}
				}
			}
		}
	}
}
