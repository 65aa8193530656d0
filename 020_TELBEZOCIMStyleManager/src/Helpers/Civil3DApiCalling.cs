/*
 * Reads Civil 3D styles from the active drawing, or from a DWG file on disk, into flat StyleInfo
 * rows, and writes edited values back to one style found by its handle. Reading goes through
 * FindNoneCategory, which resets IdCounter and then calls a fixed sequence of per-category
 * collectors. The row builders (AlignmentStyle, AlignmentLabelSetStyle and TableStyleFunction)
 * open objects through the static trans field, so they work only while a caller's transaction is
 * stored there. Writing goes through three ApplySingleMultiple overloads, for plain, label and
 * table styles. Each parses string values, sets only the properties that differ and commits its
 * own transaction.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media.Media3D;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TableStyle = Autodesk.Civil.DatabaseServices.Styles.TableStyle;

namespace TELBEZO.CIM.StyleManager.Helpers
{
    partial class Civil3DApiCalling
    {
        #region Variables
        /// <summary>
        /// Transaction shared with the row builders, which call trans.GetObject without receiving a
        /// transaction. GetStylesList and GetExternalStylesList assign it in their using
        /// statements, so it is only usable while one of those blocks is running; afterwards it
        /// refers to a disposed transaction.
        /// </summary>
        static Transaction trans;
        /// <summary>
        /// The text, criteria and checkbox fields below are static, so every caller shares one copy
        /// and the values persist from one command to the next until something overwrites them.
        /// </summary>
        public static string TxtFindTextBox;
        public static string TxtAddText;
        public static string TxtReplaceTextBox;
        public static string TxtAddTextBox;
        public static string CmbAddTextCombo;
        public static string MatchByCmbBox;
        public static string SearchCriteria;
        public static string AddCriteria;
        public static List<string> CategoryCheckList;
        public static List<string> CategoryCheckedList;
        public static ActionEnum action;
        public static ActionEnumAddSection actionAdd;
        public static bool NameChecked = false;
        public static bool DescriptionChecked = false;
        public static bool CreatedByChecked = false;
        public static bool NameAddChecked = false;
        public static bool DescriptionAddChecked = false;
        public static bool CreatedByAddChecked = false;
        public static bool MatchCaseChecked = false;
        internal static List<StyleInfo> StyleInfoList;
        /// <summary>
        /// Starts as Apply until a caller changes it.
        /// </summary>
        public static CompareMode CompareMode = CompareMode.Apply;
        #endregion
        /// <summary>
        /// Static initializers run once, when the class is first used, so Doc and Db keep the
        /// drawing that was active at that moment. The methods below read MdiActiveDocument again
        /// on each call instead and follow whichever drawing is active then.
        /// </summary>
        internal static Document Doc = Application.DocumentManager.MdiActiveDocument;
        internal static Database Db = Doc.Database;
        /// <summary>
        /// Running number for StyleInfo.IndexNo. Each row builder pre-increments it and
        /// FindNoneCategory resets it to 0, so the first row of a listing gets IndexNo 1.
        /// </summary>
        public static int IdCounter = 0;

        #region Get Style List
        /// <summary>
        /// Opens a read transaction on the active drawing, stores it in trans so the builders can
        /// use it, and returns the rows that FindNoneCategory adds. The transaction is never
        /// committed, because nothing is modified and disposing it simply ends it.
        /// </summary>
        internal static List<StyleInfo> GetStylesList()
        {
            List<StyleInfo> styleList = new List<StyleInfo>();

            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using (trans = db.TransactionManager.StartTransaction())
            {
                // The Civil document comes from CivilApplication.ActiveDocument while db comes
                // from the AutoCAD document manager; both normally refer to the same active
                // drawing.
                FindNoneCategory(CivilApplication.ActiveDocument, styleList);
                // These two calls receive only the database and not styleList, so whatever they
                // find does not reach the returned list through this method.
                FindLabelStyles(db);
                FindTableStyles(db);

            }
            trans.Dispose();
            return styleList;
        }

        #endregion

        #region Get ExternalStyle List
        /// <summary>
        /// Lists styles from a DWG file without opening it in the editor. Only FindNoneCategory
        /// runs here, so the rows come from the same category collectors used for the active
        /// drawing.
        /// </summary>
        public static List<StyleInfo> GetExternalStylesList(string filePath)
        {
            List<StyleInfo> styleList = new List<StyleInfo>();
            try
            {
                // The arguments are buildDefaultDrawing false and noDocument true. They create an
                // empty database not tied to any editor document, which ReadDwgFile then fills;
                // the using block closes the file when done.
                using (var externalDatabase = new Database(false, true))
                {
                    // OpenForReadAndAllShare lets the file be read even while another session has
                    // it open. A missing, locked or invalid file throws here and lands in the
                    // catch below.
                    externalDatabase.ReadDwgFile(filePath, FileOpenMode.OpenForReadAndAllShare, false, null);
                    using (trans = externalDatabase.TransactionManager.StartTransaction())
                    {
                        // CivilDocument.GetCivilDocument wraps the external database, so the
                        // collectors read styles from the file rather than from the active
                        // drawing.
                        FindNoneCategory(CivilDocument.GetCivilDocument(externalDatabase), styleList);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the source path and not rethrown. The caller then
                // receives the rows collected so far, which is an empty list when the file read
                // itself fails.
                Commands.auth.FileLogger.Log(ex.Message, "Commands | GetExternalStylesList | Source path: " + filePath);
            }
            return styleList;
        }
        #endregion

        #region ApplySingleMultiple
        /// <summary>
        /// Writes name, description and author back to the style whose handle is given. Any
        /// exception, such as a bad handle or a non-style object, skips Commit, so nothing is saved;
        /// the exception is logged and passed on to the caller.
        /// </summary>
        internal static void ApplySingleMultiple(
            string selectedHandleId,
            string name,
            string description,
            string createby)
        {
            try
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    // Writes the resolved ObjectId to the trace output. The handle string is
                    // parsed as a decimal number, which matches StyleInfo.Id (Handle.Value as
                    // decimal) and not HandleId ("H" plus hex). For example, Id "677" gives Handle
                    // 677 (hex 2A5), but "H2A5" makes Convert.ToInt64 throw.
                    Trace.WriteLine(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0));

                    StyleBase laEdit = trans.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0), OpenMode.ForWrite) as StyleBase;
                    // Each property is assigned only when it differs from the stored value, so
                    // fields the user did not change are not written.
                    if (laEdit.Name != name)
                    {
                        laEdit.Name = name;
                    }
                    if (laEdit.Description != description)
                    {
                        laEdit.Description = description;
                    }
                    if (laEdit.CreateBy != createby)
                    {
                        laEdit.CreateBy = createby;
                    }
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                Commands.auth.FileLogger?.Log(ex.Message, "Commands | ApplySingleMultiple | Handle: " + selectedHandleId);
                throw;
            }
        }

        /// <summary>
        /// Label-style overload with the same flow as the one above, plus label and
        /// plan-readability values passed as strings. Convert.ToBoolean accepts "True" or "False"
        /// in any case and returns false for null. A value such as "" or "yes" throws
        /// FormatException, which rolls back the whole edit because Commit is never reached.
        /// </summary>
        internal static void ApplySingleMultiple(
            string selectedHandleId,
            string name,
            string description,
            string createby,
            string labelvisibility,
            string textstyle,
            string layer,
            string orientationReference,
            string forcedInsertion,
            string forceInsideCurve,
            string planReadable,
            string readabilityBias,
            string flipAnchorsWithText)
        {
            try
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    Trace.WriteLine(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0));

                    // If the handle names something other than a LabelStyle, "as" yields null and
                    // the first property access throws. That exception is logged and rethrown with
                    // nothing committed.
                    LabelStyle laEdit = trans.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0), OpenMode.ForWrite) as LabelStyle;
                    if (laEdit.Name != name)
                    {
                        laEdit.Name = name;
                    }
                    if (laEdit.Description != description)
                    {
                        laEdit.Description = description;
                    }
                    if (laEdit.CreateBy != createby)
                    {
                        laEdit.CreateBy = createby;
                    }

                    if (laEdit.Properties.Label.Visibility.Value != Convert.ToBoolean(labelvisibility))
                    {
                        laEdit.Properties.Label.Visibility.Value = Convert.ToBoolean(labelvisibility);
                    }
                    // Text style and layer are compared and stored as raw names. A layer value
                    // carrying the apostrophe prefix that AlignmentLabelSetStyle adds for
                    // digit-leading names would be stored with that apostrophe as part of the
                    // name.
                    if (laEdit.Properties.Label.TextStyle.Value != textstyle)
                    {
                        laEdit.Properties.Label.TextStyle.Value = textstyle;
                    }
                    if (laEdit.Properties.Label.Layer.Value != layer)
                    {
                        laEdit.Properties.Label.Layer.Value = layer;
                    }
                    if (laEdit.Properties.PlanReadability.PlanReadable.Value != Convert.ToBoolean(planReadable))
                    {
                        laEdit.Properties.PlanReadability.PlanReadable.Value = Convert.ToBoolean(planReadable);
                    }
                    if (laEdit.Properties.PlanReadability.PlanReadableBias.Value != Convert.ToDouble(readabilityBias))
                    {
                        laEdit.Properties.PlanReadability.PlanReadableBias.Value = Convert.ToDouble(readabilityBias);
                    }
                    if (laEdit.Properties.PlanReadability.FlipAnchorsWithText.Value != Convert.ToBoolean(flipAnchorsWithText))
                    {
                        laEdit.Properties.PlanReadability.FlipAnchorsWithText.Value = Convert.ToBoolean(flipAnchorsWithText);
                    }
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                Commands.auth.FileLogger?.Log(ex.Message, "Commands | ApplySingleMultiple | Handle: " + selectedHandleId);
                throw;
            }
        }

        /// <summary>
        /// Table-style overload. Boolean and numeric strings are parsed as in the label overload,
        /// and text heights must arrive without the apostrophe that TableStyleFunction prefixes.
        /// The three text style names use a fallback path, and sorting order is matched by name.
        /// Any parse failure aborts the whole edit before Commit.
        /// </summary>
        internal static void ApplySingleMultiple(
            string selectedHandleId,
            string name,
            string description,
            string createby,
            string wrapText,
            string madmainViewOrientation,
            string repeatTitleInSpliTables,
            string repeatHeaderInSpliTables,
            string transposeTable,
            string textHeightTitle,
            string textHeightHeader,
            string textHeightData,
            string titleTextStyle,
            string headerTextStyle,
            string dataTextStyle,
            string sortData,
            string sortingColumn,
            string sortingOrder)
        {
            try
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    Trace.WriteLine(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0));

                    TableStyle tableEdit = trans.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0), OpenMode.ForWrite) as TableStyle;
                    if (tableEdit.Name != name)
                    {
                        tableEdit.Name = name;
                    }
                    if (tableEdit.Description != description)
                    {
                        tableEdit.Description = description;
                    }
                    if (tableEdit.CreateBy != createby)
                    {
                        tableEdit.CreateBy = createby;
                    }
                    if (tableEdit.EnableWordWrapping != Convert.ToBoolean(wrapText))
                    {
                        tableEdit.EnableWordWrapping = Convert.ToBoolean(wrapText);
                    }
                    if (tableEdit.MaintainViewOrientation != Convert.ToBoolean(madmainViewOrientation))
                    {
                        tableEdit.MaintainViewOrientation = Convert.ToBoolean(madmainViewOrientation);
                    }
                    if (tableEdit.RepeatTitleInSplitTables != Convert.ToBoolean(repeatTitleInSpliTables))
                    {
                        tableEdit.RepeatTitleInSplitTables = Convert.ToBoolean(repeatTitleInSpliTables);
                    }
                    if (tableEdit.RepeatHeaderInSplitTables != Convert.ToBoolean(repeatHeaderInSpliTables))
                    {
                        tableEdit.RepeatHeaderInSplitTables = Convert.ToBoolean(repeatHeaderInSpliTables);
                    }
                    // Text heights compare doubles exactly, so a value that differs only in the
                    // last digits after the string round trip is still written back.
                    if (tableEdit.TitleTextHeight != Convert.ToDouble(textHeightTitle))
                    {
                        tableEdit.TitleTextHeight = Convert.ToDouble(textHeightTitle);
                    }
                    if (tableEdit.HeaderTextHeight != Convert.ToDouble(textHeightHeader))
                    {
                        tableEdit.HeaderTextHeight = Convert.ToDouble(textHeightHeader);
                    }
                    if (tableEdit.DataTextHeight != Convert.ToDouble(textHeightData))
                    {
                        tableEdit.DataTextHeight = Convert.ToDouble(textHeightData);
                    }
                    // Reading or setting a text style through the managed property can throw. In
                    // that case the catch writes the same name through the style's COM object
                    // (AcadObject) with late binding. An empty or null name skips both paths and
                    // leaves the style unchanged.
                    try
                    {
                        if (!string.IsNullOrEmpty(titleTextStyle) && tableEdit.TitleTextStyle != titleTextStyle)
                        {
                            tableEdit.TitleTextStyle = titleTextStyle;
                        }
                    }
                    catch
                    {
                        // Reopens the same handle for write inside the same transaction to reach
                        // its AcadObject. The dynamic assignment is done in SetTitleTextStyle, and
                        // an error there reaches the outer catch, which logs, rethrows and skips
                        // Commit.
                        dynamic dyanmicStyleObject = (dynamic)((TableStyle)trans.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0), OpenMode.ForWrite)).AcadObject;
                        SetTitleTextStyle(dyanmicStyleObject, titleTextStyle);
                    }
                    try
                    {
                        if (!string.IsNullOrEmpty(headerTextStyle) && tableEdit.HeaderTextStyle != headerTextStyle)
                        {
                            tableEdit.HeaderTextStyle = headerTextStyle;
                        }
                    }
                    catch
                    {
                        // Same fallback as for the title: the header name is written through the
                        // COM object when the managed property throws.
                        dynamic dyanmicStyleObject = (dynamic)((TableStyle)trans.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0), OpenMode.ForWrite)).AcadObject;
                        SetHeaderTextStyle(dyanmicStyleObject, headerTextStyle);
                    }
                    try
                    {
                        if (!string.IsNullOrEmpty(dataTextStyle) && tableEdit.DataTextStyle != dataTextStyle)
                        {
                            tableEdit.DataTextStyle = dataTextStyle;
                        }
                    }
                    catch
                    {
                        // Same fallback for the data text style.
                        dynamic dyanmicStyleObject = (dynamic)((TableStyle)trans.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(selectedHandleId)), 0), OpenMode.ForWrite)).AcadObject;
                        SetDataTextStyle(dyanmicStyleObject, dataTextStyle);
                    }
                    if (tableEdit.SortData != Convert.ToBoolean(sortData))
                    {
                        tableEdit.SortData = Convert.ToBoolean(sortData);
                    }
                    // Convert.ToInt32 returns 0 for null and throws for non-numeric text such as
                    // "", which aborts the edit.
                    if (tableEdit.SortingColumn != Convert.ToInt32(sortingColumn))
                    {
                        tableEdit.SortingColumn = Convert.ToInt32(sortingColumn);
                    }
                    // Matching is exact and case-sensitive. Only "Ascending" and "Descending"
                    // change the order, and any other string leaves the current order untouched.
                    // Rows store SortingOrder.ToString(), so the enum name read out matches here
                    // when it is one of these two.
                    if (sortingOrder == "Ascending")
                    {
                        if (tableEdit.SortingOrder != TableSortingOrderType.Ascending)
                        {
                            tableEdit.SortingOrder = TableSortingOrderType.Ascending;
                        }
                    }
                    else if (sortingOrder == "Descending")
                    {
                        if (tableEdit.SortingOrder != TableSortingOrderType.Descending)
                        {
                            tableEdit.SortingOrder = TableSortingOrderType.Descending;
                        }
                    }
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                Commands.auth.FileLogger?.Log(ex.Message, "Commands | ApplySingleMultiple | Handle: " + selectedHandleId);
                throw;
            }
        }

        /// <summary>
        /// Assigns the name on the COM style object; the property is resolved at run time, so a
        /// missing property or a rejected name throws here rather than at compile time.
        /// </summary>
        private static void SetTitleTextStyle(dynamic dyanmicStyleObject, string titleTextStyle)
        {
            dyanmicStyleObject.TitleTextStyle = titleTextStyle;
        }
        /// <summary>
        /// Late-bound header text style assignment, used only as the fallback in the table
        /// overload.
        /// </summary>
        private static void SetHeaderTextStyle(dynamic dyanmicStyleObject, string headerTextStyle)
        {
            dyanmicStyleObject.HeaderTextStyle = headerTextStyle;
        }

        /// <summary>
        /// Late-bound data text style assignment, used only as the fallback in the table overload.
        /// </summary>
        private static void SetDataTextStyle(dynamic dyanmicStyleObject, string dataTextStyle)
        {
            dyanmicStyleObject.DataTextStyle = dataTextStyle;
        }

        #endregion

        #region Table Styles Functions

        /// <summary>
        /// Builds a "DATA" row from a style object that is already open. Only name, description,
        /// author and date are filled, and the label and table columns are set to "" so every row
        /// has the same fields. Any exception is swallowed and the style gets no row.
        /// </summary>
        private static void AlignmentStyle(
            StyleBase stylebase,
            ObjectId objectId,
            List<StyleInfo> styleInfoList,
            string styleName,
            string categoryFilter,
            string categoryPath)
        {
            try
            {
                if (stylebase != null)
                {
                    #region Alignment_Style
                    // CategoryName is the text of styleName before its first '.', so
                    // "Alignment.Labels" gives "Alignment". A styleName without '.' makes IndexOf
                    // return -1 and Substring(0, -1) throw, which drops the row silently.
                    // DateModified is parsed with Commands.cultureEN and written as fixed-width
                    // year-month-day_hour-minute-second, so these strings sort by text in time
                    // order. Type is the full .NET type name with every "Aecc" removed.
                    StyleInfo styleInfo = new StyleInfo()
                    {
                        CategoryName = styleName.Substring(0, styleName.IndexOf('.')),
                        StyleName = categoryFilter,
                        Name = stylebase.Name,
                        DateModified = Convert.ToDateTime(stylebase.DateModified, Commands.cultureEN).ToString("yyyy-MM-dd_HH-mm-ss"),
                        CreatedBy = stylebase.CreateBy,
                        Description = stylebase.Description,
                        LabelVisibility = "",
                        TextStyle = "",
                        Layer = "",
                        OrientationReference = "",
                        ForcedInsertion = "",
                        ForceInsideCurve = "",
                        PlanReadable = "",
                        ReadabilityBias = "",
                        FlipAnchorswithText = "",
                        WrapText = "",
                        Maintainvieworientation = "",
                        Repeattitleinsplittables = "",
                        Repeatcolumnheadersinsplittables = "",
                        Transposetable = "",
                        Textheighttitle = "",
                        Techheightheader = "",
                        Textheightdata = "",
                        Textstyletitle = "",
                        Textstyleheader = "",
                        Textstyledata = "",
                        Sortdata = "",
                        Sortcolumn = "",
                        Sortorder = "",
                        Type = stylebase.GetType().ToString().Trim().Replace("Aecc", "").Trim(),
                        Id = objectId.Handle.Value.ToString(),
                        EditName = "",
                        TypeDataId = "DATA",
                        HandleId = "H" + stylebase.Handle.ToString(),
                        HighlightId = "",
                        CategoryPath = categoryPath,
                        IndexNo = ++IdCounter,
                        CategoryFilter = categoryFilter,
                    };
                    if ((stylebase.Name != null) || (stylebase.Name != ""))
                    {
                        styleInfoList.Add(styleInfo);
                    }
                    #endregion
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a "LAB" row for a label style opened through the shared trans, then recurses into
        /// its child styles. The three flags decide whether each behavior value is read or left as
        /// "". A non-LabelStyle id, or any failure, is swallowed, and that style and all its
        /// children get no rows.
        /// </summary>
        private static void AlignmentLabelSetStyle(
            ObjectId objectId,
            List<StyleInfo> styleInfoList,
            string styleName,
            string categoryFilter,
            bool orientationReference,
            bool forcedInsertion,
            bool forceInsideCurve,
            string categoryPath)
        {
            try
            {
                LabelStyle alignmentLabelSetStyleEdit = trans.GetObject(objectId, OpenMode.ForRead) as LabelStyle;

                string _orientationReference = "";
                if (orientationReference == true)
                {
                    _orientationReference = alignmentLabelSetStyleEdit.Properties.Behavior.OrientationReference.Value.ToString();
                }
                string _forcedInsertion = "";
                if (forcedInsertion == true)
                {
                    _forcedInsertion = alignmentLabelSetStyleEdit.Properties.Behavior.InsertOption.Value.ToString();
                }
                string _forceInsideCurve = "";
                if (forceInsideCurve == true)
                {
                    _forceInsideCurve = alignmentLabelSetStyleEdit.Properties.Behavior.InsideCurveOption.Value.ToString();
                }
                // A layer name that starts with a digit gets a leading apostrophe, so "0" becomes
                // "'0". The whitespace check guarantees that index 0 exists before char.IsDigit
                // reads it.
                string _layer = alignmentLabelSetStyleEdit.Properties.Label.Layer.Value;
                if(!string.IsNullOrWhiteSpace(_layer) && char.IsDigit(_layer,0)) 
                {
                    _layer = $"'{_layer}";
                }
                
                #region AlignmentlabelSetStyle
                StyleInfo styleInfo = new StyleInfo()
                {
                    CategoryName = styleName.Substring(0, styleName.IndexOf('.')),
                    StyleName = categoryFilter,
                    Name = alignmentLabelSetStyleEdit.Name,
                    DateModified = Convert.ToDateTime(alignmentLabelSetStyleEdit.DateModified, Commands.cultureEN).ToString("yyyy-MM-dd_HH-mm-ss"),
                    CreatedBy = alignmentLabelSetStyleEdit.CreateBy,
                    Description = alignmentLabelSetStyleEdit.Description,
                    LabelVisibility = alignmentLabelSetStyleEdit.Properties.Label.Visibility.Value.ToString(),
                    TextStyle = alignmentLabelSetStyleEdit.Properties.Label.TextStyle.Value.ToString(),
                    Layer = _layer,
                    OrientationReference = _orientationReference,
                    ForcedInsertion = _forcedInsertion,
                    ForceInsideCurve = _forceInsideCurve,
                    PlanReadable = alignmentLabelSetStyleEdit.Properties.PlanReadability.PlanReadable.Value.ToString(),
                    ReadabilityBias = "'" + alignmentLabelSetStyleEdit.Properties.PlanReadability.PlanReadableBias.Value.ToString(),
                    FlipAnchorswithText = alignmentLabelSetStyleEdit.Properties.PlanReadability.FlipAnchorsWithText.Value.ToString(),
                    WrapText = "",
                    Maintainvieworientation = "",
                    Repeattitleinsplittables = "",
                    Repeatcolumnheadersinsplittables = "",
                    Transposetable = "",
                    Textheighttitle = "",
                    Techheightheader = "",
                    Textheightdata = "",
                    Textstyletitle = "",
                    Textstyleheader = "",
                    Textstyledata = "",
                    Sortdata = "",
                    Sortcolumn = "",
                    Sortorder = "",
                    Type = alignmentLabelSetStyleEdit.GetType().ToString().Trim().Replace("Aecc", "").Trim(),
                    Id = objectId.Handle.Value.ToString(),
                    EditName = "",
                    TypeDataId = "LAB",
                    HandleId = "H" + alignmentLabelSetStyleEdit.Handle.ToString(),
                    HighlightId = "",
                    CategoryPath = categoryPath,
                    IndexNo = ++IdCounter,
                    CategoryFilter = categoryFilter,
                };
                if ((alignmentLabelSetStyleEdit.Name != null) || (alignmentLabelSetStyleEdit.Name != ""))
                {
                    styleInfoList.Add(styleInfo);
                }
                // Children read orientation and insertion only where the parent did, and
                // always skip inside-curve. Each level adds another
                // "Category\" to the path, so a grandchild of "X" gets "Category\Category\X".
                if (alignmentLabelSetStyleEdit.ChildrenCount > 0)
                {
                    // Indexing the style by i gives the ObjectId of its i-th child. Each child
                    // reuses styleName and categoryFilter, so it lands in the same category as its
                    // parent, and recursion continues as deep as the child tree goes.
                    for (int i = 0; i < alignmentLabelSetStyleEdit.ChildrenCount; i++)
                    {
                        AlignmentLabelSetStyle(alignmentLabelSetStyleEdit[i], styleInfoList, styleName, categoryFilter, orientationReference, forcedInsertion, false, 
                            String.Format(@"Category\{0}", categoryPath)
                            );
                    }
                }
                #endregion
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds a "TBL" row for a table style opened through the shared trans. The three flags
        /// decide whether the view-orientation and split-table values are read or left as "". Text
        /// heights get an apostrophe prefix, Transposetable stays "", and any failure other than a
        /// text style read drops the row silently.
        /// </summary>
        private static void TableStyleFunction(
            ObjectId objectId,
            List<StyleInfo> styleInfoList,
            string styleName,
            string categoryFilter,
            string categoryPath,
            bool maintainViewOrientation,
            bool repeatTitleInSplitTables,
            bool repeatHeaderInSplitTables)
        {
            try
            {
                TableStyle tableStyleEdit = trans.GetObject(objectId, OpenMode.ForRead) as TableStyle;
                // Hex handle text, kept only for the trace line at the end of the method.
                var Handle = tableStyleEdit.Handle.ToString();
                string _maintainViewOrientation = "";
                if (maintainViewOrientation == true)
                {
                    _maintainViewOrientation =  tableStyleEdit.MaintainViewOrientation.ToString();
                }
                string _repeatTitleInSplitTables = "";
                if (repeatTitleInSplitTables == true)
                {
                    _repeatTitleInSplitTables = tableStyleEdit.RepeatTitleInSplitTables.ToString();
                }
                string _repeatHeaderInSplitTables = "";
                if (repeatHeaderInSplitTables == true)
                {
                    _repeatHeaderInSplitTables = tableStyleEdit.RepeatHeaderInSplitTables.ToString();
                }

                #region TableStyle
                StyleInfo styleInfo = new StyleInfo()
                {
                    CategoryName = styleName.Substring(0, styleName.IndexOf('.')),
                    StyleName = categoryFilter,
                    Name = tableStyleEdit.Name,
                    DateModified = Convert.ToDateTime(tableStyleEdit.DateModified, Commands.cultureEN).ToString("yyyy-MM-dd_HH-mm-ss"),
                    CreatedBy = tableStyleEdit.CreateBy,
                    Description = tableStyleEdit.Description,
                    LabelVisibility = "",
                    TextStyle = "",
                    Layer = "",
                    OrientationReference = "",
                    ForcedInsertion = "",
                    ForceInsideCurve = "",
                    PlanReadable = "",
                    ReadabilityBias = "",
                    FlipAnchorswithText = "",
                    WrapText = tableStyleEdit.EnableWordWrapping.ToString(),
                    Maintainvieworientation = _maintainViewOrientation,
                    Repeattitleinsplittables = _repeatTitleInSplitTables,
                    Repeatcolumnheadersinsplittables = _repeatHeaderInSplitTables,
                    Transposetable = "",
                    Textheighttitle = "'" + tableStyleEdit.TitleTextHeight.ToString(),
                    Techheightheader = "'" + tableStyleEdit.HeaderTextHeight.ToString(),
                    Textheightdata = "'" + tableStyleEdit.DataTextHeight.ToString(),
                    Sortdata = tableStyleEdit.SortData.ToString(),
                    Sortcolumn = tableStyleEdit.SortingColumn.ToString(),
                    Sortorder = tableStyleEdit.SortingOrder.ToString(),
                    Type = tableStyleEdit.GetType().ToString().Trim().Replace("Aecc", "").Trim(),
                    Id = objectId.Handle.Value.ToString(),
                    EditName = "",
                    TypeDataId = "TBL",
                    HandleId = "H" + tableStyleEdit.Handle.ToString(),
                    HighlightId = "",
                    CategoryPath = categoryPath,
                    IndexNo = ++IdCounter,
                    CategoryFilter = categoryFilter
                };
                // Each text style is read in its own try block because its getter can throw. A
                // failed read leaves that field at StyleInfo's default while the rest of the row
                // is still added.
                try
                {
                    styleInfo.Textstyletitle = tableStyleEdit.TitleTextStyle;
                }
                catch
                { }
                try
                {
                    styleInfo.Textstyleheader = tableStyleEdit.HeaderTextStyle;
                }
                catch
                { }
                try
                {
                    styleInfo.Textstyledata = tableStyleEdit.DataTextStyle;
                }
                catch
                { }

                // Traces the hex handle next to the decimal value used as Id, for example "2A5 |
                // 677", which helps match rows to objects.
                Trace.WriteLine(Handle + " | " + objectId.Handle.Value.ToString());
                if ((tableStyleEdit.Name != null) || (tableStyleEdit.Name != ""))
                {
                    styleInfoList.Add(styleInfo);
                }
                #endregion
            }
            catch (Exception)
            {
            }
        }
        #endregion


        #region Region
        /// <summary>
        /// Resets numbering and runs every category collector in a fixed order; that order is the
        /// order of IndexNo values and of rows in the list. One try block covers the whole
        /// sequence, so an exception that escapes a collector stops all later ones silently. Rows
        /// added before it stay in the list.
        /// </summary>
        private static void FindNoneCategory(CivilDocument civDoc, List<StyleInfo> styleInfoList)
        {
            try
            {
                // Resetting here makes each listing, from the active drawing or an external file,
                // number its rows from 1 again.
                IdCounter = 0;
                Trace.WriteLine($"General...");
                General(civDoc, styleInfoList);
                Trace.WriteLine($"Exit General");

                #region Civil3DStyles...
                AlignmentSpiralLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit AlignmentSpiralLabelStyle");

                Trace.WriteLine($"AlignmentArcLabelStyle...");
                AlignmentArcLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit AlignmentArcLabelStyle");

                Trace.WriteLine($"AlignmentTangentLabelStyle...");
                AlignmentTangentLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit AlignmentTangentLabelStyle");

                Trace.WriteLine($"AlignmentGeometryPointLabelStyle...");
                AlignmentGeometryPointLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit AlignmentGeometryPointLabelStyle");

                Trace.WriteLine($"AlignmentStationingLabelStyle...");
                AlignmentStationingLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit AlignmentStationingLabelStyle");

                Trace.WriteLine($"AlignmentSuperelevationLabelStyle...");
                AlignmentSuperelevationLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit AlignmentSuperelevationLabelStyle");

                Trace.WriteLine($"ProfileGeometryPointLabelStyle...");
                ProfileGeometryPointLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit ProfileGeometryPointLabelStyle");

                Trace.WriteLine($"ProfileLabelSetGradeBreakStyles...");
                ProfileLabelSetGradeBreakStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit ProfileLabelSetGradeBreakStyles");

                Trace.WriteLine($"ProfileViewStationingLabelStyle...");
                ProfileViewStationingLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit ProfileViewStationingLabelStyle");

                Trace.WriteLine($"ProfileViewLabelSetElevationStyles...");
                ProfileViewLabelSetElevationStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit ProfileViewLabelSetElevationStyles");

                Trace.WriteLine($"GradingLabelStyles...");
                GradingLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit GradingLabelStyles");

                Trace.WriteLine($"PointLabelStyles...");
                PointLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit PointLabelStyles");

                Trace.WriteLine($"LineLabelStyles...");
                LineLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit LineLabelStyles");

                Trace.WriteLine($"SectionLabelStyle...");
                SectionLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit SectionLabelStyle");

                Trace.WriteLine($"SectionViewGradePointLabelStyle...");
                SectionViewGradePointLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit SectionViewGradePointLabelStyle");

                Trace.WriteLine($"ParcelSegmentLabelStyles...");
                ParcelSegmentLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit ParcelSegmentLabelStyles");

                Trace.WriteLine($"ParcelAreaLabelStyles...");
                ParcelAreaLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit ParcelAreaLabelStyles");

                Trace.WriteLine($"PipeNetworkLabelStyles...");
                PipeNetworkLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit PipeNetworkLabelStyles");

                Trace.WriteLine($"PipeNetworkPartLabelStyles...");
                PipeNetworkPartLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit PipeNetworkPartLabelStyles");

                Trace.WriteLine($"SurfaceLabelStyles...");
                SurfaceLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit SurfaceLabelStyles");

                Trace.WriteLine($"SurfaceContoursLabelStyle...");
                SurfaceContoursLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit SurfaceContoursLabelStyle");

                Trace.WriteLine($"SurfaceSlopeArrowLabelStyle...");
                SurfaceSlopeArrowLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit SurfaceSlopeArrowLabelStyle");

                Trace.WriteLine($"SurfaceSpotElevationLabelStyle...");
                SurfaceSpotElevationLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit SurfaceSpotElevationLabelStyle");

                Trace.WriteLine($"CorridorAssemblyLabelStyle...");
                CorridorAssemblyLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit CorridorAssemblyLabelStyle");

                Trace.WriteLine($"CorridorCalloutLabelStyle...");
                CorridorCalloutLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit CorridorCalloutLabelStyle");

                Trace.WriteLine($"CorridorFeatureLineLabelStyle...");
                CorridorFeatureLineLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit CorridorFeatureLineLabelStyle");

                Trace.WriteLine($"CorridorBaselineRegionLabelStyles...");
                CorridorBaselineRegionLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit CorridorBaselineRegionLabelStyles");

                Trace.WriteLine($"StructureLabelStyles...");
                StructureLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit StructureLabelStyles");

                Trace.WriteLine($"StructurePartLabelStyles...");
                StructurePartLabelStyles(civDoc, styleInfoList);
                Trace.WriteLine($"Exit StructurePartLabelStyles");

                // Last collector in the sequence; any collector added later gets higher IndexNo
                // values than all the rows above.
                Trace.WriteLine($"FabricStylesEdgeLabelStyle...");
                FabricStylesEdgeLabelStyle(civDoc, styleInfoList);
                Trace.WriteLine($"Exit FabricStylesEdgeLabelStyle");
                #endregion
            }
            catch (Exception)
            {
            }
        }

        private static void SurfaceContoursLabelStyle(CivilDocument civDoc, List<StyleInfo> styleInfoList)
        {
        }
        #endregion
    }
}
