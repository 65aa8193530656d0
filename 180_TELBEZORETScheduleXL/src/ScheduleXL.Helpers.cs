using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util;
using SpreadsheetGear;
using SpreadsheetGear.Drawing;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ParameterType = Autodesk.Revit.DB.ParameterType;
using Point = System.Drawing.Point;

namespace TELBEZO.RET.ScheduleXL
{
    internal partial class ScheduleXL
    {
        /// <summary>
        /// Returns a list of [draft] views that are schedulable.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Autodesk.Revit.DB.View> GetSchedulableViews(Autodesk.Revit.DB.Document doc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);

            LogicalOrFilter categoryFilter = new LogicalOrFilter(new List<ElementFilter>()
            {
                new ElementClassFilter(typeof(ViewDrafting)),
                new ElementClassFilter(typeof(ViewSchedule))
            });

            return collector.WherePasses(categoryFilter).Cast<Autodesk.Revit.DB.View>().ToList();
        }

        internal static bool DoesStringContainInvalidCharacters(string s)
        {
            foreach (char c in InvalidFileNameAndPathChars)
                if (s.Contains(c))
                    return true;

            return false;
        }

        internal static string RemoveInvalidCharacters(string s)
        {
            string myString = s;
            foreach (char c in InvalidFileNameAndPathChars)
                myString = myString.Replace(string.Format("{0}", c), "");
            return myString;
        }

        static char InvalidFileNameChar = '\a';
        static char InvalidSheetNameChar = '?';
        static int builtInAdditions = 2;

        static char[] InvalidFileNameAndPathChars = new char[] { '\\', '‘', '\'', '<', '>', '|', '{', '}', '[', ']', ':', ';', '?', '~' };
        static string FileNameCheckForBackSlashChar = @"";
        static string InvalidFileNameCharCheck = @"Schedulexl2019_telbezo";
        static Guid linkGuid = new Guid("d1cfdf69-218a-4552-9729-29a46940c446");
        private static string ScheduleXL2019_TELBEZO = "Schedulexl2019_TELBEZO";
        private static string InvalidSheetNameCharCheck = "";
        private static string DWG_LAYER_NAME = "SpreadsheetGear Images";
        internal static string TRUNCATION_SYMBOL = "…";
        private static Guid ColumnHeaderHiddenViewGuid = new Guid("d1cfdf69-218a-4552-9729-29a46940c447");
        private static Guid tmpViewScheduleGuid = new Guid("5E39A7E6-19E2-4e33-87AC-7E38B54BA9A3");
        private static string ViewNameTypeTag = "";
        internal static string PRL_STR = "HORZ Row (Do Not Edit)";
        internal static string PCL_STR = "VERT Column (Do Not Edit)";
        internal static double PIXELS = 1.1;
        internal static double HALF_POINT_IN_INCHES = 1.25;
        internal static double POINTS = .007;
        internal static double POINTS2 = Math.Min((1 - 1 / HALF_POINT_IN_INCHES) / 2, .002);
        internal static double POINTS3 = Math.Min((1 - 1 / PIXELS) / 2, .003);
        internal static double DEFAULT_INITIAL_ZOOM = .99;

        internal static double POINT_OFFSET = 0;
        internal static double BTM_ROW_OFFSET = .05;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUniqueViewName(Autodesk.Revit.DB.Document doc, string viewNameBase, ViewType viewType)
        {
            List<Autodesk.Revit.DB.View> views = ScheduleXL.GetSchedulableViews(doc);

            string viewName = viewNameBase;
            int numTmp = 0;

            while (views.FirstOrDefault(x => x.Name.ToUpper() == viewName.ToUpper()) != null)
                viewName = string.Format("{0}-{1}-{2}", viewNameBase, ViewNameTypeTag, ++numTmp);

            return viewName;
        }
        internal static string RemoveInvalidFileNameCharacters(string input)
        {
            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            Regex invalidCharsPattern = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            return invalidCharsPattern.Replace(input, "");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double InchesToSpreadsheetGearPoints(double inches)
        {
            return inches / 72.0 / 12.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float SpreadsheetGearPointsToFeetOrInchKey(double point)
        {
            return (float)(point * 12 * 72);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double SpreadshetGearPointsToPixels(double sgPoints)
        {
            return sgPoints / 0.6579999923706055;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double PixelsToSpreadsheetGearPoints(double Pixels)
        {
            return Pixels * 0.6579999923706055;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double SpreadsheetGearPointsToRevitPoints(double sgPoints)
        {
            return sgPoints * 72.0 / 96.0;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RevitPointsToSpreadsheetGearPoints(double rvtPoints)
        {
            return rvtPoints * 96.0 / 72.0;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double SpreadsheetGearPointsToInches(double s)
        {
            return InchesToSpreadsheetGearPoints(SpreadsheetGearPointsToRevitPoints(s));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertPointsToTextSize(double s)
        {
            return RevitPointsToSpreadsheetGearPoints(SpreadsheetGearPointsToFeetOrInchKey(s));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DocumentChanged_DoNotAllowModificationsOnTables(Autodesk.Revit.DB.Document doc, HashSet<int> elementIds)
        {
            try
            {
                if (App.IsProcessingTableChanges) return;
                if (!UserSettings.GetInstance().KeepTrackOfViewChanges) { return; }
                if (elementIds.Count() > 0)
                {
                    int LinkTag;
                    List<ScheduleXLView> AllLinkedViews;
                    GetAllScheduleXLLinkedViews(doc, out LinkTag, out AllLinkedViews);
             
                    bool IsChangesMade = false;
                    App.IsProcessingTableChanges = true;
                    StringBuilder changes = new StringBuilder();
                    changes.AppendLine("The following table(s) will not auto update after an edit");
                    foreach (ScheduleXLView al in AllLinkedViews)
                    {
                        if (!al.TableStatus.HasFlag(TableStatus.EditedByUser))
                        {
                            foreach (ScheduleXLRevitViewData vw in al.Views)
                            {
                                if (elementIds.Contains(vw.Id))
                                {
                                    IsChangesMade = true;

                                    changes.AppendLine(al.Name);
                                    al.TableStatus |= TableStatus.EditedByUser;
                                    break;// no need to continue looping vw
                                }
                            }
                        }
                    }
                    if (IsChangesMade)
                    {
                        AllLinkedViews = SaveLinkedViews(doc, false, LinkTag, AllLinkedViews);
                        ChanagesMade(doc, AllLinkedViews, true);
                        if(UserSettings.GetInstance().WarnTableChanged )
                        {
                            TaskDialog td = new TaskDialog("Table Modified Warning")
                            {
                                MainInstruction = Strings.TableModifiedTitle,
                                MainContent = Strings.TableModifiedCantUpdateWarning,
                                ExpandedContent = changes.ToString(),
                                VerificationText = Strings.TableModifiedDoNotShow
                            };
                            td.Show();
                            if (td.WasVerificationChecked())
                            {
                                UserSettings.GetInstance().WarnTableChanged = false;
                                UserSettings.GetInstance().Save();
                            }
                        }
                    }
                    App.IsProcessingTableChanges = false;
                }
            }
            catch
            {
                App.IsProcessingTableChanges = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AllowCustomAdjustSizingChecks(SpreadsheetGear.IRange sgRange, GraphicsOptions opts, bool ShowDialog)
        {
            bool Continue = true;
           
            int RowCount = 0;
            for (int r = 0; r < sgRange.RowCount; r++)
                if (!sgRange[r, 0].EntireRow.Hidden)
                    RowCount++;

            int ColCount = 0;
            for (int c = 0; c < sgRange.ColumnCount; c++)
                if (!sgRange[0, c].EntireColumn.Hidden)
                    ColCount++;

            if (RowCount * ColCount < 1)
            {
                if (ShowDialog)
                    TaskDialog.Show(Strings.SheetNoLongerLinked, Strings.SheetSeemToBeDeleted);

                Continue = false;
            }

            List<int> TitleRows = new List<int>();

            if (opts.UseSpreadsheetRowsForTitleText && !string.IsNullOrWhiteSpace(opts.TitleRowNumbers))
            {
                TitleRows = GetRowsNumbers(opts.TitleRowNumbers);
                foreach (int i in TitleRows)
                    if (i > RowCount)
                    {
                        if (ShowDialog)
                            TaskDialog.Show(Strings.RowsForHeaders, Strings.RowsForTitleTextMisconfigured);

                        Continue = false;
                        break;
                    }
            }

            List<int> HeaderRows = new List<int>();

            if (opts.UseSpreadsheetRowsForColumnHeaderText && !string.IsNullOrWhiteSpace(opts.HeaderRowNumbers))
            {
                HeaderRows = GetRowsNumbers(opts.HeaderRowNumbers);
                foreach (int i in HeaderRows)
                    if (i > RowCount)
                    {
                        if (ShowDialog)
                            TaskDialog.Show(Strings.RowsForHeaders, Strings.RowsForColumnHeadersMisconfigured);

                        Continue = false;
                        break;
                    }
            }
            if (Continue && (RowCount - HeaderRows.Union(TitleRows).Count()) <= 0)
            {
                if (ShowDialog)
                    TaskDialog.Show(Strings.NotEnoughRowsForTable, Strings.ExportTitleHeader);

                Continue = false;
            }

            return Continue;
        }

        private static List<int> GetRowsNumbers(string p)
        {
            List<int> titleRows = new List<int>();

            foreach (string s in p.Trim().Trim(',').Split(','))
            {
                int i;
                if (int.TryParse(s.Trim(), out i) && i > 0)
                {
                   titleRows.Add(i);
                }
            }

            return titleRows;
        }

        /// <summary>
        /// Updates the source file paths of the given tables. 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="links"></param> Tables with their new source file paths
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateTableSourcePath(Autodesk.Revit.DB.Document doc, Dictionary<ScheduleXLView, string> links)
        {
            bool ret = true;
            try
            {
                List<ScheduleXLView> AllLinkedViews = GetAllScheduleXLLinkedViews(doc, false);
                foreach (KeyValuePair<ScheduleXLView, string> replacement in links)
                {
                    ScheduleXLView linkToReplace = AllLinkedViews.FirstOrDefault(x => x.UniqID == replacement.Key.UniqID);
                    if (linkToReplace != null)
                        linkToReplace.FilePath = replacement.Value;
                }
                ChanagesMade(doc, AllLinkedViews, true);
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex, "Unable to locate file for view", null);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Updates all tables using a spreadsheet to a new path. 
        /// </summary>
        /// <param name="currentPath"></param> Full path of the file currently used
        /// <param name="newPath"></param> Full new path to the file
        internal static bool UpdateTableSourcePath(Autodesk.Revit.DB.Document doc, string currentPath, string newPath)
        {
            bool ret = true;
            if (string.Equals(currentPath, newPath, StringComparison.InvariantCultureIgnoreCase))
                ret = false;
            else
            {
                if (new TaskDialog("Update existing tables to this path?")
                {
                    MainInstruction = "All table(s) using the existing file have a path.  Update to the new path?",
                    MainContent = string.Format("This will update tables pointing to old path:\r\n{0}\r\n\r\nto the new path:\r\n{1}", currentPath, newPath),
                    CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No
                }.Show() == TaskDialogResult.Yes)
                {
                    List<ScheduleXLView> AllLinkedViews = GetAllScheduleXLLinkedViews(doc, false);
                    List<ScheduleXLView> matchingViews = AllLinkedViews.Where(x => string.Equals(x.FileNameFullPath, currentPath)).ToList();
                    if (matchingViews.Count > 0)
                    {
                        try
                        {
                            foreach (ScheduleXLView link in matchingViews)
                                link.FilePath = newPath;

                            ChanagesMade(doc, AllLinkedViews, true);
                        }
                        catch (Exception ex)
                        {
                            Common.ExceptionHandler(ex, "Unable to locate file for view", null);
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else
                    ret = false;
            }
            return ret;
        }

        static ScheduleXL()
        {
 
        }
     
        /// <summary>
        /// Gets Id of the first view family type of the specified view family
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="viewFamily"></param>
        /// <returns></returns>
        private static ElementId GetViewFamilyType(Document doc, ViewFamily viewFamily)
        {
            ElementId viewTypeId = new ElementId(-1);
            FilteredElementCollector vftCloector = new FilteredElementCollector(doc);

            List<ViewFamilyType> viewFamilies = vftCloector.OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().ToList();
            foreach (ViewFamilyType vft in viewFamilies)
            {
                if (vft.ViewFamily == viewFamily)
                {
                    viewTypeId = vft.Id;
                    break;
                }
            }

            return viewTypeId;
        }
    }
}
