/*
 * Recomputes worksheet values for pipes and structures from each pipe's reference surface. The two
 * public routines work the same way: they lock the workbook view and collect the pipes from the
 * part property list. If any pipe lacks a reference surface, or if CheckPipeCover rejects any
 * pipe, they show the names in a DataTableReportForm built by CreateReportTable and stop without
 * writing cells. Otherwise they walk the list again and write rows, unprotecting the sheet only
 * around each write. A shared progress value is scaled to 98 and UI messages are pumped between
 * steps; the finally blocks always release the view lock.
 */
namespace TELBEZO.CIM.PipeDesigner
{
	using Autodesk.Civil.DatabaseServices;
using global::SpreadsheetGear;
using global::SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using global::Autodesk.AutoCAD.DatabaseServices;
using global::TELBEZO.CIM.PipeDesigner.Properties;
	internal partial class SpreadsheetGearFunctions
	{
		/// <summary>
		/// Walks the part properties twice: once to validate the selected pipes, and once to write
		/// structure rows and pipe rows. Every pipe is validated before any cell changes, so a
		/// failed validation leaves the worksheet untouched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UpdatePartsFromSurface(WorkbookView workbookView, List<Part> parts, List<PartProperties> partPropertiesList, bool forceUpdate = false)
		{
			try
			{
				// The lock is held for the whole method and released in finally, which also covers
				// the early returns after a report dialog.
				workbookView.GetLock();
				IRange cells = workbookView.ActiveWorksheet.Cells;
				int progress = 0;
				// The total is one initial step plus one per property, so the last row lands on
				// 98; with 3 properties the total is 4 and the values run 24, 49, 73, 98 under
				// integer division.
				int progressTotal = partPropertiesList.Count + 1;
				progress++;
				Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98 * progress / progressTotal;
				Application.DoEvents();
				List<int> pipeIndexes = new List<int>();
				List<string> failedPipes = new List<string>();
				PartType firstPartType = parts.First<Part>().PartType;
				// Converts a worksheet row into an index into parts as row * 2 - indexOffset. For
				// example, row 3 gives index 5, or index 4 when the first part has type 10. The
				// step of two matches the pipeIndex + 2 used below to reach the next pipe.
				int indexOffset = (firstPartType == (PartType)10) ? 2 : 1;
				foreach (PartProperties partProperties in partPropertiesList)
				{
					// Entries for which this returns false are treated as pipes here; the final
					// loop sends entries returning true down the Structure path instead.
					if (!partProperties.KCHHOHFJBOFNJDOAJGBNCNIFAPJEHHKLPFJE())
					{
						using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
						{
							// The cast with as yields null when the object is not a Pipe;
							// GetObject skips erased objects and opens on locked layers.
							Pipe pipe = transaction.GetObject(partProperties.MCPPJKJDKBKGOFOFHEAKJJJBBELBNDEMLKKE, OpenMode.ForRead, false, true) as Pipe;
							if (SpreadsheetGearFunctions.JKOLPFPNHBKJDEFJAKFOEGCLPEIMBHLNCGFE(pipe, transaction))
							{
								// Find matches the property's text in the sheet. If no cell
								// matches it returns null, so reading .Row throws and the outer
								// catch handles it.
								int row = cells.Find(partProperties.GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE(), null, (FindLookIn)1, (LookAt)1, (SearchOrder)0, (SearchDirection)0, true).Row;
								pipeIndexes.Add(row * 2 - indexOffset);
								if (pipe.RefSurfaceId == ObjectId.Null)
								{
									failedPipes.Add(pipe.Name);
								}
							}
						}
					}
				}
				// Only the second column list is passed, so the report has a single column of pipe
				// names.
				if (failedPipes.Count > 0)
				{
					DataTable table = SpreadsheetGearFunctions.CreateReportTable(null, failedPipes);
					Form form = new DataTableReportForm(Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4092), table);
					form.Owner = Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE;
					form.ShowDialog();
					return;
				}
				// A single read-only transaction serves every cover check, and the transaction is
				// never committed.
				using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
				{
					foreach (int pipeIndex in pipeIndexes)
					{
						Pipe pipe = parts[pipeIndex] as Pipe;
						if (!SpreadsheetGearFunctions.CheckPipeCover(transaction, pipe, parts, false))
						{
							failedPipes.Add(pipe.Name);
						}
						// Also checks the pipe two slots further on, in end-only mode, unless that
						// pipe already had a full check as one of the selected indexes or its
						// index falls past the end of parts.
						int newIndex = pipeIndex + 2;
						if (!pipeIndexes.Any((int index) => index == newIndex) && newIndex < parts.Count)
						{
							Pipe nextPipe = parts[newIndex] as Pipe;
							if (!SpreadsheetGearFunctions.CheckPipeCover(transaction, nextPipe, parts, true))
							{
								failedPipes.Add(nextPipe.Name);
							}
						}
					}
				}
				// Cover failures use a different message than missing surfaces, and the progress
				// value is set to 98 before returning.
				if (failedPipes.Count > 0)
				{
					DataTable table2 = SpreadsheetGearFunctions.CreateReportTable(null, failedPipes);
					Form form2 = new DataTableReportForm(Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4306), table2);
					form2.Owner = Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE;
					form2.ShowDialog();
					Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98;
					return;
				}
				// This second pass starts at progress 2 because the first step was already counted
				// above.
				foreach (PartProperties partProperties in partPropertiesList)
				{
					progress++;
					Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98 * progress / progressTotal;
					Application.DoEvents();
					if (partProperties.KCHHOHFJBOFNJDOAJGBNCNIFAPJEHHKLPFJE())
					{
						// Structure entries pass their own row and transaction to
						// MCHEOMHKDKPLFNEDDGAKFBILHGFNCPPFPPKL and skip the pipe branch.
						Structure structure = SpreadsheetGearFunctions.PPAFGFLAKEMMJLFOPGLEJCGKKGGMPDNFAPNG(partProperties);
						int structureRow = cells.Find(partProperties.GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE(), null, (FindLookIn)1, (LookAt)1, (SearchOrder)0, (SearchDirection)0, true).Row;
						using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
						{
							SpreadsheetGearFunctions.MCHEOMHKDKPLFNEDDGAKFBILHGFNCPPFPPKL(parts, partProperties, structure, structureRow, cells, transaction);
						}
						continue;
					}
					Pipe rowPipe = SpreadsheetGearFunctions.ONIBOAJFBMDMEGHBFBFMBAOKINIPMLIAELNH(partProperties);
					int pipeRow = cells.Find(partProperties.GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE(), null, (FindLookIn)1, (LookAt)1, (SearchOrder)0, (SearchDirection)0, true).Row;
					using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
					{
						// Protection is lifted only for the write and restored with the same
						// argument.
						workbookView.ActiveWorksheet.Unprotect(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3184));
						SpreadsheetGearFunctions.JBFNGECACOPJKHIOIACCOINADCINKOEBPPBL(parts, rowPipe, pipeRow, cells, transaction, forceUpdate);
						workbookView.ActiveWorksheet.Protect(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3184));
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including a failed Find, is handed to the shared handler with a
				// message id, and the method then returns normally.
				Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4540), null);
			}
			finally
			{
				workbookView.ReleaseLock();
				// Waits one second before pumping pending UI messages, on every exit path.
				Thread.Sleep(1000);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Builds a table with up to two string columns, adding a column only when its list is
		/// non-empty. The row count is the longer list's count, and the cells of the shorter column
		/// stay empty. When the first list is null or empty, secondColumn stays 0, so the second
		/// list fills the only column. For example, (null, {"P1","P2"}) yields one column with two
		/// rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static DataTable CreateReportTable(List<string> firstColumnValues, List<string> secondColumnValues)
		{
			int firstColumn = 0;
			int secondColumn = 0;
			DataTable dataTable = new DataTable(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4592));
			int firstCount = (firstColumnValues != null) ? firstColumnValues.Count<string>() : 0;
			int secondCount = (secondColumnValues != null) ? secondColumnValues.Count<string>() : 0;
			if (firstCount > 0)
			{
				dataTable.Columns.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4606));
				secondColumn = 1;
			}
			if (secondCount > 0)
			{
				dataTable.Columns.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4638));
			}
			int rowCount = (firstCount >= secondCount) ? firstCount : secondCount;
			for (int i = 0; i < rowCount; i++)
			{
				dataTable.Rows.Add(new object[0]);
			}
			for (int j = 0; j < firstCount; j++)
			{
				dataTable.Rows[j].SetField<string>(firstColumn, firstColumnValues.ElementAt<string>(j));
			}
			for (int k = 0; k < secondCount; k++)
			{
				dataTable.Rows[k].SetField<string>(secondColumn, secondColumnValues.ElementAt<string>(k));
			}
			return dataTable;
		}

		/// <summary>
		/// Returns false when the cover helper flags a failure or a surface lookup throws
		/// PointNotOnEntityException. Other exceptions reach the caller. In end-only mode the code
		/// runs one elevation lookup at the end picked by EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM and
		/// discards the result, so that mode returns false only when the lookup throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CheckPipeCover(Transaction transaction, Pipe pipe, List<Part> parts, bool checkEndOnly = false)
		{
			bool result;
			try
			{
				ObjectId refSurfaceId = pipe.RefSurfaceId;
				Autodesk.Civil.DatabaseServices.Surface tinSurface = transaction.GetObject(refSurfaceId, OpenMode.ForRead, false, false) as Autodesk.Civil.DatabaseServices.Surface;
				double elevationAtSTA = 0.0;
				double elevationAtEND = 0.0;
				if (checkEndOnly)
				{
					if (SpreadsheetGearFunctions.EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM(parts, pipe))
					{
						tinSurface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
					}
					else
					{
						tinSurface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
					}
				}
				else
				{
					double elevationAtSTA2 = tinSurface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
					double elevationAtEND2 = tinSurface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
					elevationAtSTA = elevationAtSTA2;
					elevationAtEND = elevationAtEND2;
				}
				if (!checkEndOnly)
				{
					bool isFail = false;
					// The center check samples with a count of 2. The interval check then runs
					// only if the center check passed, and its isFail result replaces the earlier
					// one.
					if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeCenter)
					{
						SpreadsheetGearFunctions.IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(pipe, elevationAtSTA, elevationAtEND, 2, tinSurface, pipe.Slope, out isFail);
					}
					if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeInterval && !isFail)
					{
						int interIntervalcalculate = 0;
						// The sample count is the 2D length divided by the interval, truncated; a
						// length of 47.5 with an interval of 10 gives 4.
						interIntervalcalculate = (int)(pipe.Length2D / UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.Interval);
						SpreadsheetGearFunctions.IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(pipe, elevationAtSTA, elevationAtEND, interIntervalcalculate, tinSurface, pipe.Slope, out isFail);
					}
					if (isFail)
					{
						return false;
					}
				}
				return true;
			}
			catch (Autodesk.Civil.PointNotOnEntityException)
			{
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Returns true only if the write loop ran at least once. A report, an exception or an
		/// empty pipe list all give false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool UpdatePipesFromSurface(WorkbookView workbookView, double cover, List<PartProperties> partPropertiesList, List<Part> parts)
		{
			bool result = false;
			bool result2;
			try
			{
				int progress = 0;

				// The filter accepts every entry, so this equals the list count plus one.
				int progressTotal = partPropertiesList.Where((PartProperties partProperties) => true).Count<PartProperties>() + 1;
				progress++;
				Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98 * progress / progressTotal;
				Application.DoEvents();
				workbookView.GetLock();
				List<string> failedPipes = new List<string>();
				List<Pipe> pipes = new List<Pipe>();
				foreach (PartProperties partProperties in partPropertiesList)
				{
					if (!partProperties.KCHHOHFJBOFNJDOAJGBNCNIFAPJEHHKLPFJE())
					{
						using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
						{
							Pipe pipe = transaction.GetObject(partProperties.MCPPJKJDKBKGOFOFHEAKJJJBBELBNDEMLKKE, OpenMode.ForRead, false, true) as Pipe;
							// The pipes keep the list order, and that order later decides the
							// worksheet row: pipes[i - 1] is written to row i.
							pipes.Add(pipe);
							if (pipe.RefSurfaceId == ObjectId.Null)
							{
								failedPipes.Add(pipe.Name);
							}
						}
					}
				}
				if (failedPipes.Count<string>() > 0)
				{
					DataTable table = SpreadsheetGearFunctions.CreateReportTable(null, failedPipes);
					Form form = new DataTableReportForm(Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4092), table);
					form.Owner = Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE;
					form.ShowDialog();
					Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98;
					result2 = result;
				}
				else
				{
					Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
					using (Transaction transaction2 = transaction)
					{
						foreach (Pipe pipe2 in pipes)
						{
							// Passing null for parts is enough here, because the full check never
							// reads parts.
							if (!SpreadsheetGearFunctions.CheckPipeCover(transaction2, pipe2, null, false))
							{
								failedPipes.Add(pipe2.Name);
							}
						}
						// Unlike UpdatePartsFromSurface, this check transaction is committed.
						transaction2.Commit();
					}
					if (failedPipes.Count<string>() > 0)
					{
						DataTable table2 = SpreadsheetGearFunctions.CreateReportTable(null, failedPipes);
						Form form2 = new DataTableReportForm(Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4860), table2);
						form2.Owner = Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE;
						form2.ShowDialog();
						Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98;
						result2 = result;
					}
					else
					{
						IRange cells = workbookView.ActiveWorksheet.Cells;
						for (int i = 1; i <= pipes.Count; i++)
						{
							progress++;
							Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98 * progress / progressTotal;
							Application.DoEvents();
							using (Transaction transaction3 = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
							{
								workbookView.ActiveWorksheet.Unprotect(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3184));
								try
								{
									// The design method decides whether elevations come from
									// DLBMLCAFGDDCHIPNHPLLODOELFKIPJMBEBFI or from the cover-based
									// SetPipeElevationsFromCover.
									if (MainForm.CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM == DesignMethod.SlopesMatchCrowns || MainForm.CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM == DesignMethod.SlopesMatchInverts)
									{
										SpreadsheetGearFunctions.DLBMLCAFGDDCHIPNHPLLODOELFKIPJMBEBFI(pipes[i - 1], cover, cells, i, transaction3, parts, false);
									}
									else
									{
										SpreadsheetGearFunctions.SetPipeElevationsFromCover(pipes[i - 1], cover, cells, i, transaction3, parts);
									}
								}
								catch (Exception ex)
								{
									Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5096), null);
								}
								workbookView.ActiveWorksheet.Protect(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3184));
							}
							result = true;
						}
						result2 = result;
					}
				}
			}
			catch (Exception ex2)
			{
				Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex2, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5160), null);
				result2 = false;
			}
			finally
			{
				workbookView.ReleaseLock();
				Thread.Sleep(1000);
				Application.DoEvents();
			}
			return result2;
		}

		/// <summary>
		/// Writes a pipe's start and end elevations into the given row. Each elevation is the
		/// surface elevation minus the required cover, lowered further if sampled cover along the
		/// pipe falls short. It returns without writing when the pipe has no reference surface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetPipeElevationsFromCover(Pipe pipe, double cover, IRange cells, int row, Transaction transaction, List<Part> parts)
		{
			ObjectId refSurfaceId = pipe.RefSurfaceId;
			if (refSurfaceId == ObjectId.Null)
			{
				return;
			}
			Autodesk.Civil.DatabaseServices.Surface tinSurface = transaction.GetObject(refSurfaceId, OpenMode.ForRead, false, false) as Autodesk.Civil.DatabaseServices.Surface;
			// When isForward is false, the "start" values are taken at the pipe's EndPoint and the
			// "end" values at its StartPoint.
			bool isForward = SpreadsheetGearFunctions.EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM(parts, pipe);
			double startSurface;
			double endSurface;
			if (isForward)
			{
				startSurface = tinSurface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
				endSurface = tinSurface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
			}
			else
			{
				endSurface = tinSurface.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
				startSurface = tinSurface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
			}
			double startElevation = startSurface - cover;
			double endElevation = endSurface - cover;
			// Slope is in percent, measured along the start-to-end order. With surfaces at 100 and
			// 98, cover 1.5 and length 40, the elevations are 98.5 and 96.5 and the slope is -5.0.
			double slope = (endElevation - startElevation) / pipe.Length2D * 100.0;
			List<double> covers = new List<double>();
			bool isFail = false;
			if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeCenter)
			{
				List<double> centerCovers;

				// In the reverse case the helper gets the elevations back in
				// StartPoint-to-EndPoint order with the slope negated, so its sampling follows the
				// pipe geometry.
				centerCovers = isForward ? SpreadsheetGearFunctions.IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(pipe, startElevation, endElevation, 2, tinSurface, slope, out isFail) : SpreadsheetGearFunctions.IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(pipe, endElevation, startElevation, 2, tinSurface, slope * -1.0, out isFail);

				if (centerCovers != null && centerCovers.Count > 0)
				{
					covers.AddRange(centerCovers);
				}
			}
			if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeInterval)
			{
				int intervalCount;

				intervalCount = (int)(pipe.Length2D / UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.Interval);

				List<double> intervalCovers;

				intervalCovers = isForward ? SpreadsheetGearFunctions.IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(pipe, startElevation, endElevation, intervalCount, tinSurface, slope, out isFail) : SpreadsheetGearFunctions.IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(pipe, endElevation, startElevation, intervalCount, tinSurface, slope * -1.0, out isFail);

				if (intervalCovers != null && intervalCovers.Count > 0)
				{
					covers.AddRange(intervalCovers);
				}
			}
			// Both ends drop by the largest shortfall. With cover 1.5 and a minimum sampled cover
			// of 1.2, each elevation falls by 0.3, which keeps the slope unchanged.
			if (covers.Count > 0)
			{
				double minimumCover = covers.Min();
				if (minimumCover < cover)
				{
					startElevation -= Math.Abs(cover - minimumCover);
					endElevation -= Math.Abs(cover - minimumCover);
				}
			}
			PipeMethod pipeMethod;

			pipeMethod = MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO;

			// For the crown method the written value is the computed elevation minus wall
			// thickness.
			if (pipeMethod == PipeMethod.PipeCrown)
			{
				cells[row, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = startElevation - pipe.WallThickness;
				cells[row, SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Value = endElevation - pipe.WallThickness;
				return;
			}
			PipeMethod pipeMethod2;

			pipeMethod2 = MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO;

			// The top method writes the computed elevations unchanged; any other method subtracts
			// inner diameter and wall thickness.
			if (pipeMethod2 == PipeMethod.PipeTop)
			{
				cells[row, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = startElevation;
				cells[row, SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Value = endElevation;
			}
			else
			{
				cells[row, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = startElevation - pipe.InnerDiameterOrWidth - pipe.WallThickness;
				cells[row, SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Value = endElevation - pipe.InnerDiameterOrWidth - pipe.WallThickness;
			}
		}
	}
}
