/*
 * Provides static helpers that read and change the active Revit document for sheet work. They
 * search sheets, list a sheet's viewports and schedule instances as SheetViewType rows, build
 * four-point outlines, and list views, templates and title blocks. They also create sheets from a
 * table, duplicate sheets with their views, place views on new sheets and reposition placed items
 * by alignment strings. GetSheetViewTypes produces the rows that CreateNewSheetViews_Handler
 * places in one transaction and then hands to PastingViewPorts or PastingViewSchedulePorts in a
 * second. Those two methods look up layout in targetSheetViewTypes or sourceSheetViewTypes
 * according to the page type, so the static fields must be filled before they run. Each method
 * fetches the active document itself through App.AddIn.RevitEnvironment.GetActiveDocument(true).
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.SheetAssistant.Utility;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace TELBEZO.RET.SheetAssistant {
    using TELBEZO.RET.SheetAssistant.Enums;
    using TELBEZO.RET.SheetAssistant.Geometry;
    using TELBEZO.RET.SheetAssistant.Helpers;
    using TELBEZO.RET.SheetAssistant.Models;
    using TELBEZO.RET.SheetAssistant.Settings;
    using TELBEZO.RET.SheetAssistant.ViewModels;
    using TELBEZO.Wpf.Shared;
    using Application = Autodesk.Revit.ApplicationServices.Application;

    internal partial class RevitService : ProgressReporter
    {
        internal static SheetViewType CopiedSourceSheetViewType;
        /// <summary>
        /// The Page_LoadConfiguration branches of PastingViewPorts and PastingViewSchedulePorts
        /// read this row's ViewHeight and use it as the sheet height, so it must be set before
        /// placement on that page.
        /// </summary>
        internal static SheetViewType CopiedTargetSheetViewType;
        /// <summary>
        /// Lookup list for layout when the page type is Page_TargetSheets or Page_NewSheets.
        /// Entries are matched by view type, first together with ViewTypeId, and the match's
        /// alignment strings, origin and size are copied onto the row being placed.
        /// </summary>
        internal static List<SheetViewType> targetSheetViewTypes;
        /// <summary>
        /// Has two roles on Page_LoadConfiguration. CreateNewSheetViews_Handler reads it by
        /// position as the source rows, and the pasting methods search it for layout. Rows are
        /// changed in place during placement, so both roles see the same altered objects.
        /// </summary>
        internal static List<SheetViewType> sourceSheetViewTypes;
        internal static List<NewSheetType> tileSheets;
        internal static List<SheetParameterType> parameters;
        /// <summary>
        /// CreatingSheet casts TitleBlockElement to FamilySymbol and uses that id for every sheet
        /// it creates, so this must hold a title block type before that call.
        /// </summary>
        internal static TitleBlockType SelectedTitleBlockType;
        /// <summary>
        /// Each row describes one sheet and each column name is looked up as a parameter name on
        /// that sheet. Cells are read by column position, so cell order must follow column order.
        /// </summary>
        internal static DataTable sheetParamTable;
        /// <summary>
        /// CopyAllSheetParameters checks only that this is non-null before it copies; the list's
        /// entries are not read there.
        /// </summary>
        internal static List<SheetParameterType> userSelectedSheetParameters;

        /// <summary>
        /// obj is expected to be a string. An empty string lists every sheet; any other text keeps
        /// sheets whose name or number contains it, ignoring case. With no active document the
        /// result is an empty list. Each hit becomes a SheetType carrying the sheet number, name,
        /// element id and a white background.
        /// </summary>
        internal static List<SheetType> SearchExistingSheet(object obj)
        {
            List<SheetType> list = new List<SheetType>();
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            if (doc != null)
            {
                var searchText = (string)obj;
                var collector = new FilteredElementCollector(doc);
                IEnumerable<ViewSheet> sheets = null;
                if (searchText == "")
                {
                    sheets = collector.OfClass(typeof(ViewSheet)).Cast<ViewSheet>();
                }
                else
                {
                    // IndexOf with OrdinalIgnoreCase matches substrings anywhere: "a1" finds
                    // number "A101" and also name "Plan A1". A hit in either field is enough.
                    sheets = collector.OfClass(typeof(ViewSheet)).Cast<ViewSheet>().Where(x => (x.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) || x.SheetNumber.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
                }
                if (sheets != null)
                {
                    foreach (var item in sheets)
                    {
                        list.Add(new SheetType
                        {
                            SheetID = item.SheetNumber,
                            SheetName = item.Name,
                            eID = item.Id,
                            BgColor = Brushes.White,
                        });
                    }
                    // Sheet numbers sort as strings, not as numbers: "A10" comes before "A2"
                    // because '1' precedes '2' at the second character.
                    list = list.OrderBy(sheet => sheet.SheetID).ToList();
                }
            }
            return list;
        }
        /// <summary>
        /// Walks the viewports of sheet eSheetID and returns the first whose ViewId equals eViewID,
        /// or null when that view has no viewport there. Callers pass SheetViewType.SheetDocTitle
        /// and ViewElementID, so those fields must hold a sheet id and a view id rather than a
        /// schedule instance id.
        /// </summary>
        internal static Viewport GettingViewport(ElementId eSheetID, ElementId eViewID)
        {
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            ViewSheet view = doc.GetElement(eSheetID) as ViewSheet;
            var viewports = view.GetAllViewports().Select(id => doc.GetElement(id) as Viewport).ToList();
            foreach (var item in viewports)
            {
                var existingView = doc.GetElement(item.ViewId);
                if (item.ViewId == eViewID)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// o must be a SheetType whose eID is a sheet. The result lists every viewport first, in
        /// GetAllViewports order, then each non-revision schedule instance owned by the sheet.
        /// CreateNewSheetViews_Handler pairs these rows with its new view types by position, so
        /// this order matters.
        /// </summary>
        internal static List<SheetViewType> GetSheetViewTypes(object o)
        {
            var sheet = (SheetType)o;
            List<SheetViewType> list = new List<SheetViewType>();
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            var vSheet = doc.GetElement(sheet.eID) as ViewSheet;
            var viewports = vSheet.GetAllViewports().Select(id => doc.GetElement(id) as Viewport).ToList();
            // UnplacedViewIndex is a 1-based counter shared by both loops: two viewports and one
            // schedule instance get 1, 2 and 3.
            int i = 1;

            foreach (var item in viewports)
            {
                var existingView = doc.GetElement(item.ViewId);
                // ViewParameters receives the view's non-empty parameter display strings.
                // ViewportElement keeps the viewport itself, so
                // PasteActionsLoadConfiguration_Handler can move it later without a lookup.
                var parameter = GetElementParameters(existingView);
                var view = existingView as View;
                list.Add(new SheetViewType()
                {
                    SheetID = vSheet.SheetNumber,
                    SheetDocTitle = sheet.eID,
                    ViewName = existingView.Name,
                    ViewElementID = existingView.Id,
                    ViewType = view.ViewType,
                    ViewScale = view.Scale,
                    ViewParameters = parameter,
                    ViewportElement = item,
                    UnplacedViewIndex = i
                });
                i = i + 1;
            }

            // Schedule instances are found by ownership of the sheet. The inner loop over every
            // ViewSchedule pairs each instance with the schedule it shows through ScheduleId.
            var scheduleUsersOnSheet = new FilteredElementCollector(doc).OwnedByView(vSheet.Id).OfClass(typeof(ScheduleSheetInstance));
            var viewSchedules = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule));
            foreach (ScheduleSheetInstance scheduleUserOnSheet in scheduleUsersOnSheet)
            {
                // Title-block revision schedules are left out, so callers working from this list
                // neither show nor copy them.
                if (!scheduleUserOnSheet.IsTitleblockRevisionSchedule)
                {
                    foreach (ViewSchedule viewSchedule in viewSchedules)
                    {
                        if (scheduleUserOnSheet.ScheduleId == viewSchedule.Id)
                        {
                            var location = scheduleUserOnSheet.Point;
                            View scheduleView = viewSchedule as View;
                            string scheduleUserName = scheduleUserOnSheet.Name;
                            ElementId scheduleUserElementId = scheduleUserOnSheet.Id;
                            ViewType viewType = scheduleView.ViewType;
                            // For a schedule row, ViewElementID holds the ScheduleSheetInstance
                            // id, not the schedule view's id, and ViewParameters and
                            // ViewportElement are null. Later code tells row kinds apart by
                            // testing whether that id resolves to a ScheduleSheetInstance.
                            list.Add(new SheetViewType()
                            {
                                SheetID = vSheet.SheetNumber,
                                SheetDocTitle = sheet.eID,
                                ViewName = scheduleUserOnSheet.Name,
                                ViewElementID = scheduleUserOnSheet.Id,
                                ViewType = scheduleView.ViewType,
                                ViewScale = scheduleView.Scale,
                                ViewParameters = null,
                                ViewportElement = null,
                                UnplacedViewIndex = i
                            });
                            i = i + 1;
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// o must be the ElementId of a sheet. The sheet's Outline min and max UV corners go into a
        /// ViewportBoundingBox2dInt, and its points become one four-point loop.
        /// PasteActionsLoadConfiguration_Handler reads points 0 to 3 as top-left, top-right,
        /// bottom-left and bottom-right.
        /// </summary>
        internal static ViewportLoop ViewPortLoopOfScheduleUser(object o)
        {
            var e = (ElementId)o;
            Document doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            ViewSheet vSheet = doc.GetElement(e) as ViewSheet;
            var scheduleBoundingBoxUV = vSheet.Outline;
            ViewportBoundingBox2dInt BBox = new ViewportBoundingBox2dInt();
            BBox.Add(new Point2dInt(scheduleBoundingBoxUV.Min));
            BBox.Add(new Point2dInt(scheduleBoundingBoxUV.Max));
            var loop = new ViewportLoop(4);
            loop.AddRange(BBox.GetPoints());
            return loop;
        }
        /// <summary>
        /// Returns null for a null sheet. Otherwise loop 0 is the sheet outline and each following
        /// loop is one viewport's box outline, in GetAllViewports order, giving count + 1 loops.
        /// Schedule instances are not included here; ViewPortLoopOfScheduleUsers builds those.
        /// </summary>
        internal static ViewportLoops ViewPortLoopOfPlanViews(object o)
        {
            SheetType sheet = (SheetType)o;
            if (sheet == null) return null;
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            var view = doc.GetElement(sheet.eID) as ViewSheet;
            Document document = view.Document;
            var viewports = view.GetAllViewports().Select(id => document.GetElement(id) as Viewport).ToList();
            var count = viewports.Count;
            ViewportLoops loops = new ViewportLoops(count + 1);
            var titleBoundingBoxUV = view.Outline;
            ViewportBoundingBox2dInt bBox = new ViewportBoundingBox2dInt();
            bBox.Add(new Point2dInt(titleBoundingBoxUV.Min));
            bBox.Add(new Point2dInt(titleBoundingBoxUV.Max));
            var loop = new ViewportLoop(4);
            loop.AddRange(bBox.GetPoints());
            loops.Add(loop);
            var placedViews = view.GetAllPlacedViews();
            foreach (var item in viewports)
            {
                var iLocation = item.GetBoxCenter();
                var iOutline = item.GetBoxOutline();

                // One box object serves the sheet outline and every viewport; Clear runs before
                // each viewport's two corners are added.
                bBox.Clear();
                bBox.Add(new Point2dInt(iOutline.MinimumPoint));
                bBox.Add(new Point2dInt(iOutline.MaximumPoint));

                loop = new ViewportLoop(4);
                loop.AddRange(bBox.GetPoints());
                loops.Add(loop);
            }
            return loops;
        }
        /// <summary>
        /// Builds one loop per non-revision schedule instance on the sheet whose bounding box
        /// exists in its owner view. The capacity counts every instance, revision ones included, so
        /// the result can hold fewer loops than that. A null sheet returns null.
        /// </summary>
        internal static ViewportLoops ViewPortLoopOfScheduleUsers(object o)
        {
            var sheet = (SheetType)o;
            if (sheet == null) return null;
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            var view = doc.GetElement(sheet.eID) as ViewSheet;
            Document document = view.Document;
            var scheduleUsersOnSheet = new FilteredElementCollector(document).OwnedByView(view.Id).OfClass(typeof(ScheduleSheetInstance));
            var viewSchedules = new FilteredElementCollector(document).OfClass(typeof(ViewSchedule));
            int count = scheduleUsersOnSheet.Count();
            ViewportLoops loops = new ViewportLoops(count);
            var bBox = new ViewportBoundingBox2dInt();
            foreach (ScheduleSheetInstance scheduleUserOnSheet in scheduleUsersOnSheet)
            {
                if (!scheduleUserOnSheet.IsTitleblockRevisionSchedule)
                {
                    foreach (ViewSchedule viewSchedule in viewSchedules)
                    {
                        if (scheduleUserOnSheet.ScheduleId == viewSchedule.Id)
                        {
                            var location = scheduleUserOnSheet.Point;
                            View scheduleView = viewSchedule as View;
                            string scheduleUserName = scheduleUserOnSheet.Name;
                            ElementId scheduleUserElementId = scheduleUserOnSheet.Id;
                            ViewType viewType = scheduleView.ViewType;

                            // The box is taken in the owner view, which is the sheet. An instance
                            // with no box there is skipped rather than added with empty corners.
                            BoundingBoxXYZ bboxXyz = scheduleUserOnSheet.get_BoundingBox(document.GetElement(scheduleUserOnSheet.OwnerViewId) as View);
                            if (bboxXyz != null)
                            {
                                bBox.Clear();
                                bBox.Add(new Point2dInt(bboxXyz.Min));
                                bBox.Add(new Point2dInt(bboxXyz.Max));
                                var loop = new ViewportLoop(4);
                                loop.AddRange(bBox.GetPoints());
                                loops.Add(loop);
                            }
                        }
                    }
                }
            }
            return loops;
        }
        /// <summary>
        /// Shows a WPF open-file dialog and returns the chosen path. It returns "" when the user
        /// cancels, since ShowDialog then gives false or null, and also when the dialog throws; the
        /// exception message goes to the console. o is not read.
        /// </summary>
        internal static string GettingPDFPath(object o)
        {
            string FILENAME = "";
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // The filter alternates label and pattern separated by '|', giving two choices,
                // *.pdf and *.rvt; the first pair is the one selected when the dialog opens.
                openFileDialog1.Filter = "Document Files (*.pdf)|*.pdf|Image Files (*.rvt)|*.rvt";
                var result = openFileDialog1.ShowDialog();
                if (result == true)
                {
                    FILENAME = openFileDialog1.FileName;
                    return FILENAME;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return FILENAME;
        }
        /// <summary>
        /// Collects each parameter's display string in GetOrderedParameters order and skips null or
        /// empty ones. Result positions do not match parameter positions: values "1:100", null and
        /// "Level 1" give two entries.
        /// </summary>
        internal static List<string> GetElementParameters(Autodesk.Revit.DB.Element e)
        {
            IList<Autodesk.Revit.DB.Parameter> parameters = e.GetOrderedParameters();
            List<string> list = new List<string>(parameters.Count);
            foreach (Autodesk.Revit.DB.Parameter item in parameters)
            {
                if (item.AsValueString() != null && item.AsValueString().Length > 0)
                    list.Add(item.AsValueString());
            }
            return list;
        }
        /// <summary>
        /// Keeps only writable parameters, recording each one's definition, name and display
        /// string, or "" when it has none. Read-only parameters are absent, so the list can be
        /// shorter than the ordered parameter count.
        /// </summary>
        internal static List<SheetParameterType> GetElementParameterswithbuiltinparam(Autodesk.Revit.DB.Element e)
        {
            IList<Autodesk.Revit.DB.Parameter> parameters = e.GetOrderedParameters();
            List<SheetParameterType> list = new List<SheetParameterType>(parameters.Count);
            foreach (Autodesk.Revit.DB.Parameter item in parameters)
            {
                if (!item.IsReadOnly)
                {
                    SheetParameterType k = new SheetParameterType();
                    k.ParameterValue = "";
                    if (item.AsValueString() != null && item.AsValueString().Length > 0)
                    {
                        k.ParameterValue = item.AsValueString();
                    }
                    k.Definition = item.Definition;
                    k.Parameter = item.Definition.Name;
                    list.Add(k);

                }

            }
            return list;
        }
        /// <summary>
        /// Returns true to report a clash: a repeated number or name inside the batch, or a batch
        /// number or name equal to an existing sheet's. Comparisons are exact and case-sensitive.
        /// Numbers A101 and A102 both named "Plan" clash at the second GroupBy, while "a101"
        /// against an existing "A101" does not. An empty batch returns false.
        /// </summary>
        internal static bool SubmitBtnClicked_Handler(ObservableCollection<DuplicateSheetType> allSEL_SheetInfo)
        {
            bool returnValue = false;
            if (allSEL_SheetInfo.GroupBy(x => x.SheetNumber).Any(g => g.Count() > 1))
            {
                returnValue = true;
                return returnValue;
            }
            if (allSEL_SheetInfo.GroupBy(x => x.SheetName).Any(g => g.Count() > 1))
            {
                returnValue = true;
                return returnValue;
            }

            //check with other views
            List<SheetType> list = SearchExistingSheet("");
            foreach (var item in allSEL_SheetInfo)
            {
                string sheetNumber = item.SheetNumber;
                string sheetName = item.SheetName;

                foreach (var existing in list)
                {
                    string existingSheetNumber = existing.SheetID;
                    string existingSheetName = existing.SheetName;

                    if (existingSheetNumber == sheetNumber || existingSheetName == sheetName)
                    {
                        returnValue = true;
                        return returnValue;
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Tests one sheet number o against every existing sheet, exact and case-sensitive, and
        /// returns true at the first equal number; sheet names are not compared.
        /// </summary>
        internal static bool SubmitBtnClickedrevised_Handler(string o)
        {
            bool returnValue = false;

            //check with other views
            List<SheetType> list = SearchExistingSheet("");
            foreach (var existing in list)
            {
                string existingSheetNumber = existing.SheetID;
                string existingSheetName = existing.SheetName;

                if (existingSheetNumber == o)
                {
                    returnValue = true;
                    return returnValue;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// A view is kept when its type is ThreeD, FloorPlan, CeilingPlan, AreaPlan, Elevation,
        /// EngineeringPlan, Section, Detail or Legend; the negated chain of != tests expresses the
        /// first eight. View templates are not filtered out.
        /// </summary>
        internal static List<ViewDropdownType> AllExistingViewType()
        {
            var returnValue = new List<ViewDropdownType>();
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            var existingViews = new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>();
            foreach (var v in existingViews)
            {
                string name = v.ViewType.ToString();
                var id = v.Id;
                if (!(v.ViewType != ViewType.ThreeD
                    && v.ViewType != ViewType.FloorPlan
                    && v.ViewType != ViewType.CeilingPlan
                    && v.ViewType != ViewType.AreaPlan
                    && v.ViewType != ViewType.Elevation
                    && v.ViewType != ViewType.EngineeringPlan
                    && v.ViewType != ViewType.Section
                    && v.ViewType != ViewType.Detail)
                    || v.ViewType == ViewType.Legend)
                {
                    var ViewDropdownType = new ViewDropdownType()
                    {
                        Name = name,
                        ViewElementID = id,
                    };
                    // Deduplicates by type name, keeping the id of the first view met in collector
                    // order: three floor plans yield one "FloorPlan" entry carrying the first
                    // plan's id.
                    if (!returnValue.Any(a => a.Name == name))
                    {
                        returnValue.Add(ViewDropdownType);
                    }
                }
            }
            if (returnValue != null && returnValue.Count > 0)
            {
                // The final list is alphabetical by type name, so "AreaPlan" precedes
                // "CeilingPlan" and "ThreeD" comes near the end.
                returnValue = returnValue.OrderBy(allViewType => allViewType.Name).ToList();
            }
            return returnValue;
        }
        /// <summary>
        /// Gathers the ids of views placed on any sheet, then lists the views not among them. It
        /// keeps only the listed types plus Schedule and Legend, and excludes templates and
        /// title-block revision schedules. DisplayName is "Type/Name", for example "FloorPlan/Level
        /// 1", and the result is sorted by it.
        /// </summary>
        internal static List<UnPlacedViewType> AllExistingUnPlacedViewTypes()
        {
            var returnValue = new List<UnPlacedViewType>();
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            var collector = new FilteredElementCollector(doc);

            List<ElementId> viewIDs = new List<ElementId>();

            IEnumerable<ViewSheet> filteredSheets = null;
            filteredSheets = collector.OfClass(typeof(ViewSheet)).Cast<ViewSheet>() as IEnumerable<ViewSheet>;

            if (filteredSheets != null)
            {
                foreach (var item in filteredSheets)
                {
                    // Ids from all sheets go into one flat list; a view on two sheets appears
                    // twice, which only adds comparisons in the scan below.
                    viewIDs.AddRange(item.GetAllPlacedViews());
                }
            }

            var existingViews = new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>();
            // With no placed views anywhere, every view is listed as unplaced.
            if (viewIDs != null)
            {
                foreach (var v in existingViews)
                {
                    bool exitloop = false;

                    // Linear scan per view. A match counts as placed only for non-legend views, so
                    // legends stay in the result even when they are already on sheets.
                    foreach (var viewID in viewIDs)
                    {
                        if (v.Id == viewID)
                        {
                            if (v.ViewType != ViewType.Legend)
                            {
                                exitloop = true;
                                break;
                            }
                        }
                    }

                    //not placed on sheet
                    if (!exitloop)
                    {
                        var existingView = doc.GetElement(v.Id) as View;
                        if (!(existingView.ViewType != ViewType.ThreeD
                            && existingView.ViewType != ViewType.FloorPlan
                            && existingView.ViewType != ViewType.CeilingPlan
                            && existingView.ViewType != ViewType.AreaPlan
                            && existingView.ViewType != ViewType.Elevation
                            && existingView.ViewType != ViewType.EngineeringPlan
                            && existingView.ViewType != ViewType.Section
                            && existingView.ViewType != ViewType.Detail
                            && existingView.ViewType != ViewType.Schedule)
                            || existingView.ViewType == ViewType.Legend)
                        {
                            if (!existingView.IsTemplate)
                            {

                                // Schedules get an extra test because revision schedules are
                                // ViewSchedule too; both branches build the same entry.
                                if (existingView is ViewSchedule)
                                {
                                    var existingSchedule = existingView as ViewSchedule;
                                    if (!existingSchedule.IsTitleblockRevisionSchedule)
                                    {
                                        var tempView = new UnPlacedViewType()
                                        {
                                            Type = existingView.ViewType.ToString(),
                                            Name = existingView.Name,
                                            DisplayName = existingView.ViewType.ToString() + "/" + existingView.Name,
                                            ViewElementID = existingView.Id,
                                        };
                                        returnValue.Add(tempView);
                                    }
                                }
                                else
                                {
                                    var tempView = new UnPlacedViewType()
                                    {
                                        Type = existingView.ViewType.ToString(),
                                        Name = existingView.Name,
                                        DisplayName = existingView.ViewType.ToString() + "/" + existingView.Name,
                                        ViewElementID = existingView.Id,
                                    };
                                    returnValue.Add(tempView);
                                }
                            }
                        }
                    }
                }
            }

            if (returnValue != null && returnValue.Count > 0)
            {
                returnValue = returnValue.OrderBy(unPlacedView => unPlacedView.DisplayName).ToList();
            }

            return returnValue;
        }
        /// <summary>
        /// Collects title block types (FamilySymbol elements in OST_TitleBlocks), not the instances
        /// on sheets; the two filters on one collector combine. Each entry keeps its element so
        /// CreatingSheet can cast it back to FamilySymbol.
        /// </summary>
        internal static IList<TitleBlockType> AllExistingTitleBlock()
        {
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(FamilySymbol));
            collector.OfCategory(BuiltInCategory.OST_TitleBlocks);
            IList<Autodesk.Revit.DB.Element> titleBlocks = collector.ToElements();
            IList<TitleBlockType> list = new List<TitleBlockType>();
            foreach (var tb in titleBlocks)
            {
                list.Add(new TitleBlockType()
                {
                    Name = tb.Name,
                    TitleBlockElement = tb,
                });
            }
            return list;
        }
        /// <summary>
        /// viewTypeString is compared with ViewType.ToString(), so it must use enum names such as
        /// "FloorPlan" or "ThreeD". Only templates are returned, sorted by name; a string that
        /// matches nothing gives an empty list.
        /// </summary>
        internal static List<ViewTemplateType> GetAllViewTemplates(string viewTypeString)
        {
            var viewTemplateTypes = new List<ViewTemplateType>();
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            var existingViews = from v in new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>()
                                where v.IsTemplate
                                where v.ViewType.ToString() == viewTypeString
                                select v;
            if (existingViews != null && existingViews.Count() > 0)
            {
                foreach (var v in existingViews)
                {
                    var type = new ViewTemplateType();
                    type.Name = v.Name;
                    type.ViewElementID = v.Id;
                    viewTemplateTypes.Add(type);
                }
                viewTemplateTypes = viewTemplateTypes.OrderBy(viewTemplateType => viewTemplateType.Name).ToList();
            }
            return viewTemplateTypes;
        }
        /// <summary>
        /// Creates one sheet per row of sheetParamTable with the title block from
        /// SelectedTitleBlockType. For each column it sets the parameter named by the column from
        /// the cell at the same position, skipping empty cells. Nothing happens when the table is
        /// null or has no rows or columns.
        /// </summary>
        internal static void CreatingSheet()
        {
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            var familyTitleBlockSymbol = SelectedTitleBlockType.TitleBlockElement as FamilySymbol;
            try
            {
                if (sheetParamTable != null)
                {
                    if ((sheetParamTable.Columns.Count) > 0 && (sheetParamTable.Rows.Count) > 0)
                    {
                        foreach (DataRow row in sheetParamTable.Rows)
                        {
                            // Each row has its own transaction, so rows already committed stay
                            // when a later row fails. An exception leaving this block skips that
                            // row's Commit, and the outer catch ends the loop silently.
                            using (Transaction t = new Transaction(doc, "Sheet Assistant"))
                            {
                                t.Start();

                                ViewSheet vSheet = null;
                                //create sheet
                                vSheet = ViewSheet.Create(doc, familyTitleBlockSymbol.Id);
                                int columnCount = 0;
                                foreach (DataColumn column in sheetParamTable.Columns)
                                {
                                    // When no parameter has the column's name, or Set fails, the
                                    // exception is swallowed and the column is passed over.
                                    // Columns without a matching sheet parameter therefore do not
                                    // stop the sheet.
                                    Parameter param = vSheet.LookupParameter(column.ColumnName);
                                    try
                                    {
                                        string value = row[columnCount].ToString();
                                        if (value.Length > 0)
                                        {
                                            param.Set(value);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // columnCount advances on every column, so row[columnCount]
                                    // always reads the cell under the column being processed.
                                    columnCount++;
                                }
                                t.Commit();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads SHEET_WIDTH and SHEET_HEIGHT from the first title block in a collector scoped to
        /// the sheet, and returns half of each with Z at 0. Width 2.8 and height 2.0 give (1.4,
        /// 1.0, 0). The title block's own location is not added. Existing unplaced views are
        /// dropped at this point.
        /// </summary>
        private static XYZ GettingDimension(ElementId VsheetViewID)
        {
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            FamilyInstance familyInstance = new FilteredElementCollector(doc, VsheetViewID).OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement() as FamilyInstance;
            double tbWidth = familyInstance.get_Parameter((BuiltInParameter.SHEET_WIDTH)).AsDouble();
            double tbHeight = familyInstance.get_Parameter((BuiltInParameter.SHEET_HEIGHT)).AsDouble();
            double tbWidth1 = tbWidth / 2;
            double tbHeight1 = tbHeight / 2;
            XYZ origin = new XYZ(tbWidth1, tbHeight1, 0);
            return origin;
        }
        /// <summary>
        /// Fills an already created target sheet, newSheet.ElementId, from a source sheet.
        /// Transaction "Sheet Assistant" places one item per entry of newViewTypes according to its
        /// checked option. Transaction "Arrange Views" then repositions every placed item from the
        /// lookup lists. Exceptions go to the console, and if the second transaction fails, the
        /// first one's placements stay committed.
        /// </summary>
        internal static bool CreateNewSheetViews_Handler(NewSheetType newSheet, ObservableCollection<NewViewType> newViewTypes, SheetType o, PageType pageType)
        {
            bool isCreated = false;
            List<SheetViewType> placedViewTypes = new List<SheetViewType>();
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            try
            {
                ElementId sourceSheetId = null;
                // On the load-configuration page the source is the first ViewSheet the collector
                // returns; on the new-sheets page it is o.eID.
                if (pageType == PageType.Page_LoadConfiguration)
                {
                    List<ViewSheet> sheets = new FilteredElementCollector(doc).WhereElementIsNotElementType().OfClass(typeof(ViewSheet)).Cast<ViewSheet>().ToList();
                    if (sheets != null && sheets.Count > 0)
                    {
                        sourceSheetId = sheets[0].Id;
                    }
                }
                else if (pageType == PageType.Page_NewSheets)
                {
                    sourceSheetId = o.eID;
                }
                var sourceView = doc.GetElement(sourceSheetId) as View;
                var sourceSheet = doc.GetElement(sourceSheetId) as ViewSheet;
                // Viewports come from a collector scoped to the source sheet and schedule
                // instances from ownership. All ViewSchedules are fetched once so instances can be
                // matched through ScheduleId.
                var existingViewports = new FilteredElementCollector(doc, sourceView.Id).OfClass(typeof(Viewport));
                var existingScheduleSheets = new FilteredElementCollector(doc).OwnedByView(sourceView.Id).OfClass(typeof(ScheduleSheetInstance));
                var existingSchedules = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule));
                using (Transaction t = new Transaction(doc, "Sheet Assistant"))
                {
                    t.Start();
                    var targetSheet = doc.GetElement(newSheet.ElementId) as ViewSheet;
                    // New-sheets pages recompute rows from o; load-configuration pages use the
                    // static sourceSheetViewTypes. Rows are changed below and collected in
                    // placedViewTypes, so on that page the static list's entries change as well.
                    List<SheetViewType> sourceViewTypes = null;
                    if (pageType == PageType.Page_NewSheets)
                    {
                        sourceViewTypes = GetSheetViewTypes(o);
                    }
                    else if (pageType == PageType.Page_LoadConfiguration)
                    {
                        sourceViewTypes = sourceSheetViewTypes;
                    }
                    // index pairs the n-th new view type with the n-th source row. It advances
                    // once per new view type whatever option is chosen, so both lists must share
                    // an order and sourceViewTypes must be at least as long.
                    int index = 0;
                    foreach (var newViewType in newViewTypes)
                    {
                        // With no sub-option checked, the entry is handled as "Duplicate Source".
                        // Option names are matched as exact strings.
                        string selectedOption = "Duplicate Source";
                        foreach (var subViewType in newViewType.SubViewTypes)
                        {
                            if (subViewType.IsRadioChecked)
                            {
                                selectedOption = subViewType.Name;
                                break;
                            }
                        }

                        if (selectedOption == "Duplicate Source")
                        {
                            var sourceViewType = sourceViewTypes[index];
                            var existingView = doc.GetElement(sourceViewType.ViewElementID) as View;
                            View newView = null;
                            // Duplicate settings come from the first DuplicateSources entry: an
                            // optional view template, the detailing flag and a name suffix.
                            var duplicateSource = newViewType.DuplicateSources[0];
                            var viewTemplate = duplicateSource.SelectedViewTemplateDuplicateSource;
                            ElementId viewTemplateId = null;
                            if (viewTemplate != null)
                            {
                                viewTemplateId = viewTemplate.ViewElementID;
                            }
                            bool withDetailing = duplicateSource.WithDetailing;
                            string nameSuffix = duplicateSource.TxtNameSuffix;

                            // For a schedule row the schedule is not duplicated. A new instance of
                            // the same schedule is placed on the target at the source instance's
                            // point, and the row is redirected to that instance and sheet so
                            // "Arrange Views" can find it.
                            if (doc.GetElement(sourceViewType.ViewElementID) is ScheduleSheetInstance)
                            {
                                foreach (ScheduleSheetInstance existingScheduleSheet in existingScheduleSheets)
                                {
                                    if (existingScheduleSheet.Id == sourceViewType.ViewElementID && !existingScheduleSheet.IsTitleblockRevisionSchedule)
                                    {
                                        foreach (ViewSchedule existingSchedule in existingSchedules)
                                        {
                                            if (existingScheduleSheet.ScheduleId == existingSchedule.Id)
                                            {
                                                var location = existingScheduleSheet.Point;
                                                location = new XYZ(location.X, location.Y, location.Z);
                                                var scheduleSheetInstance = ScheduleSheetInstance.Create(doc, targetSheet.Id, existingSchedule.Id, location);
                                                sourceViewType.ViewType = ViewType.Schedule;
                                                sourceViewType.ViewTypeString = "Schedule";
                                                sourceViewType.SheetDocTitle = targetSheet.Id;
                                                sourceViewType.ViewElementID = scheduleSheetInstance.Id;
                                                placedViewTypes.Add(sourceViewType);
                                                if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                                {
                                                    scheduleSheetInstance.Pinned = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (existingView.ViewType == ViewType.Legend)
                            {
                                // Legends are placed as they are rather than duplicated.
                                newView = existingView;
                            }
                            else
                            {
                                // Other views are duplicated with or without detailing. A template
                                // is applied only when it has both a name and an id. A suffix is
                                // joined with "/", so "Level 1" and "B" give "Level 1/B"; with no
                                // suffix the name given by Duplicate is kept.
                                var duplicateOption = withDetailing ? ViewDuplicateOption.WithDetailing : ViewDuplicateOption.Duplicate;
                                var duplicateViewID = existingView.Duplicate(duplicateOption);
                                newView = doc.GetElement(duplicateViewID) as View;
                                if (viewTemplate != null && !string.IsNullOrEmpty(viewTemplate.Name) && viewTemplateId != null)
                                {
                                    newView.ViewTemplateId = viewTemplateId;
                                }
                                if (!string.IsNullOrEmpty(nameSuffix))
                                {
                                    newView.Name = existingView.Name + "/" + nameSuffix;
                                }
                            }

                            if (newView != null)
                            {
                                // The new viewport goes to the box center of the source viewport
                                // that shows the original view, so the target starts with the
                                // source layout. Rows whose view has no viewport on the source
                                // sheet are not added to placedViewTypes.
                                foreach (Viewport existingViewport in existingViewports)
                                {
                                    if (existingViewport.SheetId == sourceSheet.Id && existingViewport.ViewId == existingView.Id)
                                    {
                                        var viewport = Viewport.Create(doc, targetSheet.Id, newView.Id, existingViewport.GetBoxCenter());
                                        sourceViewType.SheetDocTitle = targetSheet.Id;
                                        sourceViewType.ViewElementID = newView.Id;
                                        placedViewTypes.Add(sourceViewType);
                                        if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                        {
                                            viewport.Pinned = true;
                                        }
                                    }
                                }
                            }
                        }
                        else if (selectedOption == "Existing Unplaced View")
                        {
                            // The view comes from the first ExistingUplacedViews entry; nothing is
                            // placed when no view is selected there.
                            var sourceViewType = sourceViewTypes[index];
                            var unPlacedView = newViewType.ExistingUplacedViews[0].SelectedUnPlacedView;
                            if (unPlacedView != null && unPlacedView.ViewElementID != null)
                            {
                                ElementId unPlacedViewId = unPlacedView.ViewElementID;
                                var view = doc.GetElement(unPlacedViewId) as View;
                                // Views are dropped at the half-size point from GettingDimension;
                                // their final position is set later in "Arrange Views".
                                XYZ sheetCenter = GettingDimension(targetSheet.Id);
                                if (pageType == PageType.Page_NewSheets)
                                {
                                    // Type is compared with "Schedule", the ViewType name stored
                                    // by AllExistingUnPlacedViewTypes. Schedules become an
                                    // instance; other views get a viewport only when
                                    // CanAddViewToSheet allows it, and otherwise the row is left
                                    // out.
                                    if (unPlacedView.Type == "Schedule")
                                    {
                                        var scheduleSheetInstance = ScheduleSheetInstance.Create(doc, targetSheet.Id, unPlacedViewId, sheetCenter);
                                        sourceViewType.ViewType = ViewType.Schedule;
                                        sourceViewType.ViewTypeString = unPlacedView.Type;
                                        sourceViewType.SheetDocTitle = targetSheet.Id;
                                        sourceViewType.ViewElementID = scheduleSheetInstance.Id;
                                        placedViewTypes.Add(sourceViewType);
                                        if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                        {
                                            scheduleSheetInstance.Pinned = true;
                                        }
                                    }
                                    else if (Viewport.CanAddViewToSheet(doc, targetSheet.Id, view.Id))
                                    {
                                        var viewport = Viewport.Create(doc, targetSheet.Id, view.Id, sheetCenter);
                                        sourceViewType.ViewType = view.ViewType;
                                        sourceViewType.ViewTypeString = unPlacedView.Type;
                                        sourceViewType.SheetDocTitle = targetSheet.Id;
                                        sourceViewType.ViewElementID = view.Id;
                                        placedViewTypes.Add(sourceViewType);
                                        if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                        {
                                            viewport.Pinned = true;
                                        }
                                    }
                                }
                                else if (pageType == PageType.Page_LoadConfiguration)
                                {
                                    if (unPlacedView.Type == "Schedule")
                                    {
                                        var scheduleSheetInstance = ScheduleSheetInstance.Create(doc, targetSheet.Id, unPlacedViewId, sheetCenter);
                                        sourceViewType.ViewType = ViewType.Schedule;
                                        sourceViewType.ViewTypeString = unPlacedView.Type;
                                        sourceViewType.SheetDocTitle = targetSheet.Id;
                                        sourceViewType.ViewElementID = scheduleSheetInstance.Id;
                                        placedViewTypes.Add(sourceViewType);
                                        if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                        {
                                            scheduleSheetInstance.Pinned = true;
                                        }
                                    }
                                    // In this branch the viewport check follows the schedule
                                    // branch rather than being an else. A row placed here gets
                                    // ViewType Schedule and ViewTypeString "Schedule" whatever the
                                    // view's kind.
                                    if (Viewport.CanAddViewToSheet(doc, targetSheet.Id, view.Id))
                                    {
                                        var viewport = Viewport.Create(doc, targetSheet.Id, view.Id, sheetCenter);
                                        sourceViewType.ViewType = ViewType.Schedule;
                                        sourceViewType.ViewTypeString = ViewType.Schedule.ToString();
                                        sourceViewType.SheetDocTitle = targetSheet.Id;
                                        sourceViewType.ViewElementID = view.Id;
                                        placedViewTypes.Add(sourceViewType);
                                        if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                        {
                                            viewport.Pinned = true;
                                        }
                                    }
                                }
                            }
                        }
                        else if (selectedOption == "New View")
                        {
                            // "New View" creates a fresh empty view of the source's kind instead
                            // of copying it. For plans, the level is the first Level whose name
                            // equals the string in the source's "Level" parameter.
                            var sourceViewType = sourceViewTypes[index];
                            var existingView = doc.GetElement(sourceViewType.ViewElementID) as View;
                            ElementId levelId = null;
                            if (existingView is ViewPlan)
                            {
                                Parameter levelParameter = existingView.LookupParameter("Level");
                                string levelName = levelParameter.AsString();
                                var levelCollector = new FilteredElementCollector(doc);
                                levelCollector.OfClass(typeof(Level));
                                Level level = levelCollector.Cast<Level>().First(lvl => lvl.Name == levelName);
                                levelId = level.Id;
                            }
                            // The ViewFamilyType is the first one GetAllAssociatedViewFamilyTypes
                            // yields for the source's kind. For a schedule row existingView is
                            // null, because the element is an instance, so FindingExistingView
                            // matches no branch and newView stays null; only the instance below is
                            // placed.
                            ElementId viewFamilyTypeId = GetAllAssociatedViewFamilyTypes(doc, existingView, sourceViewType.ViewType).First().Id;
                            View newView = FindingExistingView(sourceViewType.ViewType, existingView, viewFamilyTypeId, levelId);

                            // Recreates the instance as the duplicate path does. The breaks stop
                            // after the first match because an instance id and its schedule each
                            // occur once.
                            if (doc.GetElement(sourceViewType.ViewElementID) is ScheduleSheetInstance)
                            {
                                foreach (ScheduleSheetInstance existingScheduleSheet in existingScheduleSheets)
                                {
                                    if (existingScheduleSheet.Id == sourceViewType.ViewElementID)
                                    {
                                        if (!existingScheduleSheet.IsTitleblockRevisionSchedule)
                                        {
                                            foreach (ViewSchedule existingSchedule in existingSchedules)
                                            {
                                                if (existingScheduleSheet.ScheduleId == existingSchedule.Id)
                                                {
                                                    var location = existingScheduleSheet.Point;
                                                    location = new XYZ(location.X, location.Y, location.Z);
                                                    var scheduleSheetInstance = ScheduleSheetInstance.Create(doc, targetSheet.Id, existingSchedule.Id, location);
                                                    sourceViewType.ViewType = ViewType.Schedule;
                                                    sourceViewType.ViewTypeString = "Schedule";
                                                    sourceViewType.SheetDocTitle = targetSheet.Id;
                                                    sourceViewType.ViewElementID = scheduleSheetInstance.Id;
                                                    placedViewTypes.Add(sourceViewType);
                                                    if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                                    {
                                                        scheduleSheetInstance.Pinned = true;
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (existingView.ViewType == ViewType.Legend)
                            {
                                // FindingExistingView has no branch for legends and returns null
                                // for them, so the existing legend is placed instead.
                                newView = existingView;
                            }

                            if (newView != null)
                            {
                                // As in the duplicate path, the viewport takes the source
                                // viewport's box center, and only rows with such a viewport join
                                // placedViewTypes.
                                foreach (Viewport existingViewport in existingViewports)
                                {
                                    if (existingViewport.SheetId == sourceSheet.Id && existingViewport.ViewId == existingView.Id)
                                    {
                                        var viewport = Viewport.Create(doc, targetSheet.Id, newView.Id, existingViewport.GetBoxCenter());
                                        sourceViewType.SheetDocTitle = targetSheet.Id;
                                        sourceViewType.ViewElementID = newView.Id;
                                        placedViewTypes.Add(sourceViewType);
                                        if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                        {
                                            viewport.Pinned = true;
                                        }
                                    }
                                }
                            }
                        }
                        index++;
                    }
                    t.Commit();
                }

                // Each placed row is dispatched by what its id now resolves to. Schedule instances
                // go to PastingViewSchedulePorts; other rows have their viewport found on the
                // target sheet through SheetDocTitle and ViewElementID and go to PastingViewPorts.
                using (Transaction t = new Transaction(doc, "Arrange Views"))
                {
                    t.Start();
                    if (placedViewTypes != null && placedViewTypes.Count > 0)
                    {
                        foreach (var placedViewType in placedViewTypes)
                        {
                            if (doc.GetElement(placedViewType.ViewElementID) is ScheduleSheetInstance)
                            {
                                var scheduleSheet = doc.GetElement(placedViewType.ViewElementID) as ScheduleSheetInstance;
                                PastingViewSchedulePorts(placedViewType, scheduleSheet, pageType);
                            }
                            else
                            {
                                var viewport = GettingViewport(placedViewType.SheetDocTitle, placedViewType.ViewElementID);
                                PastingViewPorts(placedViewType, viewport, pageType);
                            }
                        }
                    }
                    t.Commit();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return isCreated;
        }
        /// <summary>
        /// Returns true only when both strings name plan types: FloorPlan, CeilingPlan,
        /// EngineeringPlan or AreaPlan. ("FloorPlan", "CeilingPlan") gives true, while ("Section",
        /// "Section") gives false, so callers test equality separately.
        /// </summary>
        private static bool IsPairedEntities(string source, string target)
        {
            if (source == ViewType.FloorPlan.ToString() || source == ViewType.CeilingPlan.ToString() || source == ViewType.EngineeringPlan.ToString() || source == ViewType.AreaPlan.ToString())
            {
                if (target == ViewType.FloorPlan.ToString() || target == ViewType.CeilingPlan.ToString() || target == ViewType.EngineeringPlan.ToString() || target == ViewType.AreaPlan.ToString())
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Sets vSheet parameters from row, skipping the "Row #" and "Sheet ID" columns. Unlike
        /// CreatingSheet it writes empty cells too. A failed lookup or Set is swallowed for that
        /// column alone.
        /// </summary>
        private static void CopyAllSheetParameters(ViewSheet vSheet, DataRow row)
        {
            if (sheetParamTable != null && userSelectedSheetParameters != null && sheetParamTable.Columns.Count > 0)
            {
                int columnCount = 0;
                foreach (DataColumn column in sheetParamTable.Columns)
                {
                    if (column.ColumnName != "Row #" && column.ColumnName != "Sheet ID")
                    {
                        Parameter selectedParam = vSheet.LookupParameter(column.ColumnName);
                        BuiltInParameter name = SheetsHandler.Instance.GetBuiltInParameter(column.ColumnName);
                        try
                        {
                            string value = row[columnCount].ToString();
                            selectedParam.Set(value);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The counter also counts skipped columns: with columns "Row #", "Sheet ID"
                    // and "Sheet Name", the "Sheet Name" value comes from row[2].
                    columnCount++;
                }
            }
        }
        /// <summary>
        /// Moves a viewport to the layout of a matching row in the lookup list chosen by pageType.
        /// Matching tries view type or paired plan types together with ViewTypeId first, then type
        /// alone, and the first match wins. Its alignment strings, origin and size are copied onto
        /// vSheetType; with no match the viewport stays where it is.
        /// </summary>
        private static void PastingViewPorts(SheetViewType vSheetType, Viewport viewport, PageType pageType)
        {
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            List<SheetViewType> sourceViewTypes = null;
            if (pageType == PageType.Page_TargetSheets || pageType == PageType.Page_NewSheets)
            {
                sourceViewTypes = targetSheetViewTypes;
            }
            else if (pageType == PageType.Page_LoadConfiguration)
            {
                sourceViewTypes = sourceSheetViewTypes;
            }
            bool found = false;
            SheetViewType ViewSetX = null;
            foreach (var sourceViewType in sourceViewTypes)
            {
                if (pageType == PageType.Page_TargetSheets || pageType == PageType.Page_NewSheets)
                {
                    bool isFound = sourceViewType.ViewType == vSheetType.ViewType || IsPairedEntities(sourceViewType.ViewType.ToString(), vSheetType.ViewType.ToString());
                    // The conditional is true only when the types agree and the ViewTypeIds are
                    // equal.
                    if (isFound == true ? sourceViewType.ViewTypeId == vSheetType.ViewTypeId : false)
                    {
                        vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                        vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                        ViewSetViewProperties(sourceViewType, vSheetType);
                        // ViewSetX records the matched row only on target and new-sheets pages.
                        // PlaceAlign below depends on it, so on the load-configuration page a
                        // PlaceAlign row takes the else branch.
                        ViewSetX = sourceViewType;
                        found = true;
                        break;
                    }
                }
                else if (pageType == PageType.Page_LoadConfiguration)
                {
                    if ((sourceViewType.ViewTypeString == vSheetType.ViewTypeString || IsPairedEntities(sourceViewType.ViewTypeString, vSheetType.ViewTypeString)) && sourceViewType.ViewTypeId == vSheetType.ViewTypeId)
                    {                        
                        vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                        vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                        ViewSetViewProperties(sourceViewType, vSheetType);
                        found = true;
                        break;
                    }
                }
            }
            if (!found)
            {
                foreach (var sourceViewType in sourceViewTypes)
                {
                    if (pageType == PageType.Page_TargetSheets || pageType == PageType.Page_NewSheets)
                    {
                        if (sourceViewType.ViewType == vSheetType.ViewType || IsPairedEntities(sourceViewType.ViewType.ToString(), vSheetType.ViewType.ToString()))
                        {
                            vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                            vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                            ViewSetViewProperties(sourceViewType, vSheetType);
                            ViewSetX = sourceViewType;
                            found = true;
                            break;
                        }
                    }
                    else if (pageType == PageType.Page_LoadConfiguration)
                    {
                        if (sourceViewType.ViewTypeString == vSheetType.ViewType.ToString() || IsPairedEntities(sourceViewType.ViewTypeString, vSheetType.ViewType.ToString()))
                        {
                            vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                            vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                            ViewSetViewProperties(sourceViewType, vSheetType);
                            found = true;
                            break;
                        }
                    }
                }
            }
            if (found)
            {
                var tbHeight = 0.0;

                if (pageType == PageType.Page_TargetSheets || pageType == PageType.Page_NewSheets)
                {
                    ElementId VsheetViewID = vSheetType.SheetDocTitle;
                    FamilyInstance familyInstance = new FilteredElementCollector(doc, VsheetViewID).OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement() as FamilyInstance;
                    double tbHeight1 = familyInstance.get_Parameter((BuiltInParameter.SHEET_HEIGHT)).AsDouble();
                    double tbWidth = familyInstance.get_Parameter((BuiltInParameter.SHEET_WIDTH)).AsDouble();
                    // Height is converted to millimetres for the target-sheet pages. For
                    // Page_LoadConfiguration it is taken from the stored row as it is.
                    tbHeight = Utility.Util.feetToMmRounded(tbHeight1);
                }
                else if (pageType == PageType.Page_LoadConfiguration)
                {
                    tbHeight = CopiedTargetSheetViewType.ViewHeight;
                }
                var outline = viewport.GetBoxOutline();
                // Only the Z of this half-size vector is used, keeping the box center's Z when it
                // is reset.
                var halfEntityOfViewport = (outline.MaximumPoint - outline.MinimumPoint) / 2;
                // The loop gives the viewport's current extent. width and height are ints, so
                // width / 2 and height / 2 use integer division: a width of 101 gives 50.
                ViewportLoop loop = positionOfBBox2dInt(viewport);
                Point2dInt topLeft = loop[0];
                Point2dInt topRight = loop[1];
                Point2dInt BL = loop[2];
                Point2dInt BR = loop[3];
                int width = topRight.X - topLeft.X;
                int height = BL.Y - topRight.Y;
                double x = 0;
                double y = 0;
                string horizontalAlignment = vSheetType.HorizontalAlignment;
                if (horizontalAlignment == "Center")
                {
                    // The (int) cast drops any fraction before conversion. Example:
                    // ViewOriginXInSheet 10 and ViewWidth 15 give 10 + 7.5 = 17.5,
                    // truncated to 17.
                    x = Utility.Util.mmToFeet((int)(vSheetType.ViewOriginXInSheet + (vSheetType.ViewWidth) / 2));
                }
                else if (horizontalAlignment == "Left")
                {
                    // Left sets the center half the viewport's width past the slot's left edge:
                    // origin 40 and width 100 give 90 before conversion. An alignment string other
                    // than the three leaves x at 0.
                    x = Utility.Util.mmToFeet((int)(vSheetType.ViewOriginXInSheet + width / 2));
                }
                else if (horizontalAlignment == "Right")
                {
                    // Right sets the center so the viewport's right edge meets the slot's end:
                    // origin 40, ViewWidth 300 and width 100 give 40 + 300 - 50 = 290.
                    x = Utility.Util.mmToFeet((int)(vSheetType.ViewOriginXInSheet + vSheetType.ViewWidth - width / 2));
                }
                string verticalAlignment = vSheetType.VerticalAlignment;
                if (verticalAlignment == "Center")
                {
                    // The vertical origin is measured down from the top, so it is subtracted from
                    // tbHeight. tbHeight 600, origin 100 and ViewHeight 200 give 600 - 100 - 100 =
                    // 400.
                    y = Utility.Util.mmToFeet((int)((tbHeight) - vSheetType.ViewOriginYInSheet - vSheetType.ViewHeight / 2));
                }
                else if (verticalAlignment == "Top")
                {
                    // Top: tbHeight 600, origin 100 and height 80 give 600 - 100 - 40 = 460.
                    y = Utility.Util.mmToFeet((int)(tbHeight - vSheetType.ViewOriginYInSheet - height / 2));
                }
                else if (verticalAlignment == "Bottom")
                {
                    // Bottom: tbHeight 600, origin 100, ViewHeight 200 and height 80 give 600 -
                    // 100 - 200 + 40 = 340.
                    y = Utility.Util.mmToFeet((int)(tbHeight - vSheetType.ViewOriginYInSheet - vSheetType.ViewHeight + height / 2));
                }
                // PlaceAlign ignores the x and y computed above and applies only a vertical move.
                // The move matches this viewport's offset, between its box center and its view's
                // outline center, to the matched source viewport's offset.
                if (verticalAlignment == "PlaceAlign" && ViewSetX != null)
                {
                    View r = doc.GetElement(viewport.ViewId) as View;
                    View sourceView = doc.GetElement(ViewSetX.ViewElementID) as View;
                    var viewPortCoords = GettingViewport(ViewSetX.SheetDocTitle, ViewSetX.ViewElementID);
                    var resultX = viewPortYCoordinate(viewPortCoords, sourceView);
                    var targetX = viewPortYCoordinate(viewport, r);
                    // The difference of the two views' origin Z, divided by the source scale, is
                    // added to the target offset: Z values 10 and 4 at scale 100 give 6 × 0.01 =
                    // 0.06.
                    var targetScale = (sourceView.Origin.Z - r.Origin.Z) * (1d / sourceView.Scale);
                    targetX = targetX + targetScale;
                    // The pin is cleared for the move and restored afterwards, so the viewport
                    // ends in the pinned state it started with.
                    if (viewport.Pinned)
                    {
                        viewport.Pinned = false;
                        ElementTransformUtils.MoveElement(doc, viewport.Id, XYZ.BasisY * (resultX - targetX));
                        viewport.Pinned = true;
                    }
                    else
                    {
                        ElementTransformUtils.MoveElement(doc, viewport.Id, XYZ.BasisY * (resultX - targetX));
                    }
                }
                else
                {
                    // Every other vertical value sets the box center to (x, y); an unrecognised
                    // vertical string leaves y at 0.
                    var point = new XYZ(x, y, halfEntityOfViewport.Z);
                    viewport.SetBoxCenter(point);
                }
            }
        }
        /// <summary>
        /// Returns the vertical gap between the center of the viewport's box outline and the center
        /// of the view's Outline. A box from Y 1.0 to 1.4 (center 1.2) and an outline from V -0.1
        /// to 0.3 (center 0.1) give 1.1.
        /// </summary>
        private static double viewPortYCoordinate(Viewport viewPort, View v)
        {
            XYZ Viewport_Center = (viewPort.GetBoxOutline().MaximumPoint + viewPort.GetBoxOutline().MinimumPoint) / 2;
            UV View_CropBox_Center = (v.Outline.Max + v.Outline.Min) / 2;
            var targetX = Viewport_Center.Y - View_CropBox_Center.V;
            return targetX;
        }
        /// <summary>
        /// Uses the same lookup as PastingViewPorts but requires an exact type, with no plan
        /// pairing. The type-only fallback runs only for Page_TargetSheets and
        /// Page_LoadConfiguration, so a new-sheets row with no ViewTypeId match stays put. The
        /// instance's Point is moved rather than a box center.
        /// </summary>
        private static void PastingViewSchedulePorts(SheetViewType vSheetType, ScheduleSheetInstance scheduleSheetInstance, PageType pageType)
        {
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            List<SheetViewType> sourceViewTypes = null;
            if (pageType == PageType.Page_TargetSheets || pageType == PageType.Page_NewSheets)
            {
                sourceViewTypes = targetSheetViewTypes;
            }
            else if (pageType == PageType.Page_LoadConfiguration)
            {
                sourceViewTypes = sourceSheetViewTypes;
            }
            bool found = false;
            foreach (var sourceViewType in sourceViewTypes)
            {
                if (pageType == PageType.Page_TargetSheets || pageType == PageType.Page_NewSheets)
                {
                    if (sourceViewType.ViewType == vSheetType.ViewType && sourceViewType.ViewTypeId == vSheetType.ViewTypeId)
                    {
                        vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                        vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                        ViewSetViewProperties(sourceViewType, vSheetType);
                        found = true;
                        break;
                    }
                }
                else if (pageType == PageType.Page_LoadConfiguration)
                {
                    if (sourceViewType.ViewTypeString == vSheetType.ViewTypeString && sourceViewType.ViewTypeId == vSheetType.ViewTypeId)
                    {
                        vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                        vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                        ViewSetViewProperties(sourceViewType, vSheetType);
                        found = true;
                        break;
                    }
                }
            }
            if (!found)
            {
                foreach (var sourceViewType in sourceViewTypes)
                {
                    if (pageType == PageType.Page_TargetSheets)
                    {
                        if (sourceViewType.ViewType == vSheetType.ViewType)
                        {
                            vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                            vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                            ViewSetViewProperties(sourceViewType, vSheetType);
                            found = true;
                            break;
                        }
                    }
                    else if (pageType == PageType.Page_LoadConfiguration)
                    {
                        if (sourceViewType.ViewTypeString == vSheetType.ViewType.ToString())
                        {
                            vSheetType.HorizontalAlignment = sourceViewType.HorizontalAlignment;
                            vSheetType.VerticalAlignment = sourceViewType.VerticalAlignment;
                            ViewSetViewProperties(sourceViewType, vSheetType);
                            found = true;
                            break;
                        }
                    }
                }
            }
            if (found)
            {
                var tbHeight = 0.0;
                if (pageType == PageType.Page_TargetSheets || pageType == PageType.Page_NewSheets)
                {
                    ElementId VsheetViewID = vSheetType.SheetDocTitle;
                    FamilyInstance familyInstance = new FilteredElementCollector(doc, VsheetViewID).OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement() as FamilyInstance;
                    double tbHeight1 = familyInstance.get_Parameter((BuiltInParameter.SHEET_HEIGHT)).AsDouble();
                    double tbWidth = familyInstance.get_Parameter((BuiltInParameter.SHEET_WIDTH)).AsDouble();
                    tbHeight = Utility.Util.feetToMmRounded(tbHeight1);
                }
                else if (pageType == PageType.Page_LoadConfiguration)
                {
                    tbHeight = CopiedTargetSheetViewType.ViewHeight;
                }
                // The current Point supplies only Z. The bounding box is taken in the owner sheet,
                // and an instance without one is not moved.
                var location = scheduleSheetInstance.Point;                                 
                var view = doc.GetElement(scheduleSheetInstance.OwnerViewId) as View;
                BoundingBoxXYZ bboxXyz = scheduleSheetInstance.get_BoundingBox(view);
                ViewportBoundingBox2dInt tempBox = new ViewportBoundingBox2dInt();
                if (bboxXyz != null)
                {
                    tempBox.Clear();
                    tempBox.Add(new Point2dInt(bboxXyz.Min));
                    tempBox.Add(new Point2dInt(bboxXyz.Max));                                
                    ViewportLoop viewportLoop = new ViewportLoop(4);
                    viewportLoop.AddRange(tempBox.GetPoints());
                    Point2dInt topLeft = viewportLoop[0];
                    Point2dInt topRight = viewportLoop[1];
                    Point2dInt BL = viewportLoop[2];
                    Point2dInt BR = viewportLoop[3];
                    // width and height are ints from the box loop, so halving them uses integer
                    // division, as in PastingViewPorts.
                    int width = topRight.X - topLeft.X;
                    int height = BL.Y - topRight.Y;
                    double x = 0;
                    double y = 0;
                    string horizontalAlignment = vSheetType.HorizontalAlignment;
                    if (horizontalAlignment == "Center")
                    {
                        // These formulas treat Point as the box's top-left corner: Left uses the
                        // origin directly and Top uses no half-height. Center: origin 50,
                        // ViewWidth 200 and width 80 give 50 + 100 - 40 = 110.
                        x = Utility.Util.mmToFeet((int)(vSheetType.ViewOriginXInSheet + vSheetType.ViewWidth / 2 - width / 2));
                    }
                    else if (horizontalAlignment == "Left")
                    {
                        x = Utility.Util.mmToFeet((int)(vSheetType.ViewOriginXInSheet));
                    }
                    else if (horizontalAlignment == "Right")
                    {
                        // Right puts the box's right edge at the slot's end: 50 + 200 - 80 = 170
                        // for the values above.
                        x = Utility.Util.mmToFeet((int)(vSheetType.ViewOriginXInSheet + vSheetType.ViewWidth - width));
                    }
                    string verticalAlignment = vSheetType.VerticalAlignment;
                    if (verticalAlignment == "Center")
                    {
                        // Center: tbHeight 600, origin 100, ViewHeight 200 and height 80 give 600
                        // - 100 + 100 - 40 = 560.
                        y = Utility.Util.mmToFeet((int)((tbHeight) - vSheetType.ViewOriginYInSheet + vSheetType.ViewHeight / 2 - height / 2));
                    }
                    else if (verticalAlignment == "Top")
                    {
                        y = Utility.Util.mmToFeet((int)((tbHeight) - vSheetType.ViewOriginYInSheet));
                    }
                    else if (verticalAlignment == "Bottom")
                    {
                        // Bottom: the same values give 600 - 100 - 200 + 80 = 380.
                        y = Utility.Util.mmToFeet((int)((tbHeight) - vSheetType.ViewOriginYInSheet - vSheetType.ViewHeight + height));
                    }
                    XYZ point1 = new XYZ(x, y, location.Z);
                    scheduleSheetInstance.Point = point1;
                }
            }
        }
        /// <summary>
        /// Creates a new empty view of the same kind as existingView, using vTitleSheetId as the
        /// ViewFamilyType id; plans also use vLevelId. 3D views follow the source's perspective
        /// flag. It returns null when existingView is null or of another kind, such as a legend.
        /// </summary>
        private static View FindingExistingView(ViewType viewType, View existingView, ElementId vTitleSheetId, ElementId vLevelId)
        {
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            View vTitleSheet = null;
            if (existingView is View3D)
            {
                View3D view3D = existingView as View3D;
                if (view3D.IsPerspective)
                {
                    vTitleSheet = View3D.CreatePerspective(doc, vTitleSheetId);
                }
                else
                {
                    vTitleSheet = View3D.CreateIsometric(doc, vTitleSheetId);
                }
            }
            else if (existingView is ViewDrafting)
            {
                vTitleSheet = ViewDrafting.Create(doc, vTitleSheetId);
            }
            else if (existingView is ViewPlan)
            {
                if (viewType == ViewType.AreaPlan)
                {
                    vTitleSheet = ViewPlan.CreateAreaPlan(doc, vTitleSheetId, vLevelId);
                }
                else
                {
                    vTitleSheet = ViewPlan.Create(doc, vTitleSheetId, vLevelId);
                }
            }
            else if (existingView is ViewSection)
            {
                // Sections and details are created from a new BoundingBoxXYZ with default extents
                // and Enabled set.
                var bboxIso = new BoundingBoxXYZ();
                bboxIso.Enabled = true;

                if (viewType == ViewType.Detail)
                {
                    vTitleSheet = ViewSection.CreateDetail(doc, vTitleSheetId, bboxIso);
                }
                else
                {
                    vTitleSheet = ViewSection.CreateSection(doc, vTitleSheetId, bboxIso);
                }
            }
            else if (existingView is ViewSchedule)
            {
                // Any schedule source yields a new schedule of the Windows category with two
                // fields added through AddNewScheduleField, whatever the source schedule
                // contained.
                vTitleSheet = ViewSchedule.CreateSchedule(doc, new ElementId(BuiltInCategory.OST_Windows));
                AddNewScheduleField((ViewSchedule)vTitleSheet, new ElementId(BuiltInParameter.FAMILY_HEIGHT_PARAM));
                AddNewScheduleField((ViewSchedule)vTitleSheet, new ElementId(BuiltInParameter.FAMILY_WIDTH_PARAM));
            }
            return vTitleSheet;
        }

        /// <summary>
        /// Adds the first schedulable field whose ParameterId equals paramId; when there is none
        /// the definition is left unchanged.
        /// </summary>
        public static void AddNewScheduleField(ViewSchedule viewSchedule, ElementId paramId)
        {
            var scheduleDefinition = viewSchedule.Definition;
            var field = scheduleDefinition.GetSchedulableFields().FirstOrDefault(sf => sf.ParameterId == paramId);

            if (field != null)
            {
                scheduleDefinition.AddField(field);
            }
        }

        /// <summary>
        /// Filters every ViewFamilyType by the family that fits the view's kind and viewType;
        /// `where true` keeps all. The filtering is deferred until the caller enumerates, and the
        /// caller takes First, so collector order decides the type. A null or unmatched view
        /// returns every type.
        /// </summary>
        private static IEnumerable<ViewFamilyType> GetAllAssociatedViewFamilyTypes(Document doc, View existingView, ViewType viewType)
        {
            IEnumerable<ViewFamilyType> filteredViewFamilies = from e in new FilteredElementCollector(doc).WherePasses(new ElementClassFilter(typeof(ViewFamilyType))).Cast<ViewFamilyType>() where true select e;
            if (existingView is View3D)
            {
                return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.ThreeDimensional);
            }
            else if (existingView is ViewDrafting)
            {
                return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.Drafting);
            }
            else if (existingView is ViewPlan)
            {
                switch (viewType)
                {
                    case ViewType.AreaPlan:
                        return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.AreaPlan);
                    case ViewType.FloorPlan:
                        return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.FloorPlan);
                    case ViewType.CeilingPlan:
                        return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.CeilingPlan);
                    case ViewType.EngineeringPlan:
                        return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.StructuralPlan);
                    case ViewType.Undefined:
                        return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.Invalid);
                    default:
                        // Plan view types not listed above fall through to the unfiltered list.
                        return filteredViewFamilies;
                }
            }
            else if (existingView is ViewSection)
            {
                switch (viewType)
                {
                    case ViewType.Detail:
                        return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.Detail);
                    default:
                        return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.Section);
                }
            }
            else if (existingView is ViewSchedule)
            {
                return filteredViewFamilies.Where(e => e.ViewFamily == ViewFamily.Schedule);
            }
            else
                return filteredViewFamilies;
        }

        /// <summary>
        /// Makes one new sheet per batch entry as a copy of sheet o. Each copy gets the same title
        /// block type at the same origin and duplicated views (legends reused) at the source
        /// viewport centers. Schedule instances are recreated at their points and other
        /// source-sheet elements are copied across. The whole batch runs in one transaction; an
        /// exception writes to the console and the transaction is disposed uncommitted.
        /// </summary>
        internal static bool CreateMultipleSheets_Handler(ObservableCollection<DuplicateSheetType> allSEL_SheetInfo, SheetType o)
        {
            bool ischecked = false;
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            try
            {

                var existingView = doc.GetElement(o.eID) as View;
                var vSheet = doc.GetElement(o.eID) as ViewSheet;
                // The first title block instance owned by the source sheet supplies the type and
                // origin for every copy, and its id is kept out of the final element copy.
                var existingTitleBlock = (from f in new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).OfCategory(BuiltInCategory.OST_TitleBlocks).Cast<FamilyInstance>()
                                         where f.OwnerViewId == vSheet.Id
                                         select f).First();
                var existingViewportIDs = new FilteredElementCollector(doc, existingView.Id).ToElementIds();
                var existingViewports = new FilteredElementCollector(doc, existingView.Id).OfClass(typeof(Viewport));
                var existingScheduleSheets = new FilteredElementCollector(doc).OwnedByView(existingView.Id).OfClass(typeof(ScheduleSheetInstance));
                var existingSchedules = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule));
                List<ElementId> viewportsIds = new List<ElementId>();
                List<ElementId> _viewportsIds = new List<ElementId>();
                using (Transaction t = new Transaction(doc, "Sheet Assistant"))
                {
                    t.Start();
                    for (int i = 0; i < allSEL_SheetInfo.Count; i++)
                    {
                        var copyInfo = allSEL_SheetInfo[i];
                        string sheetNumber = copyInfo.SheetNumber;
                        string sheetName = copyInfo.SheetName;
                        bool withDetailing = copyInfo.WithDetailing;
                        //Create the New Sheet
                        var newSheet = ViewSheet.Create(doc, existingTitleBlock.GetTypeId());
                        newSheet.SheetNumber = sheetNumber;
                        newSheet.Name = sheetName;
                        XYZ newLocation = existingTitleBlock.GetTransform().Origin;
                        var newTitleBlock = new FilteredElementCollector(doc).OwnedByView(newSheet.Id).OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement();
                        var location = newTitleBlock.Location as LocationPoint;
                        XYZ oriLocation = location.Point;
                        // The new title block moves by the difference between the two origins only
                        // when they differ, so its frame lines up with the source's.
                        if (oriLocation.DistanceTo(newLocation) != 0)
                        {
                            location.Move(newLocation - oriLocation);
                        }
                        // Rows are recomputed for each batch entry. Schedule-instance rows do not
                        // resolve to a View, so they are only noted in _viewportsIds and are
                        // handled by the schedule loop below.
                        var viewTypes = GetSheetViewTypes(o);
                        foreach (var item in viewTypes)
                        {
                            var viewToBeDuplicated = doc.GetElement(item.ViewElementID) as View;
                            if (viewToBeDuplicated == null)
                            {
                                _viewportsIds.Add(item.ViewElementID);
                                continue;
                            }
                            View finalViewToPlaceOnSheet = null;
                            if (viewToBeDuplicated.ViewType == ViewType.Legend)
                            {
                                finalViewToPlaceOnSheet = viewToBeDuplicated;
                            }
                            else
                            {
                                if (withDetailing)
                                {
                                    var duplicatedViewID = viewToBeDuplicated.Duplicate(ViewDuplicateOption.WithDetailing);
                                    finalViewToPlaceOnSheet = doc.GetElement(duplicatedViewID) as View;
                                    // Duplicates are named with the zero-based batch index: view
                                    // "Level 1" in the second entry becomes "Level 1/1_Copy".
                                    finalViewToPlaceOnSheet.Name = viewToBeDuplicated.Name + "/" + i.ToString() + "_Copy";
                                }
                                else
                                {
                                    var duplicatedViewID = viewToBeDuplicated.Duplicate(ViewDuplicateOption.Duplicate);
                                    finalViewToPlaceOnSheet = doc.GetElement(duplicatedViewID) as View;
                                    finalViewToPlaceOnSheet.Name = viewToBeDuplicated.Name + "/" + i.ToString() + "_Copy";
                                }
                            }

                            foreach (Viewport existingViewport in existingViewports)
                            {
                                if (existingViewport.SheetId == vSheet.Id && existingViewport.ViewId == viewToBeDuplicated.Id)
                                {
                                    // Copy viewports to target sheet
                                    var iLocation = existingViewport.GetBoxCenter();
                                    var viewPortNewSheet = Viewport.Create(doc, newSheet.Id, finalViewToPlaceOnSheet.Id, iLocation);
                                    if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                    {
                                        viewPortNewSheet.Pinned = true;
                                    }
                                }
                                // Every source viewport id joins the exclusion list, matched or
                                // not, so CopyElements never copies a viewport a second time; the
                                // view's own id is added after the loop.
                                _viewportsIds.Add(existingViewport.Id);
                            }
                            _viewportsIds.Add(item.ViewElementID);
                        }
                        foreach (ScheduleSheetInstance existingScheduleSheet in existingScheduleSheets)
                        {
                            if (!existingScheduleSheet.IsTitleblockRevisionSchedule)
                            {
                                foreach (ViewSchedule existingSchedule in existingSchedules)
                                {
                                    if (existingScheduleSheet.ScheduleId == existingSchedule.Id)
                                    {
                                        var iLocation = existingScheduleSheet.Point;
                                        iLocation = new XYZ(iLocation.X, iLocation.Y, iLocation.Z);
                                        // Copy viewports to target sheet
                                        var scheduleSheetInstance = ScheduleSheetInstance.Create(doc, newSheet.Id, existingSchedule.Id, iLocation);
                                    }
                                    // Every schedule id in the document, not only the matching
                                    // one, joins the exclusion list. _viewportsIds is not cleared
                                    // between entries, so it keeps growing through the batch.
                                    _viewportsIds.Add(existingSchedule.Id);
                                }
                            }
                        }
                        // What remains is every element owned by the source sheet that was not
                        // handled above, but its title block, gathered afresh for each new sheet.
                        // These are copied as they are with no transform.
                        viewportsIds.Clear();
                        foreach (var item in existingViewportIDs)
                        {
                            if (!_viewportsIds.Contains(item) && item != existingTitleBlock.Id)
                            {
                                viewportsIds.Add(item);
                            }
                        }
                        if (viewportsIds.Count > 0)
                        {
                            // Copies the leftover elements from the source sheet view to the new
                            // one with no transform and default options.
                            ElementTransformUtils.CopyElements(existingView, viewportsIds, newSheet, null, null);
                        }
                    }
                    t.Commit();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return ischecked;
        }
        /// <summary>
        /// Copies the four layout values. Callers copy the alignment strings separately, so a row's
        /// layout is complete only after both steps.
        /// </summary>
        internal static void ViewSetViewProperties(SheetViewType source, SheetViewType target)
        {
            target.ViewOriginXInSheet = source.ViewOriginXInSheet;
            target.ViewOriginYInSheet = source.ViewOriginYInSheet;
            target.ViewWidth = source.ViewWidth;
            target.ViewHeight = source.ViewHeight;
        }
        /// <summary>
        /// Builds the four-point loop of the viewport's box outline through
        /// ViewportBoundingBox2dInt, as the other loop builders do. PastingViewPorts reads points 0
        /// to 3 as top-left, top-right, bottom-left and bottom-right.
        /// </summary>
        internal static ViewportLoop positionOfBBox2dInt(Viewport v)
        {
            ViewportBoundingBox2dInt bBox = new ViewportBoundingBox2dInt();
            XYZ Viewport_Center = v.GetBoxCenter();
            Outline viewportOutline = v.GetBoxOutline();
            bBox.Clear();
            bBox.Add(new Point2dInt(viewportOutline.MinimumPoint));
            bBox.Add(new Point2dInt(viewportOutline.MaximumPoint));
            ViewportLoop loop = new ViewportLoop(4);
            loop.AddRange(bBox.GetPoints());
            return loop;
        }
        /// <summary>
        /// Applies lookup-list layout to every row inside one "Paste" transaction. Schedule rows go
        /// through their instance; other rows go through the viewport found with SheetDocTitle and
        /// ViewElementID. A null or empty list commits an empty transaction, and the pasting
        /// methods pick their own lookup list from pageType.
        /// </summary>
        internal static bool PasteActionsEqual_Handler(List<SheetViewType> copySourceSheetViews, PageType pageType)
        {
            bool PasteAction = false;
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            try
            {
                using (Transaction t = new Transaction(doc, "Paste"))
                {
                    t.Start();
                    if (copySourceSheetViews != null && copySourceSheetViews.Count > 0)
                    {
                        List<SheetViewType> targetViewTypes = null;
                        if (pageType == PageType.Page_TargetSheets)
                        {
                            targetViewTypes = targetSheetViewTypes;
                        }
                        else if (pageType == PageType.Page_LoadConfiguration)
                        {
                            targetViewTypes = sourceSheetViewTypes;
                        }
                        foreach (var copySourceSheetView in copySourceSheetViews)
                        {
                            if (doc.GetElement(copySourceSheetView.ViewElementID) is ScheduleSheetInstance)
                            {
                                var scheduleSheet = doc.GetElement(copySourceSheetView.ViewElementID) as ScheduleSheetInstance;
                                PastingViewSchedulePorts(copySourceSheetView, scheduleSheet, pageType);
                            }
                            else
                            {
                                var copySourceViewport = GettingViewport(copySourceSheetView.SheetDocTitle, copySourceSheetView.ViewElementID);
                                PastingViewPorts(copySourceSheetView, copySourceViewport, pageType);
                            }
                        }
                    }
                    t.Commit();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return PasteAction;
        }
        /// <summary>
        /// Positions each row's stored viewport against its sheet's outline using margins, rather
        /// than stored origins and sizes. Only the alignment strings are taken from the lookup
        /// list, and the viewport is pinned afterwards when the user setting asks for it.
        /// </summary>
        internal static bool PasteActionsLoadConfiguration_Handler(List<SheetViewType> copySourceSheetViews, PageType pageType)
        {
            bool PasteAction = false;
            var doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
            try
            {
                using (Transaction t = new Transaction(doc, "Paste"))
                {
                    t.Start();
                    if (copySourceSheetViews != null && copySourceSheetViews.Count > 0)
                    {
                        List<SheetViewType> targetViewTypes = null;
                        if (pageType == PageType.Page_TargetSheets)
                        {
                            targetViewTypes = targetSheetViewTypes;
                        }
                        else if (pageType == PageType.Page_LoadConfiguration)
                        {
                            targetViewTypes = sourceSheetViewTypes;
                        }
                        foreach (var copySourceSheetView in copySourceSheetViews)
                        {
                            var ViewSheetID = copySourceSheetView.SheetDocTitle;
                            // The sheet outline loop comes from ViewPortLoopOfScheduleUser with
                            // the row's sheet id.
                            ViewportLoop viewportLoop = ViewPortLoopOfScheduleUser(ViewSheetID);
                            Point2dInt topLeft = viewportLoop[0];
                            Point2dInt topRight = viewportLoop[1];
                            Point2dInt BL = viewportLoop[2];
                            Point2dInt BR = viewportLoop[3];
                            double width = topRight.X - topLeft.X;
                            double height = BL.Y - topRight.Y;
                            // w, h and the origin are converted with Util.mmToFeet,
                            // while width stays unconverted and drives the margins below.
                            double w = Utility.Util.mmToFeet(topRight.X - topLeft.X);
                            double h = Utility.Util.mmToFeet(BL.Y - topRight.Y);
                            double originX = Utility.Util.mmToFeet(topLeft.X);
                            double originY = Utility.Util.mmToFeet(topLeft.Y);
                            double topLeftXCoordinates = 0.0;
                            double topRightYCoordinates = 0.0;
                            double XPosition = 0.0;
                            // Margins scale with the unconverted width, divided by 594 when w < h
                            // and by 840 otherwise. A width of 840 in the second case gives 0.1,
                            // 0.04 and 0.32, and a width of 594 in the first gives the same three
                            // values.
                            if (w < h)
                            {
                                topLeftXCoordinates = width * 0.1 / 594;
                                topRightYCoordinates = width * 0.04 / 594;
                                XPosition = width * 0.32 / 594;
                            }
                            else
                            {
                                topLeftXCoordinates = (double)width * 0.1 / 840;
                                topRightYCoordinates = (double)width * 0.04 / 840;
                                XPosition = (double)width * 0.32 / 840;
                            }
                            var titleSheet = doc.GetElement(ViewSheetID) as ViewSheet;
                            // The row's stored ViewportElement is moved directly; rows built for
                            // schedule instances carry null there.
                            var copySourceViewport = copySourceSheetView.ViewportElement;
                            var outline = copySourceViewport.GetBoxOutline();
                            XYZ halfEntityOfViewport = (outline.MaximumPoint - outline.MinimumPoint) / 2;
                            // These four values are box-center positions that keep half the
                            // viewport's size plus the margin inside the outline; bottom adds both
                            // margins.
                            double left = originX + halfEntityOfViewport.X + topLeftXCoordinates;
                            double top = originY + h - halfEntityOfViewport.Y - topLeftXCoordinates;
                            double bottom = originY + halfEntityOfViewport.Y + topLeftXCoordinates + topRightYCoordinates;
                            double right = originX + w - halfEntityOfViewport.X - topLeftXCoordinates;
                            // When w < h, bottom rises by XPosition; otherwise right moves in by
                            // XPosition, so centers stay clear of a band along that edge.
                            if (w < h)
                            {
                                bottom = bottom + XPosition;
                            }
                            else
                            {
                                right = right - XPosition;
                            }
                            bool found = false;
                            if (targetViewTypes != null && targetViewTypes.Count > 0)
                            {
                                // Matching tries the same type with the same ViewTypeId first,
                                // then type alone. The target page compares enum values; the
                                // load-configuration page compares ViewTypeString with the row's
                                // ViewType name.
                                foreach (var viewType in targetViewTypes)
                                {
                                    if (pageType == PageType.Page_TargetSheets)
                                    {
                                        if (viewType.ViewType == copySourceSheetView.ViewType && viewType.ViewTypeId == copySourceSheetView.ViewTypeId)
                                        {
                                            copySourceSheetView.HorizontalAlignment = viewType.HorizontalAlignment;
                                            copySourceSheetView.VerticalAlignment = viewType.VerticalAlignment;
                                            found = true;
                                            break;
                                        }
                                    }
                                    else if (pageType == PageType.Page_LoadConfiguration)
                                    {
                                        if (viewType.ViewTypeString == copySourceSheetView.ViewType.ToString() && viewType.ViewTypeId == copySourceSheetView.ViewTypeId)
                                        {
                                            copySourceSheetView.HorizontalAlignment = viewType.HorizontalAlignment;
                                            copySourceSheetView.VerticalAlignment = viewType.VerticalAlignment;
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                                if (!found)
                                {
                                    foreach (var viewType in targetViewTypes)
                                    {
                                        if (pageType == PageType.Page_TargetSheets)
                                        {
                                            if (viewType.ViewType == copySourceSheetView.ViewType)
                                            {
                                                copySourceSheetView.HorizontalAlignment = viewType.HorizontalAlignment;
                                                copySourceSheetView.VerticalAlignment = viewType.VerticalAlignment;
                                                found = true;
                                                break;
                                            }
                                        }
                                        else if (pageType == PageType.Page_LoadConfiguration)
                                        {
                                            if (viewType.ViewTypeString == copySourceSheetView.ViewType.ToString())
                                            {
                                                copySourceSheetView.HorizontalAlignment = viewType.HorizontalAlignment;
                                                copySourceSheetView.VerticalAlignment = viewType.VerticalAlignment;
                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            if (found)
                            {
                                double x = 0;
                                double y = 0;
                                string horizontalAlignment = copySourceSheetView.HorizontalAlignment;
                                if (horizontalAlignment == "Center")
                                {
                                    // Center: when w < h it is the outline's middle; otherwise the
                                    // middle of the width less XPosition. originX 0, w 2.0 and
                                    // XPosition 0.32 give 0.84.
                                    if (w < h) x = originX + w / 2; else x = originX + (w - (double)XPosition) / 2;

                                }
                                else if (horizontalAlignment == "Left")
                                {
                                    x = left;
                                }
                                else if (horizontalAlignment == "Right")
                                {
                                    x = right;
                                }
                                string verticalAlignment = copySourceSheetView.VerticalAlignment;
                                if (verticalAlignment == "Center")
                                {
                                    // Center: when w < h the vertical middle excludes XPosition,
                                    // so h 2.0 and XPosition 0.32 put y at 0.84 above originY;
                                    // otherwise y is h / 2 above originY.
                                    if (w < h) y = originY + ((double)h - (double)XPosition) / 2; else y = originY + (double)h / 2;
                                }
                                else if (verticalAlignment == "Top")
                                {
                                    y = top;
                                }
                                else if (verticalAlignment == "Bottom")
                                {
                                    y = bottom;
                                }
                                // An unrecognised alignment string leaves that coordinate at 0. Z
                                // keeps the viewport's half-depth from the outline.
                                XYZ point = new XYZ(x, y, halfEntityOfViewport.Z);
                                copySourceViewport.SetBoxCenter(point);
                                if (TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets)
                                {
                                    copySourceViewport.Pinned = true;
                                }
                            }
                        }
                    }
                    t.Commit();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return PasteAction;
        }
    }
}
