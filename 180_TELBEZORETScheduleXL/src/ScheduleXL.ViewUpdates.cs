/*
 * Sets up and tears down the Revit views and schedules that hold imported spreadsheet content.
 * Static helpers choose each cell's border line styles and text formatting from GraphicsOptions,
 * and ApplyTextOverrides decides which option group feeds ApplyTextStyle. PrepareScheduleField
 * empties a schedule down to one added field and a single header cell, and can first capture the
 * old header cell sizes. ClearViewContents removes drawn elements from a view. Both then prune
 * view types that use the view as their default template and that no element uses. The update and
 * import entry points hand their lists to the modal progress dialog, and UpdateSelectedViews
 * deletes existing Revit views inside one transaction group, handling the active view in a
 * separate step.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// Methods for schedule spreadsheet layout and ScheduleXL view updates.
    /// </summary>
    partial class ScheduleXL
    {
        // Sets the border line styles of a cell according to its position
        // and the graphics options.
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private static void SetCellBorderStyle(bool isLeftEdge, bool isRightEdge, bool isTopEdge, bool isBottomEdge,
            bool isSectionTop, CellBorderStyle borderStyle, RowType type, GraphicsOptions options,
            ElementId inheritEID, ElementId outlineEID, ElementId gridEID)
        {
            // When DrawAllGrid is set, the cell's incoming border style is fully overwritten. The
            // outline and grid ids fall back to InvalidElementId (no line) when their option is
            // off.
            if (options.DrawAllGrid)
            {
                ElementId el = (options.Outline) ? outlineEID : ElementId.InvalidElementId;
                ElementId gl = (options.Gridlines) ? gridEID : ElementId.InvalidElementId;

                // Title/header.
                if (type == RowType.CustomTitle)
                {
                    // Custom titles get only a bottom line, in the outline style or none if
                    // Outline is off. The other three sides are cleared whatever the cell's
                    // position.
                    borderStyle.TopLineStyle = ElementId.InvalidElementId;
                    borderStyle.LeftLineStyle = ElementId.InvalidElementId;
                    borderStyle.RightLineStyle = ElementId.InvalidElementId;
                    borderStyle.BottomLineStyle = el;

                    return;
                }

                // Data doesn't use outline for colored lines (and, gods forbid, someone might
                // use outline AND use the color in border style).  So for data, use grid
                // lines.
                gl = (type == RowType.Data || options.UseGridLinesInTitleAndHeaders) ? gl : el;

                // Outer edges take the outline style and inner sides take the grid style. For
                // non-data rows without UseGridLinesInTitleAndHeaders, the grid style was just
                // replaced by the outline style. Example: with both options on and that flag off,
                // a header cell in mid-table gets outlineEID on all four sides, while a data cell
                // in the same spot gets gridEID on all four.
                borderStyle.LeftLineStyle = (isLeftEdge) ? el : gl;
                borderStyle.RightLineStyle = (isRightEdge) ? el : gl;
                // The first row of a section is drawn with an outline top unless grid lines are
                // requested for titles and headers.
                borderStyle.TopLineStyle = (isTopEdge || (isSectionTop && !options.UseGridLinesInTitleAndHeaders)) ? el : gl;
                borderStyle.BottomLineStyle = (isBottomEdge) ? el : gl;

                return;
            }

            // Only do borders if told to do so...if we're here, the overall
            // gridlines are off.  Otherwise we'd be up above.
            if (!options.DrawCellBorders)
            {
                // With both grid drawing and cell borders off, every side is cleared.
                borderStyle.LeftLineStyle = ElementId.InvalidElementId;
                borderStyle.RightLineStyle = ElementId.InvalidElementId;
                borderStyle.TopLineStyle = ElementId.InvalidElementId;
                borderStyle.BottomLineStyle = ElementId.InvalidElementId;
            }
            else
            {
                // Check options and replace each set line style with the
                // cell border line style.
                if (!string.Equals(options.CellBorderLinesStyle, ScheduleXL.InheritBorderStyleName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only sides that already carry a line style are switched to inheritEID, and
                    // empty sides stay empty. When the option equals InheritBorderStyleName in any
                    // letter case, the existing styles are left unchanged.
                    if (borderStyle.LeftLineStyle != ElementId.InvalidElementId)
                    {
                        borderStyle.LeftLineStyle = inheritEID;
                    }

                    if (borderStyle.RightLineStyle != ElementId.InvalidElementId)
                    {
                        borderStyle.RightLineStyle = inheritEID;
                    }

                    if (borderStyle.TopLineStyle != ElementId.InvalidElementId)
                    {
                        borderStyle.TopLineStyle = inheritEID;
                    }

                    if (borderStyle.BottomLineStyle != ElementId.InvalidElementId)
                    {
                        borderStyle.BottomLineStyle = inheritEID;
                    }
                }
            }
        }


        /// <summary>
        /// Picks at most one option group by row type and forwards it, and the early returns make
        /// the first match win. Header and title rows are restyled only when both their
        /// spreadsheet-rows flag and their font-override flag are on. Any other row type, or a row
        /// whose flags are off, keeps its current text formatting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private static void ApplyTextOverrides(TableCell cell,
            List<RevitTextNoteType> TextStyles, RowType type, GraphicsOptions options)
        {
            // Data -- user overriding values
            if (type == RowType.Data && options.ValuesTextFontOverride)
            {
                ApplyTextStyle(cell, TextStyles,
                    options.ValuesTextTypeName, options.ValuesTextFontName, 
                    options.ValuesTextFontSize, options.ValuesTextFontBold,
                    options.ValuesTextFontItalic, options.ValuesTextFontUnderlined,
                    options.ValuesTextFontColorR, options.ValuesTextFontColorG,
                    options.ValuesTextFontColorB, options.ApplyFontColors);

                return;
            }

            // Headers...follow rows from spreadsheet VS check to force spreadsheet formatting
            // instead
            if (type == RowType.Header && 
                options.UseSpreadsheetRowsForColumnHeaderText && 
                options.HeaderTextFontOverride)
            {
                ApplyTextStyle(cell, TextStyles,
                    options.HeaderTextTypeName, options.HeaderTextFontName,
                    options.HeaderTextFontSize, options.HeaderTextFontBold,
                    options.HeaderTextFontItalic, options.HeaderTextFontUnderlined,
                    options.HeaderTextFontColorR, options.HeaderTextFontColorG,
                    options.HeaderTextFontColorB, options.ApplyFontColors);

                return;
            }

            // Titles -- also follow rows from spreadsheet VS check to force spreadsheet
            // formatting instead of global title options
            if (type == RowType.Title && 
                options.UseSpreadsheetRowsForTitleText &&
                options.TitleRowsTextFontOverride)
            {
                ApplyTextStyle(cell, TextStyles,
                    options.TitleRowsTextTypeName, options.TitleRowsTextFontName,
                    options.TitleRowsTextFontSize, options.TitleRowsTextFontBold,
                    options.TitleRowsTextFontItalic, options.TitleRowsTextFontUnderlined,
                    options.TitleRowsTextFontColorR, options.TitleRowsTextFontColorG,
                    options.TitleRowsTextFontColorB, options.ApplyFontColors);

                return;
            }

            // Custom titles
            if (type == RowType.CustomTitle && options.UseCustomTitleText)
            {
                // Custom titles need only UseCustomTitleText; no separate font-override flag is
                // checked.
                ApplyTextStyle(cell, TextStyles, 
                    options.TitleCustomTextTypeName, options.TitleCustomTextFontName, 
                    options.TitleCustomTextFontSize, options.TitleCustomTextFontBold,
                    options.TitleCustomTextFontItalic, options.TitleCustomTextFontUnderlined,
                    options.TitleCustomTextFontColorR, options.TitleCustomTextFontColorG,
                    options.TitleCustomTextFontColorB, options.ApplyFontColors);
            }
        }


        /// <summary>
        /// A named text note type takes precedence over the explicit font values. If typeName is
        /// non-blank and found in TextStyles, the cell takes that type's name and settings, and the
        /// fontName, size and style arguments are ignored. A blank name, or one that is not found,
        /// falls through to the explicit values and clears the cell's type name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private static void ApplyTextStyle(TableCell cell,
            List<RevitTextNoteType> TextStyles, string typeName, string fontName,
            double fontSize, bool fontBold, bool fontItalic, bool fontUnderline,
            int fontColorR, int fontColorG, int fontColorB, bool colorEnabled)
        {
            CellInteriorStyle cis = cell.GetInteriorStyle();

            if (!string.IsNullOrWhiteSpace(typeName))
            {
                // Has custom text note type been found?
                RevitTextNoteType note = RevitTextNote.FindType(TextStyles, typeName);
                if (note != null)
                {
                    // Yes
                    cell.TextTypeName = typeName;
                    cis.FontName = note.FontName;
                    // The two paths convert size differently. The note type's TextSize goes
                    // through NoteSizeToCellFontSize, while an explicit size is read as points,
                    // converted to feet, then to a cell font size.
                    cis.FontSize = ScheduleXL.NoteSizeToCellFontSize(note.TextSize);
                    cis.Bold = note.Bold;
                    cis.Italic = note.Italic;
                    cis.Underline = note.Underline;

                    // Colour is copied only when colorEnabled is set; otherwise the font colour is
                    // left as it was.
                    if (colorEnabled)
                    {
                        cis.FontColor = new Color(note.Color.R,
                            note.Color.G, note.Color.B);
                    }
                    return;
                }
            }

            // Not a type, so use overrides.
            cell.TextTypeName = string.Empty;
            cis.FontName = fontName;
            cis.FontSize = ScheduleXL.ToCellFontSize(ScheduleXL.PointsToFeet(fontSize));
            cis.Bold = fontBold;
            cis.Italic = fontItalic;
            cis.Underline = fontUnderline;

            if (colorEnabled)
            {
                // The int components are cast to byte, so they are expected to lie in 0–255.
                cis.FontColor = new Color((byte)fontColorR,
                    (byte)fontColorG, (byte)fontColorB);
            }
        }


        
        // Find or create a new schedule field to use for schedule spreadsheet layout
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ScheduleField PrepareScheduleField(ViewSchedule viewSchedule,
            out List<double> columnWidths, out List<double> rowHeights)
        {
            // The out lists are always assigned, even when nothing is captured.
            columnWidths = new List<double>();
            rowHeights = new List<double>();

            TableSectionData tsd = GetSectionData(viewSchedule, SectionType.Header);
            // Header sizes are read before the header is trimmed below. The product test skips a
            // header that is empty or holds a single cell, such as 1×1 or 0 columns.
            if (UserSettings.GetDefault().MaintainScheduleCellSizesInUpdates && 
                tsd.NumberOfColumns * tsd.NumberOfRows > 1)
            {
                for (int i = 0; i < tsd.NumberOfColumns; i++)
                {
                    columnWidths.Add(tsd.GetColumnWidth(i));
                }
                for (int i = 0; i < tsd.NumberOfRows; i++)
                {
                    rowHeights.Add(tsd.GetRowHeight(i));
                }
            }

            // Fields, filters and sort/group settings are all cleared, so the single field added
            // below replaces any earlier schedule content.
            viewSchedule.Definition.ClearFields();
            viewSchedule.Definition.ClearFilters();
            viewSchedule.Definition.ClearSortGroupFields();

            List<SchedulableField> schedulableFields = viewSchedule.Definition.GetSchedulableFields().ToList<SchedulableField>();
            // A non-parameter field is picked by name in the order "Image", "Type", "Level".
            // Failing those, any field whose ParameterId is invalid is used. Names are compared
            // case-sensitively with ==.
            SchedulableField sf = schedulableFields.FirstOrDefault(x => x.ParameterId == ElementId.InvalidElementId && x.GetName(viewSchedule.Document) == "Image");
            
            if (null == sf)
            {
                sf = schedulableFields.FirstOrDefault(x => x.ParameterId == ElementId.InvalidElementId && x.GetName(viewSchedule.Document) == "Type");
            }
            if (null == sf)
            {
                sf = schedulableFields.FirstOrDefault(x => x.ParameterId == ElementId.InvalidElementId && x.GetName(viewSchedule.Document) == "Level");
            }
            if (null == sf)
            {
                sf = schedulableFields.FirstOrDefault(x => x.ParameterId == ElementId.InvalidElementId);
            }

            // The added field gets an empty column heading.
            ScheduleField sf2 = viewSchedule.Definition.AddField(sf);
            sf2.ColumnHeading = string.Empty;

            List<ScheduleFilter> filters = new List<ScheduleFilter>();
            // Both filters target the added field with an empty comparison value, and SetFilters
            // replaces the definition's filter list with them.
            filters.Add(new ScheduleFilter(sf2.FieldId, ScheduleFilterType.GreaterThan, string.Empty));
            filters.Add(new ScheduleFilter(sf2.FieldId, ScheduleFilterType.GreaterThanOrEqual, string.Empty));

            viewSchedule.Definition.SetFilters(filters);

            // tsd still refers to the header section here. Removing column 0 and row 0 repeatedly
            // shrinks it to one column and one row, and the last cell is cleared if any remains.
            // Example: a 3×4 header loses two columns and three rows.
            while (tsd.NumberOfColumns > 1)
            {
                tsd.RemoveColumn(0);
            }
            while (tsd.NumberOfRows > 1)
            {
                tsd.RemoveRow(0);
            }
            if ((tsd.NumberOfColumns * tsd.NumberOfRows) > 0)
            {
                tsd.ClearCell(0, 0);
            }

            // InvalidElementId on all four borders means no line. The BorderLineStyle override
            // flag is turned on so these border values take effect.
            TableCellStyle tableCellStyle = new TableCellStyle();
            tableCellStyle.BorderBottomLineStyle = ElementId.InvalidElementId;
            tableCellStyle.BorderLeftLineStyle = ElementId.InvalidElementId;
            tableCellStyle.BorderRightLineStyle = ElementId.InvalidElementId;
            tableCellStyle.BorderTopLineStyle = ElementId.InvalidElementId;

            TableCellStyleOverrideOptions omfg;
            omfg = tableCellStyle.GetCellStyleOverrideOptions();
            omfg.BorderLineStyle = true;
            tableCellStyle.SetCellStyleOverrideOptions(omfg);

            // This border-free style goes to the body section, not the header trimmed above.
            tsd = GetSectionData(viewSchedule, SectionType.Body);
            tsd.SetCellStyle(tableCellStyle);

            // Like the edits above, this needs an open transaction. It prunes unused view types
            // whose default template is this schedule.
            ScheduleXL.DeleteUnusedViewTypes(viewSchedule.Document, viewSchedule.Id);

            return sf2;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private static void DeleteUnusedViewTypes(Document doc)
        {
            // Wraps the pruning in its own transaction named after the executing assembly. Passing
            // InvalidElementId selects view family types that have no default template.
            using (Transaction t = new Transaction(doc))
            {
                t.Start(Assembly.GetExecutingAssembly().GetName().Name);
                ScheduleXL.DeleteUnusedViewTypes(doc, ElementId.InvalidElementId);
                t.Commit();
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DeleteUnusedViewTypes(Document doc, ElementId viewId)
        {
            // Candidates are the view family types whose default template is viewId. The second
            // query collects the type id of every non-type element in the document, and Except
            // keeps the candidates that no element uses. ToList runs both lazy queries before
            // Delete changes the document. The caller must already hold an open transaction.
            IEnumerable<ElementId> viewTypesUsedByViews = GetViewTypesWithDefaultTemplate(doc, viewId).Select(x => x.Id);
            IEnumerable<ElementId> allViewTypes = new FilteredElementCollector(doc).WhereElementIsNotElementType().Select(x => x.GetTypeId());
            doc.Delete(viewTypesUsedByViews.Except(allViewTypes).ToList());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        private static IEnumerable<Element> GetViewTypesWithDefaultTemplate(Document doc, ElementId viewId)
        {
            return new FilteredElementCollector(doc).WhereElementIsElementType().Where(x =>
            {
                ViewFamilyType vft = x as ViewFamilyType;
                // Element types that are not ViewFamilyType are excluded. The result is lazy and
                // re-runs the collector each time it is enumerated.
                return (null != vft && viewId == vft.DefaultTemplateId);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearViewContents(View view)
        {
            // Collects only elements visible in this view: text notes, elements in the Lines
            // category, filled regions, raster images and import instances.
            FilteredElementCollector el = new FilteredElementCollector(view.Document, view.Id);

            ElementFilter filter = new LogicalOrFilter(new List<ElementFilter>()
                    { new ElementClassFilter(typeof(TextNote)),
                        new ElementCategoryFilter(BuiltInCategory.OST_Lines),
                        new ElementClassFilter(typeof(FilledRegion)),
                        new ElementCategoryFilter(BuiltInCategory.OST_RasterImages),
                        new ElementClassFilter(typeof(ImportInstance)) }
            );

            // Ids are gathered into a list before deletion, so the collector is not enumerated
            // while the document changes. The caller must hold an open transaction.
            ICollection<ElementId> toDelete = el.WherePasses(filter).Select(x => x.Id).ToList();
            view.Document.Delete(toDelete);

            // Also removes unused view types that name this view as their default template.
            ScheduleXL.DeleteUnusedViewTypes(view.Document, view.Id);
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TableSectionData GetSectionData(ViewSchedule viewSchedule, SectionType type)
        {
            return viewSchedule.GetTableData().GetSectionData(type);
        }


        // Helper methods

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProcessResult UpdateViews(Document doc, List<ScheduleXLView> SpreadsheetList)
        {
            // An empty list returns Complete without showing the dialog.
            ProcessResult result = ProcessResult.Complete;

            if (SpreadsheetList.Count > 0)
            {
                // The dialog runs modally and its result is returned. Here its last argument is
                // false, while UpdateAllViews passes true.
                frmProgress fP = new frmProgress(doc, SpreadsheetList, false);
                fP.ShowDialog();
                result = fP.GetResult();
            }
            return result;
        }


        /// <summary>
        /// Performs the import operation through the progress dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProcessResult ImportSegments(Document doc, SpreadsheetGear.IWorkbook iWorkbook, List<SpreadsheetSegmentProperties> ssList,
            ViewType viewType, GraphicsOptions graphicsOptions, string insertType, bool constrainViewScale, ScheduleXLView ssView)
        {
            ProcessResult result = ProcessResult.Complete;

            if (ssList.Count > 0)
            {
                // Constraining the view scale blanks insertType before it reaches the dialog.
                if (constrainViewScale)
                {
                    insertType = string.Empty;
                }

                frmProgress fP = new frmProgress(doc, iWorkbook, ssList, graphicsOptions, viewType, insertType, ssView);
                
                fP.ShowDialog();
                result = fP.GetResult();
            }

            return result;
        }


        /// <summary>
        /// Updates all ScheduleXL views in the project.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateAllViews(Document doc)
        {
            // clientLicMgr may be set by CheckLicense through ref. The finally block disposes it,
            // including after the unlicensed early return and after a caught exception.
            LicenseManager clientLicMgr = null;

            try
            {
                Common.InitializeDocument(doc);

                // Get a list of all spreadsheet views in project
                List<ScheduleXLView> RevitSpreadsheetList = ScheduleXL.GetScheduleXLViews(doc, true).Where(x => 
                !x.IsParsed).ToList();

                // Views whose IsParsed is true are dropped. The license is checked only when at
                // least one view remains, so a project with none never prompts.
                if (RevitSpreadsheetList.Count > 0)
                {
                    bool unlocked = false;
                    Common.CheckLicense(ref clientLicMgr, ref unlocked, null);

                    // Without a license, a dialog is shown and no view is updated.
                    if (!unlocked)
                    {
                        new TaskDialog("Feature Not Licensed")
                        {
                            MainInstruction = "A license is required.",
                            MainContent = "ScheduleXL Revit must be licensed to update this worksheet external data."
                        }.Show();
                        return;
                    }

                    frmProgress fP = new frmProgress(doc, RevitSpreadsheetList, true);
                    fP.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in a dialog and are not rethrown.
                Common.ShowError(ex, "Export To All ScheduleXL Views Error", null);
            }
            finally
            {
                if (null != clientLicMgr)
                {
                    clientLicMgr.Dispose();
                    clientLicMgr = null;
                }
            }

            return;
        }


        /// <summary>
        /// Update select ScheduleXL views
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateSelectedViews(Document doc, List<ScheduleXLView> SpreadsheetList)
        {
            // The transactions below are grouped so that Assimilate commits them as one undo step.
            using (TransactionGroup tg = new TransactionGroup(doc))
            {
                try
                {
                    // IsUpdating stays set for the whole operation. It is reset after the
                    // try/catch, so it is also cleared after a caught error.
                    App.IsUpdating = true;
                    // If the group fails to start, nothing is deleted.
                    if (tg.Start("Update Selection ScheduleXL Views") == TransactionStatus.Started)
                    {
                        // Determine the active view (if any)...need to handle specially...
                        UIDocument uiDoc = Common.GetActiveUIDocument();
                        bool activeViewPresent = false;

                        // Delete all spreadsheet segments that are to be re-created.
                        // Close out transaction quickly when done.
                        using (Transaction t = new Transaction(doc))
                        {
                            if (t.Start("Update Selection ScheduleXL Views") == TransactionStatus.Started)
                            {
                                foreach (ScheduleXLView sv in SpreadsheetList)
                                {
                                    // Walks each spreadsheet's views from last to first and
                                    // deletes each view's element. A view matching the active view
                                    // is skipped and only flagged. Deletion does not remove
                                    // entries from sv.Views.
                                    for (int i = sv.Views.Count - 1; i >= 0; i--)
                                    {
                                        ScheduleXLRevitViewData vd = sv.Views[i];

                                        // Always bypass the active view
                                        if ((null != uiDoc) && (uiDoc.ActiveView.Id.IntegerValue == vd.Id))
                                        {
                                            activeViewPresent = true;
                                            continue;
                                        }

                                        ElementId eid = vd.GetElementId();
                                        doc.Delete(eid);
                                    }
                                }

                                t.Commit();
                            }
                        }

                        // Delete the active view's element, if need be.
                        if (activeViewPresent)
                        {
                            // ReleaseActiveView gets the UI document. Any non-null id it returns
                            // is deleted in its own transaction, after the bulk deletion has
                            // committed.
                            ElementId eid = ReleaseActiveView(uiDoc);
                            if (null != eid)
                            {
                                using (Transaction t = new Transaction(doc))
                                {
                                    if (t.Start("Recreate Active ScheduleXL Sheet") == TransactionStatus.Started)
                                    {
                                        doc.Delete(eid);
                                        t.Commit();
                                    }
                                }
                            }
                        }

                        // Opens its own transaction inside the group. It prunes view types that
                        // have no default template and that no element uses.
                        ScheduleXL.DeleteUnusedViewTypes(doc);

                        tg.Assimilate();
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Rolling back undoes every transaction in the group. A failure during
                        // rollback is ignored so that the original error is still reported.
                        tg.RollBack();
                    }
                    catch { }
                    Common.ShowError(ex, "Update Selected ScheduleXL Views Error", null);
                }
                App.IsUpdating = false;
            }
            return;
        }
    }
}
