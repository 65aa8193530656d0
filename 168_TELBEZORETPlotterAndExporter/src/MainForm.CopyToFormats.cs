/*
 * Saves the plot and export configuration to a file the user picks, validates one form setting,
 * and manages a two-level tree. In that tree, the top-level nodes are export formats tagged with a
 * Guid, and their children are views tagged with a DataRow. Format nodes are located by converting
 * node text back to an ExportFormat. The copy and merge methods add view rows under target format
 * nodes through ViewRowUtils.AddViewRow, gather warnings into an EventLoggingDS, and show them in
 * one dialog when showMessages is true. AddWildcardViewSearch builds a wildcard search row from a
 * dialog and reopens that dialog when the row clashes with a data constraint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.PlotterAndExporter
{
	internal partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows the save dialog prefilled with the current name and sets cancelled to true only if
		/// the user cancels. On success, it writes the dataset and retitles the form.
		/// configFileName is set before the write, so a failed save of a configuration that had no
		/// name resets the name to empty. A configuration that already had a name keeps the newly
		/// chosen name. The exception is rethrown either way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveConfigurationAs(out bool cancelled)
		{
			cancelled = false;
			// Captured before the dialog changes anything, so the catch block knows whether the
			// configuration was unnamed when the call began.
			bool wasUnnamed = string.IsNullOrWhiteSpace(configFileName);
			saveConfigDialog.FileName = configFileName;
			if (saveConfigDialog.ShowDialog(this) == DialogResult.Cancel)
			{
				cancelled = true;
				return;
			}
			try
			{
				configFileName = saveConfigDialog.FileName;
				// The whole dataset is reached through the table that owns plotAndExportConfigRow,
				// so every table in it is saved, not just the configuration row.
				TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS dataSet = (TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS)((DataRow)plotAndExportConfigRow).Table.DataSet;
				// Changes are accepted only after the write returns, so a failed save leaves the
				// pending changes in place.
				plotterAndExporterDataFunctions.SavePlotterAndExporterDS(dataSet, configFileName);
				((DataSet)dataSet).AcceptChanges();
				// The title is the product description, then a fixed text, then the file name
				// without its folder or extension. For example, "C:\cfg\plots.xml" contributes
				// "plots".
				Text = Common.GetProductDescription() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4250) + Path.GetFileNameWithoutExtension(configFileName);
			}
			catch
			{
				// Rethrown after the name reset so the caller still sees the original failure.
				if (wasUnnamed)
				{
					configFileName = string.Empty;
				}
				throw;
			}
		}
		
		/// <summary>
		/// Checks whether the replacement text for invalid file characters is a valid file-name
		/// ending and logs an error if it is not. Returns false when any error was logged. The
		/// dialog appears only when showMessages is true and at least one error or warning exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidateSettings(bool showMessages)
		{
			bool isValid = true;
			// A fresh log is created on each call, so the counts below reflect only this
			// validation.
			EventLoggingDSFunctions eventLog = new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);
			if (!Common.IsValidFileNameEnding(tbxReplaceInvalidFileCharsWith.Text))
			{
				string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36698), tbxReplaceInvalidFileCharsWith.Text);
				eventLog.AddEvent(new SeverityLevel?(SeverityLevel.Error), message);
			}
			if (eventLog.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
			{
				isValid = false;
			}
			if (showMessages)
			{
				if (eventLog.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0 || eventLog.EventLoggingDS.GetEventCount(SeverityLevel.Warning) > 0)
				{
					frmErrorsOrWarnings errorsForm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(eventLog.EventLoggingDS, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75796), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75822), false, true, false, false, false, null));
					errorsForm.ShowDialog(this);
				}
			}
			return isValid;
		}
		
		/// <summary>
		/// Walks the format nodes and then their direct children, writing each child's position
		/// within its parent into a column of the child's DataRow tag. For example, the third view
		/// under a format gets 2. Children without a DataRow tag are skipped. A failed write is
		/// swallowed so the remaining nodes are still updated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateViewSortIndexes()
		{
			NodeEnumerator formatNodes = outputFormatsControl.Nodes.GetEnumerator();
			try
			{
				while (((DisposableObjectEnumeratorBase)formatNodes).MoveNext())
				{
					NodeEnumerator viewNodes = formatNodes.Current.Nodes.GetEnumerator();
					try
					{
						while (((DisposableObjectEnumeratorBase)viewNodes).MoveNext())
						{
							UltraTreeNode viewNode = viewNodes.Current;
							DataRow row = ((SubObjectBase)viewNode).Tag as DataRow;
							try
							{
								if (row != null)
								{
									row[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(78378)] = viewNode.Index;
								}
							}
							catch
							{
							}
						}
					}
					finally
					{
						// Disposed in finally, as foreach would do, so the enumerator is released
						// even if the loop throws.
						IDisposable innerDisposable = viewNodes as IDisposable;
						if (innerDisposable != null)
						{
							innerDisposable.Dispose();
						}
					}
				}
			}
			finally
			{
				IDisposable outerDisposable = formatNodes as IDisposable;
				if (outerDisposable != null)
				{
					outerDisposable.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Returns the first top-level node whose text converts to the requested format, or null. A
		/// node whose text cannot be converted throws inside the loop, and that node is simply
		/// skipped. result is never reassigned, so the final return is always null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UltraTreeNode FindExportFormatNode(ExportFormat format)
		{
			UltraTreeNode result = null;
			NodeEnumerator enumerator = outputFormatsControl.Nodes.GetEnumerator();
			try
			{
				while (((DisposableObjectEnumeratorBase)enumerator).MoveNext())
				{
					UltraTreeNode node = enumerator.Current;
					try
					{
						ExportFormat nodeFormat = ExportFormatFromNodeText(node.Text);
						if (format == nodeFormat)
						{
							return node;
						}
					}
					catch
					{
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			return result;
		}
		
		/// <summary>
		/// For each format that has a node, adds the nodes through AddNodesToFormat with messages
		/// suppressed, then merges that call's log into one dataset. The user therefore sees at
		/// most one combined dialog. Formats with no node are skipped silently, and an empty format
		/// list returns an empty log.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EventLoggingDS MergeNodeResultsForFormats(List<UltraTreeNode> nodes, List<ExportFormat> formats, bool showMessages)
		{
			EventLoggingDS formatResult;
			EventLoggingDS mergedLog = new EventLoggingDS();
			foreach (ExportFormat format in formats)
			{
				UltraTreeNode formatNode = FindExportFormatNode(format);
				if (formatNode != null)
				{
					formatResult = AddNodesToFormat(nodes, formatNode, false);
					((DataSet)mergedLog).Merge((DataSet)formatResult);
				}
			}
			if (showMessages)
			{
				if (mergedLog.GetEventCount(SeverityLevel.Error) > 0 || mergedLog.GetEventCount(SeverityLevel.Warning) > 0)
				{
					frmErrorsOrWarnings errorsForm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(mergedLog, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75796), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75822), false, true, false, false, false, null));
					errorsForm.ShowDialog(this);
				}
			}
			return mergedLog;
		}
		
		/// <summary>
		/// Works like MergeNodeResultsForFormats but takes the format nodes directly, so no text
		/// lookup happens. Null entries in the list are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EventLoggingDS MergeNodeResultsForFormatNodes(List<UltraTreeNode> nodes, List<UltraTreeNode> formatNodes, bool showMessages)
		{
			EventLoggingDS formatResult;
			EventLoggingDS mergedLog = new EventLoggingDS();
			foreach (UltraTreeNode formatNode in formatNodes)
			{
				if (formatNode != null)
				{
					formatResult = AddNodesToFormat(nodes, formatNode, false);
					((DataSet)mergedLog).Merge((DataSet)formatResult);
				}
			}
			if (showMessages)
			{
				if (mergedLog.GetEventCount(SeverityLevel.Error) > 0 || mergedLog.GetEventCount(SeverityLevel.Warning) > 0)
				{
					frmErrorsOrWarnings errorsForm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(mergedLog, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75796), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75822), false, true, false, false, false, null));
					errorsForm.ShowDialog(this);
				}
			}
			return mergedLog;
		}
		
		/// <summary>
		/// Works like MergeNodeResultsForFormats but adds the nodes through
		/// AddDraggedViewsToExportNode instead of AddNodesToFormat.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EventLoggingDS MergeSecondaryNodeResultsForFormats(List<UltraTreeNode> nodes, List<ExportFormat> formats, bool showMessages)
		{
			EventLoggingDS formatResult;
			EventLoggingDS mergedLog = new EventLoggingDS();
			foreach (ExportFormat format in formats)
			{
				UltraTreeNode formatNode = FindExportFormatNode(format);
				if (formatNode != null)
				{
					formatResult = AddDraggedViewsToExportNode(nodes, formatNode, false);
					((DataSet)mergedLog).Merge((DataSet)formatResult);
				}
			}
			if (showMessages)
			{
				if (mergedLog.GetEventCount(SeverityLevel.Error) > 0 || mergedLog.GetEventCount(SeverityLevel.Warning) > 0)
				{
					frmErrorsOrWarnings errorsForm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(mergedLog, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75796), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75822), false, true, false, false, false, null));
					errorsForm.ShowDialog(this);
				}
			}
			return mergedLog;
		}
		
		/// <summary>
		/// Copies each view node under each target format's node. A view whose text already matches
		/// a child of that format is skipped with a warning. Otherwise, the view's row values are
		/// read using its source format, a new row is added for the target format, and a tree node
		/// mirroring the source node is created. A ConstraintException becomes a warning and the
		/// loop continues; any other exception stops the copy. The log is returned whether or not
		/// it was shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EventLoggingDS CopyViewsToFormats(List<UltraTreeNode> viewNodes, List<ExportFormat> targetFormats, bool showMessages)
		{
			EventLoggingDSFunctions eventLog = null;
			bool alreadyExists = false;
			eventLog = new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);
			string formatDisplayName = string.Empty;
			DataRow sourceRow = null;
			string viewName = null;
			string viewId = null;
			int viewTypeValue;
			int sortIndex;
			bool firstOption;
			bool secondOption;
			bool thirdOption;
			int? viewTypeFilter = default(int?);
			int? secondaryFilter = default(int?);
			bool searchFlag;
			string wildcardPattern = string.Empty;
			bool patternOption = false;
			string criteriaText = string.Empty;
			bool firstCriteriaOption = false;
			bool secondCriteriaOption = false;
			string extraText = string.Empty;
			DataRow newRow = null;
			foreach (ExportFormat targetFormat in targetFormats)
			{
				formatDisplayName = ExportFormatUtils.GetDisplayName(targetFormat);
				UltraTreeNode formatNode = FindExportFormatNode(targetFormat);
				if (formatNode != null)
				{
					foreach (UltraTreeNode viewNode in viewNodes)
					{
						// Reset for every view, so one duplicate does not block the views that
						// follow.
						alreadyExists = false;
						Guid parentId;
						NodeEnumerator existingNodes = formatNode.Nodes.GetEnumerator();
						try
						{
							while (((DisposableObjectEnumeratorBase)existingNodes).MoveNext())
							{
								UltraTreeNode existingNode = existingNodes.Current;
								// The comparison is exact and case-sensitive. The loop does not
								// stop at the first match, so each matching child adds its own
								// warning.
								if (existingNode.Text == viewNode.Text)
								{
									string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(78400), existingNode.Text, formatDisplayName);
									eventLog.AddEvent(new SeverityLevel?(SeverityLevel.Warning), message);
									alreadyExists = true;
								}
							}
						}
						finally
						{
							IDisposable disposable = existingNodes as IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}
						if (!alreadyExists)
						{
							// The source format is taken from the view's parent node text, and the
							// target format node's Tag must be a Guid and the view's Tag a DataRow,
							// or the casts throw.
							ExportFormat sourceFormat = ExportFormatFromNodeText(viewNode.Parent.Text);
							parentId = (Guid)((SubObjectBase)formatNode).Tag;
							sourceRow = (DataRow)((SubObjectBase)viewNode).Tag;
							// Every out value comes from the source row as interpreted for the
							// source format, and is then reused unchanged for the target format.
							ViewRowUtils.GetViewRowData(sourceFormat, sourceRow, out viewName, out viewId, out viewTypeValue, out sortIndex, out firstOption, out secondOption, out thirdOption, out viewTypeFilter, out secondaryFilter, out searchFlag, out wildcardPattern, out patternOption, out criteriaText, out firstCriteriaOption, out secondCriteriaOption, out extraText);
							try
							{
								// The row is added before the tree node is built, so when the row
								// is rejected no orphan node appears in the tree.
								newRow = ViewRowUtils.AddViewRow(plotAndExportConfigRow, targetFormat, viewName, viewId, viewTypeValue, sortIndex, firstOption, secondOption, thirdOption, viewTypeFilter, secondaryFilter, searchFlag, wildcardPattern, patternOption, criteriaText, firstCriteriaOption, secondCriteriaOption, extraText, parentId);
								UltraTreeNode newNode = new UltraTreeNode();
								newNode.Text = viewNode.Text;
								((SubObjectBase)newNode).Tag = newRow;
								string newGuid = Guid.NewGuid().ToString();
								// Drops as many trailing characters as a Guid string has (36) and
								// appends a fresh Guid, keeping the source key's prefix. For
								// example, a key of "V_" plus an old Guid becomes "V_" plus a new
								// one. A key shorter than 36 characters makes Substring throw.
								string newKey = ((KeyedSubObjectBase)viewNode).Key.Substring(0, ((KeyedSubObjectBase)viewNode).Key.Length - newGuid.Length);
								newKey += newGuid;
								((KeyedSubObjectBase)newNode).Key = newKey;
								formatNode.Nodes.Add(newNode);
								// The format node is expanded only when it is collapsed, so an
								// already open branch is left as it is.
								if (!formatNode.Expanded)
								{
									formatNode.ExpandAll();
								}
								// The checked state is copied after the node is added to the tree.
								newNode.CheckedState = viewNode.CheckedState;
							}
							catch (ConstraintException)
							{
								// A duplicate row detected by the dataset is reported as a warning
								// rather than an error, and copying continues with the next view.
								string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(78542), viewName, formatNode.Text);
								eventLog.AddEvent(new SeverityLevel?(SeverityLevel.Warning), message);
							}
							catch (Exception)
							{
								throw;
							}
						}
					}
				}
			}
			if (showMessages)
			{
				if (eventLog.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0 || eventLog.EventLoggingDS.GetEventCount(SeverityLevel.Warning) > 0)
				{
					frmErrorsOrWarnings errorsForm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(eventLog.EventLoggingDS, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75796), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75822), false, true, false, false, false, null));
					errorsForm.ShowDialog(this);
				}
			}
			return eventLog.EventLoggingDS;
		}
		
		/// <summary>
		/// Asks for a wildcard search and adds it as a checked child of formatNode. Cancelling the
		/// dialog adds nothing. formatNode's Tag must be a Guid, or the cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddWildcardViewSearch(UltraTreeNode formatNode, frmAddEditWildcardViewSearch searchDialog)
		{
			ExportFormat format = ExportFormatFromNodeText(formatNode.Text);
			Guid formatId = (Guid)((SubObjectBase)formatNode).Tag;
			int sortIndex;
			bool firstOption;
			bool secondOption;
			bool thirdOption;
			string viewId;
			TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS dataSet;
			UltraTreeNode newNode;
			Autodesk.Revit.DB.ViewType viewType;
			string viewTypeName;
			string errorCaption;
			string errorMessage;
			bool? noBool = default(bool?);
			int? noInt = default(int?);
			// Only a first call arrives with no dialog, so the dialog is built in add mode with
			// empty defaults. A retry passes the same dialog back, keeping what the user typed.
			if (searchDialog == null)
			{
				ExportFormat dialogFormat = format;
				RevitDocumentFunctions documentFunctions = revitFunctions;
				bool isNew = true;
				noBool = default(bool?);
				bool? initialFlag = noBool;
				noInt = default(int?);
				int? initialViewType = noInt;
				noInt = default(int?);
				searchDialog = new frmAddEditWildcardViewSearch(dialogFormat, documentFunctions, isNew, null, initialFlag, initialViewType, noInt, default(bool?), null, false, string.Empty, false, false, string.Empty);
			}
			if (searchDialog.ShowDialog(this) == DialogResult.Cancel)
			{
				return;
			}
			// These defaults apply to every wildcard row; only sortIndex is changed later, based
			// on the format.
			sortIndex = 0;
			firstOption = true;
			secondOption = true;
			thirdOption = false;
			viewId = string.Empty;
			dataSet = (TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS)((DataRow)plotAndExportConfigRow).Table.DataSet;
			newNode = new UltraTreeNode();
			((KeyedSubObjectBase)newNode).Key = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(78684) + Guid.NewGuid().ToString();
			newNode.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4268) + searchDialog.GetSearchTextDescription();
			// The view type is DrawingSheet when the search targets sheets. Otherwise it is the
			// dialog's view type if one was chosen, and it stays Undefined when none was chosen.
			viewType = Autodesk.Revit.DB.ViewType.Undefined;
			if (searchDialog.GetSearchForSheets())
			{
				viewType = Autodesk.Revit.DB.ViewType.DrawingSheet;
			}
			else
			{
				noInt = searchDialog.GetViewType();
				if (noInt.HasValue)
				{
					noInt = searchDialog.GetViewType();
					viewType = (Autodesk.Revit.DB.ViewType)noInt.Value;
				}
			}
			// The default name is used when the view type is Undefined. Otherwise the dashboard's
			// display name is used, or the enum name when the dashboard has no row for that type.
			viewTypeName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8434);
			if (viewType != Autodesk.Revit.DB.ViewType.Undefined)
			{
				TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewType);
				if (viewTypeRow != null)
				{
					viewTypeName = viewTypeRow.DisplayName;
				}
				else
				{
					viewTypeName = viewType.ToString();
				}
			}
			// The message is prepared before the insert but is shown only if the row is rejected
			// by a constraint.
			errorCaption = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(78706);
			errorMessage = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(78746), searchDialog.GetSearchText(), viewTypeName, ExportFormatUtils.GetDisplayName(format));
			// The sort index is the current row count of that format's view table, placing the new
			// search last. For example, three existing PDF rows give index 3. Any format not
			// listed throws.
			switch (format)
			{
			case ExportFormat.Printer:
				sortIndex = dataSet.ExportPrinterView.Count;
				break;
			case ExportFormat.PDF:
				sortIndex = dataSet.ExportPDFView.Count;
				break;
			case ExportFormat.DWG:
				sortIndex = dataSet.ExportDWGView.Count;
				break;
			case ExportFormat.DXF:
				sortIndex = dataSet.ExportDXFView.Count;
				break;
			case ExportFormat.DGN:
				sortIndex = dataSet.ExportDGNView.Count;
				break;
			case ExportFormat.DWF_DWFx:
				sortIndex = dataSet.ExportDWFDWFxView.Count;
				break;
			case ExportFormat.Navisworks:
				sortIndex = dataSet.ExportNavisworksView.Count;
				break;
			case ExportFormat.IFC:
				sortIndex = dataSet.ExportIFCView.Count;
				break;
			case ExportFormat.FBX:
				sortIndex = dataSet.ExportFBXView.Count;
				break;
			default:
				throw new Exception(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(78950), format.ToString()));
			}
			try
			{
				// The view id is a new Guid string, since a wildcard search is not tied to an
				// existing view.
				viewId = Guid.NewGuid().ToString();
				DataRow newRow = ViewRowUtils.AddViewRow(plotAndExportConfigRow, format, searchDialog.GetSearchText(), viewId, (int)viewType, sortIndex, firstOption, secondOption, thirdOption, searchDialog.GetViewType(), searchDialog.GetViewDiscipline(), searchDialog.GetCaseSensitiveSearch(), searchDialog.GetSearchTextDescription(), searchDialog.GetWildcardFilterByRevisionSequences(), searchDialog.GetWildcardRevisionCustomSequences(), searchDialog.GetWildcardRevisionHighestIssued(), searchDialog.GetWildcardRevisionHighestDefined(), searchDialog.GetWildcardFilterByParameters_searching(false), formatId);
				((SubObjectBase)newNode).Tag = newRow;
			}
			catch (ConstraintException)
			{
				// After the error is shown, the same dialog is reopened recursively so the user
				// can correct the search. The return keeps this failed attempt from adding a node.
				// Cancelling in a retry ends the chain.
				MessageBox.Show(this, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				AddWildcardViewSearch(formatNode, searchDialog);
				return;
			}
			catch
			{
				throw;
			}
			// Reached only after the row was stored, so the tree never shows a search without a
			// matching row.
			formatNode.Nodes.Add(newNode);
			formatNode.ExpandAll();
			newNode.CheckedState = CheckState.Checked;
		}
	}
}
