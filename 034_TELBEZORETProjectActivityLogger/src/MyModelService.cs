/*
 * Reads a Revit document and its open UI to produce the counts, lists and log records the add-in
 * displays or sends: warnings, links, machine details, view, family, room and space statistics,
 * viewports and sheets. Most methods build a FilteredElementCollector, map each element to a DTO
 * or a MyItem/MyPair, and swallow exceptions so that a partial or empty list comes back instead of
 * an error. GetSummary and GetMachinLog instead rethrow as an Exception with a fixed message.
 * GetSummary is the main aggregator: it calls the private counters in turn and shares the static
 * mViewCount dictionary through GetViewCount and Increment_ViewCount. Some UI methods post
 * built-in Revit commands, activate views and sheets, or step the user through plan views that
 * show a chosen element, with WinForms Yes/No prompts between steps. GetUncPath maps a mapped
 * network drive back to its UNC share so that central and local paths can be compared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO.PAL.Models;
using Autodesk.Revit.DB.Architecture;
using Newtonsoft.Json;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using System.Windows.Forms;
using System.Linq;
using TELBEZO.PAL.Utils;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.AddIns;
using System.Collections;
using System.Windows.Media.TextFormatting;
using Microsoft.Win32;
using TELBEZO.Authentication.Shared;
using View = Autodesk.Revit.DB.View;
using TELBEZO.FENVEVIK.ProjectActivityLogger;


namespace TELBEZO.RET.ProjectActivityLogger
{
    public partial class MyModelService : IMyModelService
    {

        /// <summary>
        /// Sentinel text compared with App.ThisApp.TaskDialogMessage in CycleViewsShowSelectedItem;
        /// when the shared message equals it, the cycle is abandoned and the message is reset to
        /// empty.
        /// </summary>
        private const string NO_GOOD_VIEW_FOUND = "No good view could be found.";

        #region Dialogs 
        /// <summary>
        /// Holds no instance state; methods work on the document or UI objects passed in and on
        /// shared static objects such as mViewCount, App.ThisApp and Common.
        /// </summary>
        public MyModelService()
        {

        }

        /// <summary>
        /// Looks up the postable Phases command and queues it with PostCommand, so the dialog opens
        /// after the current API call returns rather than during it; a null lookup result means
        /// nothing is posted.
        /// </summary>
        public void OpenDialog_Phase()
        {
            RevitCommandId m_PostCommandId = null;
            m_PostCommandId = RevitCommandId.LookupPostableCommandId(PostableCommand.Phases);
            if (m_PostCommandId != null)
            {
                Common.UIApplication.PostCommand(m_PostCommandId);
            }
        }

        /// <summary>
        /// Same posting pattern as OpenDialog_Phase, for the Design Options dialog.
        /// </summary>
        public void OpenDialog_DesignOptions()
        {
            RevitCommandId m_PostCommandId = null;
            m_PostCommandId = RevitCommandId.LookupPostableCommandId(PostableCommand.DesignOptions);
            if (m_PostCommandId != null)
            {
                Common.UIApplication.PostCommand(m_PostCommandId);
            }
        }

        /// <summary>
        /// Same posting pattern, for the user workset table dialog.
        /// </summary>
        public void OpenDialog_Worksets()
        {
            RevitCommandId m_PostCommandId = null;
            m_PostCommandId = RevitCommandId.LookupPostableCommandId(PostableCommand.UserWorksetTable);
            if (m_PostCommandId != null)
            {
                Common.UIApplication.PostCommand(m_PostCommandId);
            }
        }

        /// <summary>
        /// Same posting pattern, for the Material Browser.
        /// </summary>
        public void OpenDialog_Materials()
        {
            RevitCommandId m_PostCommandId = null;
            m_PostCommandId = RevitCommandId.LookupPostableCommandId(PostableCommand.MaterialBrowser);
            if (m_PostCommandId != null)
            {
                Common.UIApplication.PostCommand(m_PostCommandId);
            }
        }
        #endregion


        /// <summary>
        /// Converts the raw id to an ElementId and closes the first open UI view that displays that
        /// view. If the view is not open, the loop ends without doing anything. The return right
        /// after Close stops the walk over the list once a view has been closed.
        /// </summary>
        public void CloseView(UIDocument uiDoc, long id)
        {
            ElementId eid = new ElementId(id);
            IList<UIView> openUIViews = uiDoc.GetOpenUIViews();
            foreach (UIView vw in openUIViews)
            {
                if (vw.ViewId == eid)
                {
                    vw.Close(); return;
                }
            }
        }

        /// <summary>
        /// Switches the active view to the sheet given by SelectedItem.SheetId and, when the
        /// viewport id still resolves to an element, selects that viewport so it is highlighted on
        /// the sheet. Any failure, such as a sheet id that no longer refers to a View, is swallowed
        /// and leaves the UI as it was at that point.
        /// </summary>
        public void ShowSelectedViewSheet(UIDocument uiDoc, MyVport SelectedItem)
        {
            try
            {
                Document doc = uiDoc.Document;
                ElementId sheetId = new ElementId(SelectedItem.SheetId);
                ElementId vportId = new ElementId(SelectedItem.VportId);
                View sheet = doc.GetElement(sheetId) as View;
                uiDoc.ActiveView = sheet;

                // A deleted viewport returns null here, in which case the sheet is shown without a
                // selection.
                if (doc.GetElement(vportId) != null)
                {
                    ICollection<ElementId> returnIds = new List<ElementId>();
                    returnIds.Add(vportId);
                    // The refresh and selection run inside a short transaction named
                    // ShowSelectedViewSheet, which is committed straight away.
                    using (Transaction tr = new Transaction(doc, "ShowSelectedViewSheet"))
                    {
                        tr.Start();
                        uiDoc.RefreshActiveView();
                        uiDoc.Selection.SetElementIds(returnIds);
                        tr.Commit();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows and selects the element, then, if the user agrees, walks through other plan views
        /// on the same level. In each one it activates the view, frames the element and asks again
        /// before moving on. Answering No at any prompt stops the walk and leaves the current view
        /// open. Answering Yes clears the selection and closes the view just shown before the next
        /// one is opened.
        /// </summary>
        public void CycleViewsShowSelectedItem(UIDocument uiDoc, MyItem SelectedItem)
        {
            Document doc = uiDoc.Document;
            ElementId eid = new ElementId(SelectedItem.ElementId);
            // ShowElements lets Revit pick a view and zoom to the element before the user is asked
            // anything.
            uiDoc.ShowElements(eid);
            IList<UIView> openUIViews = uiDoc.GetOpenUIViews();

            XYZ c;
            XYZ e;
            List<long> skipThese = new List<long>();
            ElementId origViewId = uiDoc.ActiveView.Id;
            // Starts as the UI view of the original active view; inside the loop it is replaced by
            // the view being shown, and that view is the one closed after a Yes.
            UIView firstActiveView = GetUIView(uiDoc, origViewId);
            ICollection<ElementId> returnIds = new List<ElementId>();
            returnIds.Add(eid);
            bool DoIt = false;
            string msg = "Try a different view?";
            Selection sel = uiDoc.Selection;
            sel.SetElementIds(returnIds);
            // A shared message equal to NO_GOOD_VIEW_FOUND ends the method at once. Clearing the
            // message first means the next call is not stopped by the same message.
            if (App.ThisApp.TaskDialogMessage == NO_GOOD_VIEW_FOUND)
            {
                App.ThisApp.TaskDialogMessage = string.Empty;
                return;
            }
            else
            {
                // Only a Yes answer sets DoIt; the selection is cleared so the element can be
                // reselected and framed in each new view.
                if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    sel.SetElementIds(new List<ElementId>());
                    DoIt = true;
                }
            }
            if (!DoIt) return;



            // Candidate views come from GetContainingViewPlans, or from GetMyViews when that list
            // is empty, and are then narrowed to the item's level, excluding the starting view.
            // Example: the item is on level L2, and the views are A (L2, the active view), B (L1)
            // and C (L2); useThisList is then [C].
            List<MyView> viewList2 = GetContainingViewPlans(uiDoc, SelectedItem.ElementId);
            if (viewList2.Count == 0) viewList2 = GetMyViews(uiDoc);  //Used for specific categories
            List<long> useThisList = new List<long>();
            foreach (MyView mv in viewList2)
            {
                if (mv.LevelName == SelectedItem.LevelName)
                {
                    if (mv.ElementId != origViewId.Value)
                        useThisList.Add(mv.ElementId);
                }
            }

            // vw holds the view id shown in this pass and prev the one from the pass before; both
            // start at 0.
            long vw = 0;
            long prev = 0;
            for (int i = 0; i < useThisList.Count; i++)
            {
                prev = vw;
                vw = useThisList[i];
                // The starting view is closed once, on the first pass, unless it is the only open
                // view. Later views are closed only after the user answers Yes.
                if (i == 0 && GetOpenViewCount(uiDoc) > 1) CloseView(uiDoc, origViewId.Value);
                ElementId newEid = new ElementId(vw);
                Element v = doc.GetElement(newEid);

                // Only elements whose runtime type is exactly ViewPlan are shown; any other entry
                // is passed over without a prompt.
                if (v.GetType() == typeof(ViewPlan))
                {
                    try
                    {
                        View v2 = v as View;
                        uiDoc.ActiveView = v2;
                        // Isolation, zoom and selection run inside one transaction named
                        // ShowItemCycle, which is committed after the view has been framed.
                        using (Transaction tr = new Transaction(doc, "ShowItemCycle"))
                        {
                            tr.Start();
                            firstActiveView = GetUIView(uiDoc, newEid);

                            // Temporarily isolating the element makes ZoomToFit frame just that
                            // element rather than the whole view.
                            uiDoc.ActiveView.IsolateElementsTemporary(returnIds);

                            firstActiveView.ZoomToFit();
                            // A factor of 0.7 zooms out from the fitted extent, leaving a margin
                            // around the element.
                            firstActiveView.Zoom(0.7);
                            uiDoc.RefreshActiveView();

                            Rectangle rec = firstActiveView.GetWindowRectangle();
                            // The two corners of the current zoom are captured while the element
                            // is still isolated, so they describe the framed region.
                            IList<XYZ> addThese = firstActiveView.GetZoomCorners();
                            c = addThese[0];
                            e = addThese[1];
                            // normalize
                            uiDoc.ActiveView.TemporaryViewModes.DeactivateMode(TemporaryViewMode.TemporaryHideIsolate);
                            sel.SetElementIds(returnIds);
                            // Zooming to the corners saved while isolated keeps the element framed
                            // now that the rest of the view is visible again.
                            firstActiveView.ZoomAndCenterRectangle(c, e);

                            tr.Commit();
                        }
                    }
                    catch { }
                    // The user is asked after every plan view, even when framing failed above; No
                    // breaks out of the loop and leaves this view active.
                    if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        break;
                    }
                    else
                    {
                        // Clears the selection and closes the view just shown before the next pass
                        // activates another view.
                        sel.SetElementIds(new List<ElementId>());
                        if (!skipThese.Contains(prev))
                            firstActiveView.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Maps each room to a MyItem whose ElementName is Placed, Unplaced or Unenclosed Room. The
        /// item also holds the level, workset and area, with the number and name split into Descr1
        /// and Descr2. Area above zero means placed; zero area with no Location means unplaced;
        /// zero area with a Location means unenclosed. Failures reading placement, level or workset
        /// are swallowed per room. Any other failure ends the loop and returns the items gathered
        /// so far.
        /// </summary>
        public List<MyItem> GetRoomsToMyItems(Document doc)
        {
            List<MyItem> ret = new List<MyItem>();

            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                coll.WherePasses(new RoomFilter());
                // An empty collector returns the empty list without entering the loop.
                if (coll.Count() == 0) return ret;

                int ct = 0;
                string placement = string.Empty;
                string levelName = string.Empty;
                string workset = string.Empty;
                string descr1 = string.Empty;
                string descr2 = string.Empty;
                foreach (Room e in coll)
                {
                    ct++;

                    try
                    {
                        if (e.Area > 0)
                            placement = "Placed Room";
                        else
                        {
                            if (e.Location == null) placement = "Unplaced Room";
                            else placement = "Unenclosed Room";
                        }
                    }
                    catch { }
                    try
                    {
                        levelName = e.Level.Name;
                    }
                    catch { }
                    try
                    {
                        // The workset name is read through the document's workset table, using the
                        // room's WorksetId.
                        workset = doc.GetWorksetTable().GetWorkset(e.WorksetId).Name;
                    }
                    catch { }
                    // Each item gets a fresh Guid, so rows stay distinct even when two rooms share
                    // every other field.
                    MyItem myItem = new MyItem()
                    {
                        ID = Guid.NewGuid(),
                    };

                    descr2 = string.Empty;
                    descr1 = string.Empty;
                    descr1 = e.Number;
                    descr2 = e.Name;
                    // Drops as many trailing characters from the name as the number has, then
                    // trims. Example: Name 'Office 101' with Number '101' gives Descr2 'Office'. A
                    // name shorter than the number makes Substring throw, and the outer catch then
                    // returns the items built so far.
                    if (descr1.Length > 0)
                    {
                        descr2 = descr2.Substring(0, descr2.Length - descr1.Length).Trim();
                    }

                    myItem.Descr1 = descr1;
                    myItem.Descr2 = descr2;
                    myItem.ElementName = placement;
                    myItem.LevelName = levelName;
                    myItem.Workset = workset;
                    myItem.Value = e.Area;
                    myItem.ElementId = e.Id.IntegerValue;
                    myItem.ElementName = placement;
                    ret.Add(myItem);
                }
            }
            catch { }
            return ret;
        }


        /// <summary>
        /// Applies the same mapping as GetRoomsToMyItems to MEP spaces, with Space in place of Room
        /// in the placement labels and the same area and Location rules.
        /// </summary>
        public List<MyItem> GetSpacesToMyItems(Document doc)
        {
            List<MyItem> ret = new List<MyItem>();

            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                coll.WherePasses(new SpaceFilter());
                if (coll.Count() == 0) return ret;

                int ct = 0;
                string placement = string.Empty;
                string levelName = string.Empty;
                string workset = string.Empty;
                string descr1 = string.Empty;
                string descr2 = string.Empty;
                foreach (Space space in coll)
                {
                    ct++;

                    try
                    {
                        if (space.Area > 0)
                            placement = "Placed Space";
                        else
                        {
                            if (space.Location == null) placement = "Unplaced Space";
                            else placement = "Unenclosed Space";
                        }
                    }
                    catch { }
                    try
                    {
                        levelName = space.Level.Name;
                    }
                    catch { }
                    try
                    {
                        workset = doc.GetWorksetTable().GetWorkset(space.WorksetId).Name;
                    }
                    catch { }
                    MyItem myItem = new MyItem()
                    {
                        ID = Guid.NewGuid(),
                    };

                    descr2 = string.Empty;
                    descr1 = string.Empty;
                    descr1 = space.Number;
                    descr2 = space.Name;
                    // Same trimming as for rooms: Name 'Supply 12' with Number '12' gives
                    // 'Supply'.
                    if (descr1.Length > 0)
                    {
                        descr2 = descr2.Substring(0, descr2.Length - descr1.Length).Trim();
                    }

                    myItem.Descr1 = descr1;
                    myItem.Descr2 = descr2;
                    myItem.ElementName = placement;
                    myItem.LevelName = levelName;
                    myItem.Workset = workset;
                    myItem.Value = space.Area;
                    myItem.ElementId = space.Id.IntegerValue;
                    myItem.ElementName = placement;
                    ret.Add(myItem);
                }
            }
            catch { }
            return ret;
        }
        /// <summary>
        /// Resolves the id, usually a level id, to its element's name; a missing element or any
        /// exception yields AppStrings.UNKNOWN. GetWarnings and GetInstancesByTypeName use it for
        /// level names.
        /// </summary>
        public string GetLevel(Document doc, ElementId id)
        {
            try
            {
                Element e = doc.GetElement(id);
                if (e == null) return AppStrings.UNKNOWN;
                return e.Name;
            }
            catch
            {
                return AppStrings.UNKNOWN;
            }
        }

        /// <summary>
        /// Returns the central model path for a workshared document and sets isWorkshared to true.
        /// isWorkshared is only set once the central path has been read and converted without
        /// throwing. If reading or converting the central path throws, the catch returns the
        /// document's own path instead. Both results pass through GetUncPath, so a file on a mapped
        /// network drive comes back as its UNC share path.
        /// </summary>
        public string GetCentralFileName(Document doc, out bool isWorkshared)
        {
            isWorkshared = false;
            string foundWrkSet = string.Empty;
            string ret = string.Empty;
            string userName = string.Empty;
            ret = string.Empty; ;
            try
            {
                ret = ModelPathUtils.ConvertModelPathToUserVisiblePath(doc.GetWorksharingCentralModelPath());
                isWorkshared = true;
                ret = GetUncPath(ret);
            }
            catch
            {
                ret = GetUncPath(doc.PathName);
            }
            return ret;
        }

        /// <summary>
        /// Variant without the workshared flag: the central path is UNC-converted, but the fallback
        /// returns doc.PathName unchanged, without GetUncPath.
        /// </summary>
        public string GetCentralFileName(Document doc)
        {
            string foundWrkSet = string.Empty;
            string ret = string.Empty;
            string userName = string.Empty;
            try
            {
                ret = ModelPathUtils.ConvertModelPathToUserVisiblePath(doc.GetWorksharingCentralModelPath());
                try
                {
                    ret = GetUncPath(ret);
                }
                catch
                {
                    ret = ret;
                }
            }
            catch
            {
                ret = doc.PathName;
            }
            return ret;
        }

        /// <summary>
        /// Decides whether a local path is the central file by UNC-converting the local path and
        /// comparing it case-insensitively with central. Central is used as given, so it is
        /// expected in the UNC form that GetCentralFileName returns. Example: central
        /// \\srv\proj\a.rvt and local P:\a.rvt, with P: mapped to \\srv\proj, gives true.
        /// </summary>
        public bool InCentralFile(string central, string local)
        {
            bool ret = false;

            // Any path containing '//' counts as not central and skips UNC conversion.
            if (local.Contains("//"))
            {
                ret = false;
            }
            else
            {
                try
                {
                    string unc = GetUncPath(local);
                    if (central.ToLower() == unc.ToLower())
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the path the document was opened from, which for a local copy of a workshared
        /// model differs from the central path.
        /// </summary>
        public string GetLocalFileName(Document doc)
        {
            return doc.PathName;
        }

       /// <summary>
       /// Returns the file name, without extension, of the central model; a document whose central
       /// path cannot be read or converted gives an empty string.
       /// </summary>
       public string GetShortFileName(Document doc)
        {
            try
            {
                return Path.GetFileNameWithoutExtension(ModelPathUtils.ConvertModelPathToUserVisiblePath(doc.GetWorksharingCentralModelPath()));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Extracts the file name from a path: paths starting with 'BIM' are split on the last '/',
        /// and all others go through Path.GetFileName. Example: C:\Models\Tower.rvt gives
        /// 'Tower.rvt', and 'BIM/x/Tower.rvt' also gives 'Tower.rvt'. Null, empty or whitespace
        /// input, and any exception, give an empty string.
        /// </summary>
        public string GetShortFileName(string path)
        {
            if(string.IsNullOrWhiteSpace(path))
            {
                return "";
            }
            string retVal;
            try
            {
                if(!path.StartsWith("BIM"))
                {
                    retVal = Path.GetFileName(path);
                }
                else
                {
                    // With no '/' present, LastIndexOf returns -1, so Substring(0) keeps the whole
                    // string.
                    int htmlRevIndex = path.LastIndexOf("/");
                    retVal = path.Substring(htmlRevIndex + 1);
                   
                }
            }
            catch
            {
                retVal = "";
            }
            return retVal;
        }

        /// <summary>
        /// Returns the path of the journal file Revit is writing for this session, read from the
        /// application behind the document.
        /// </summary>
        public string GetJournalFile(Document doc)
        {
            return doc.Application.RecordingJournalFilename;
        }

        /// <summary>
        /// Deletes the element with the item's id in a transaction named 'Delete Selected Item'. A
        /// failed Delete is caught and its message discarded, and the transaction is still
        /// committed, so the call returns normally either way.
        /// </summary>
        public void DeleteItem(UIDocument uiDoc, MyItem SelectedItem)
        {
            ElementId eid = new ElementId(SelectedItem.ElementId);
            Document doc = uiDoc.Document;
            if (doc == null)
            {
                return;
            }
            using (Transaction t = new Transaction(doc, "Delete Selected Item"))
            {
                t.Start();
                try
                {
                    doc.Delete(eid);
                }
                catch (Exception ex)
                {
                    string err = ex.Message;
                }
                t.Commit();
            }
        }

        /// <summary>
        /// Counts the UI views open for the document; CycleViewsShowSelectedItem closes its
        /// starting view only when this count is above 1.
        /// </summary>
        public int GetOpenViewCount(UIDocument uiDoc)
        {
            try
            {
                return uiDoc.GetOpenUIViews().Count;
            }
            catch
            {
                return 1;   //Something is wrong, so default to closing it
            }
        }

        /// <summary>
        /// Builds one LogAddInDTO per application Revit has loaded, named by its ToString text and
        /// stamped with logDate. The entry whose trimmed name equals ourAppName gets its version
        /// appended: name 'Logger' with version '2.1' becomes 'Logger( ver-2.1)'.
        /// </summary>
        public List<LogAddInDTO> GetAddIns(UIControlledApplication app, string ourAppName, string ourAppVersion, DateTime logDate)
        {
            List<LogAddInDTO> retVal = new List<LogAddInDTO>();
            foreach (var addInApp in app.LoadedApplications)
            {
                LogAddInDTO mm = new LogAddInDTO()
                {
                    Name = addInApp.ToString(),
                };
                if (addInApp.ToString().Trim() == ourAppName)
                {
                    mm.Name = mm.Name + "( ver-" + ourAppVersion + ")";
                }
                mm.LogDateTime = logDate;
                retVal.Add(mm);
            }
            return retVal;
        }

        /// <summary>
        /// Lists viewports with their detail number, view title, view name and view type, plus the
        /// number, name and id of the sheet each sits on. A null doc throws ArgumentNullException.
        /// Any failure inside, such as a missing parameter or sheet, ends the loop and returns the
        /// viewports read so far.
        /// </summary>
        public List<MyVport> GetVports(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("projectDocument");
            }
            List<MyVport> retVal = new List<MyVport>();
            string detailNumber = string.Empty;
            string detailTitle = string.Empty;
            try
            {
                List<Element> vList = new FilteredElementCollector(doc)
                .OfCategory(BuiltInCategory.OST_Viewports)
                .ToElements()
                .ToList<Element>();
                foreach (Element e in vList)
                {
                    MyVport mv = new MyVport();
                    Viewport vport = e as Viewport;
                    // The detail number and view title come from the viewport's built-in
                    // parameters and are read as strings.
                    Parameter para1 = vport.GetParameter(ParameterTypeId.ViewportDetailNumber);
                    Parameter para2 = vport.GetParameter(ParameterTypeId.ViewportViewName);
                    detailNumber = para1.AsString();
                    detailTitle = para2.AsString();
                    mv.ViewId = vport.ViewId.IntegerValue;
                    mv.DetailNumber = detailNumber;
                    mv.DetailTitle = detailTitle;
                    ElementId sheetId = vport.SheetId;
                    ViewSheet ViewSheetInstance = doc.GetElement(sheetId) as ViewSheet;
                    mv.SheetId = ViewSheetInstance.Id.IntegerValue;
                    mv.SheetNumber = ViewSheetInstance.SheetNumber;
                    mv.SheetName = ViewSheetInstance.Name;
                    View viewInstance = doc.GetElement(vport.ViewId) as View;
                    mv.ViewName = viewInstance.Name;
                    mv.ViewType = viewInstance.ViewType.ToString();
                    mv.VportId = vport.Id.IntegerValue;
                    retVal.Add(mv);
                }
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Combines viewport rows with sheets that have none. Each sheet from GetSheets whose
        /// SheetNumber matches no viewport row is added as a sheet-only row, with its view fields
        /// left unset. The result is sorted by SheetNumber as text, so 'A10' comes before 'A2'.
        /// Example: sheets A1 and A2, with viewports only on A1, give the A1 viewport rows followed
        /// by one row for A2.
        /// </summary>
        public List<MyVport> GetSheetsAndVports(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("projectDocument");
            }
            List<MyVport> retVal = new List<MyVport>();
            List<MyVport> vportList = new List<MyVport>();
            List<MyVport> needsVports = new List<MyVport>();
            List<MyVport> sheetList = GetSheets(doc);
            vportList = GetVports(doc);
            // Matching is by SheetNumber, not by id, so a sheet counts as covered if any viewport
            // row carries its number.
            var needToAdd = from p in sheetList
                            where !vportList.Any(p2 => p2.SheetNumber == p.SheetNumber)
                            select p;
            foreach (var v in needToAdd)
            {
                vportList.Add(v);
            }
            return vportList.OrderBy(x => x.SheetNumber).ToList<MyVport>();
        }

        /// <summary>
        /// Returns one MyVport per sheet with only SheetId, SheetNumber and SheetName filled;
        /// exceptions are not caught here.
        /// </summary>
        public List<MyVport> GetSheets(Document doc) 
        {
            List<MyVport> retVal = new List<MyVport>();
            FilteredElementCollector coll;
            coll = new FilteredElementCollector(doc);
            IList<Element> a2 = coll.OfClass(typeof(ViewSheet)).ToElements();
            foreach(Element e in a2)
            {
                MyVport mv = new MyVport();
                
                mv.SheetId = e.Id.IntegerValue;
                mv.SheetNumber = ((ViewSheet)e).SheetNumber;
                mv.SheetName = e.Name;
                retVal.Add(mv);
            }
            return retVal;
        }

        /// <summary>
        /// Counts rooms as placed (area above zero), not placed (zero area and no Location) or not
        /// enclosed (zero area with a Location). A room whose properties throw is left out of all
        /// three counts. A failure outside the per-room checks returns all zeros, because the
        /// totals are copied into ret only after the loop.
        /// </summary>
        public RoomCounts GetRoomCounts(Document doc)
        {
            RoomCounts ret = new RoomCounts();
            int HasArea = 0;
            int NoLocation = 0;
            int NoArea = 0;
            ret.Placed = HasArea;
            ret.NotPlaced = NoLocation;
            ret.NotEnclosed = NoArea;
            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                coll.WherePasses(new RoomFilter());
                foreach (Room e in coll)
                {
                    try
                    {
                        if (e.Area > 0)
                        {
                            HasArea++;
                        }
                        else
                        {
                            if (e.Location == null) NoLocation++;
                            else NoArea++;
                        }
                    }
                    catch { }
                }
                ret.Placed = HasArea;
                ret.NotPlaced = NoLocation;
                ret.NotEnclosed = NoArea;
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Turns the document's warnings into one LogWarningDTO per element involved. A warning
        /// touching three elements therefore yields three rows sharing one WarningId, severity,
        /// description and timestamp. warningIdct counts warnings, not rows. Elements that are no
        /// longer valid get UNKNOWN fields and id 0. A row that throws is dropped, and a failure
        /// outside the loops returns the rows built so far.
        /// </summary>
        public List<LogWarningDTO> GetWarnings(Document doc, Guid docId, string centralFileName, out int warningIdct)
        {
            List<LogWarningDTO> returnLogList = new List<LogWarningDTO>();
            warningIdct = 0;
            try
            {
                warningIdct = 0;
                long levelIDlong = 0;
                string level = string.Empty;
                Dictionary<long, string> levelDict = new Dictionary<long, string>();

                int wrksetIDlong = 0;
                string workset = string.Empty;
                Dictionary<int, string> wrksetDict = new Dictionary<int, string>();

                IList<FailureMessage> failMessages = doc.GetWarnings();
                WorksetTable wrkTable = doc.GetWorksetTable();
                DateTime logDateTime = DateTime.UtcNow;
                foreach (FailureMessage fm in failMessages)
                {
                    FailureSeverity fs = fm.GetSeverity();
                    string severity = fs.ToString() ?? AppStrings.UNKNOWN;
                    // Severity text longer than 25 characters is cut to its first 24 characters.
                    // Further down, a description longer than 255 characters is cut to its first
                    // 254.
                    if (severity.Length > 25)
                    {
                        severity = severity.Substring(0, 24);
                    }
                    string descr = fm.GetDescriptionText() ?? AppStrings.UNKNOWN;
                    if (descr.Length > 255)
                    {
                        descr = descr.Substring(0, 254);
                    }
                    // The additional elements are appended to the failing-element collection, so
                    // both sets produce rows.
                    ICollection<ElementId> ids = fm.GetFailingElements();
                    foreach (ElementId eId in fm.GetAdditionalElements())
                    {
                        ids.Add(eId);
                    }
                    // One Guid per warning ties together all the rows produced for its elements.
                    Guid warningId = Guid.NewGuid();
                    warningIdct++;     //Starts with 0
                    foreach (ElementId eId in ids)
                    {
                        try
                        {
                            Element e = doc.GetElement(eId);
                            LogWarningDTO mww = new LogWarningDTO()
                            {
                                WarningDateTime = logDateTime,
                                Severity = severity,
                                Description = descr,
                                WarningId = warningId,
                            };
                            
                            if (e.IsValidObject)
                            {
                                mww.ElementId = eId.IntegerValue;
                                try
                                {
                                    mww.ElementName = e.Category.Name + " : " + e.Name;
                                }
                                catch
                                {
                                    mww.ElementName = e.Name;
                                }
                                try
                                {
                                    WorksetId wsid = doc.GetWorksetId(eId);
                                    wrksetIDlong = wsid.IntegerValue;
                                    workset = string.Empty;
                                    // Workset names are cached by id. An id already seen reuses
                                    // its stored name. Otherwise the name is read from the workset
                                    // table, cut to 254 characters if longer or trimmed otherwise,
                                    // and stored. The invalid workset id maps to UNKNOWN and is
                                    // not cached.
                                    if (wrksetDict.Count > 0)
                                    {
                                        if (wrksetDict.ContainsKey(wrksetIDlong))
                                        {
                                            workset = wrksetDict[wrksetIDlong];
                                        }
                                    }
                                    if (string.IsNullOrWhiteSpace(workset))
                                    {
                                        if (wsid != WorksetId.InvalidWorksetId)
                                        {
                                            Workset ws = wrkTable.GetWorkset(wsid);
                                            if (ws.Name.Length > 254)
                                            {
                                                workset = ws.Name.Substring(0, 254);
                                            }
                                            else
                                            {
                                                workset = ws.Name.Trim();
                                            }
                                            wrksetDict.Add(wrksetIDlong, workset);
                                        }
                                        else
                                        {
                                            workset = AppStrings.UNKNOWN;
                                        }
                                    }
                                    mww.Workset = workset;
                                }
                                catch
                                {
                                    mww.Workset = AppStrings.UNKNOWN;
                                }
                                // Level names are cached the same way. An element without a level
                                // gives the invalid id, which GetLevel resolves to UNKNOWN and
                                // which is then cached under that id.
                                levelIDlong = e.LevelId.Value;
                                level = string.Empty;
                                try
                                {
                                    if (levelDict.Count > 0)
                                    {
                                        if (levelDict.ContainsKey(levelIDlong))
                                        {
                                            level = levelDict[levelIDlong];
                                        }
                                    }
                                    if (string.IsNullOrWhiteSpace(level))
                                    {
                                        level = GetLevel(doc, e.LevelId);
                                        levelDict.Add(levelIDlong, level);
                                    }
                                }
                                catch
                                {
                                    level = AppStrings.UNKNOWN;
                                }
                                mww.LevelName = level;
                            }
                            else
                            {
                                mww.ElementId = 0;
                                mww.ElementName = AppStrings.UNKNOWN;
                                mww.LevelName = AppStrings.UNKNOWN;
                                mww.Workset = AppStrings.UNKNOWN;
                            }
                            // Every row that is added, whether its element is valid or not,
                            // carries the document session id passed in.
                            mww.DocSessionID = docId;
                            returnLogList.Add(mww);
                        }
                        catch
                        {
                        }

                    }
                }
            }
            catch { }
            return returnLogList;
        }

        /// <summary>
        /// Gathers the document statistics into summary. Returns one LogViewTypeDTO per view type
        /// plus a schedules row and a sheets row, all stamped with docGuid and summaryDate. Each
        /// counter called here swallows its own errors and returns zero, so the outer catch only
        /// turns other failures into an Exception with a fixed message. The view-type rows come
        /// from GetViewCount, which returns the static mViewCount dictionary itself, and it is read
        /// here before any other call can clear it.
        /// </summary>
        public List<LogViewTypeDTO> GetSummary(Document doc, string centralFileName, Guid docGuid, int eventId, DateTime summaryDate, bool isWorkshared, out LogSummaryDTO summary)
        {
            string docPath = string.Empty;
            string fileGuid = string.Empty;
            summary = new LogSummaryDTO();
            Dictionary<string, int> viewTypeDict = null;
            List<LogViewTypeDTO> vpList = new List<LogViewTypeDTO>();
            try
            {
                summary.DocSessionID = docGuid;
                summary.EventId = eventId;
                summary.DesOptCt = GetDesignOptsCount(doc);
                summary.GroupCt = GetGroupCount(doc);
                summary.InPlaceCt = GetInPlaceFamilyCount(doc);
                summary.PhaseCt = GetPhaseCount(doc);
                RoomCounts rm = GetRooms(doc);
                summary.UnenclosedRoomCt = rm.NotEnclosed;
                summary.UnPlacedRoomCt = rm.NotPlaced;
                summary.PlacedRoomCt = rm.Placed;

                RoomCounts sp = GetSpaces(doc);
                summary.UnenclosedSpaceCt = sp.NotEnclosed;
                summary.UnPlacedSpaceCt = sp.NotPlaced;
                summary.PlacedSpaceCt = sp.Placed;

                summary.MaterialCt = GetMaterialCount(doc);

                int a, b, c;
                // GetFamilyCounts returns the family, instance and unplaced counts in that order,
                // so a is families, b is instances and c is unplaced families.
                GetFamilyCounts(doc, out a, out b, out c);
                summary.InstanceCt = b;
                summary.FamilyCt = a;
                summary.UnplacedFamilyCt = c;

                viewTypeDict = new Dictionary<string, int>();
                int total;
                int filterCt;
                viewTypeDict = GetViewCount(doc, out total, out filterCt);
                summary.ViewCt = total;
                summary.ViewFilterCt = filterCt;
                summary.WorksetCt = GetWorksetCount(doc);
                summary.LevelCt = GetLevelsCount(doc);
                summary.SummaryDateTime = summaryDate;

                // The total view count is also written as text to App.ThisApp.TotalViewCt.
                App.ThisApp.TotalViewCt = total.ToString();
                IList<FailureMessage> failMessages = doc.GetWarnings();
                summary.WarningCt = failMessages.Count;
            }
            catch
            {
                throw new Exception("Error getting summary information");
            }
            // If the document produced no views, no rows are returned at all, including the
            // schedules and sheets rows.
            if (viewTypeDict.Count > 0)
            {
                try
                {
                    foreach (KeyValuePair<string, int> dd in viewTypeDict)
                    {
                        vpList.Add(new LogViewTypeDTO()
                        {
                            DocSessionID = docGuid,
                            ViewTypeName = dd.Key.ToString(),
                            ViewCt = dd.Value,
                            ViewDateTime = summaryDate
                        });
                    }
                    // Schedules are counted by GetSchedCount, which leaves out title block
                    // revision schedules.
                    vpList.Add(new LogViewTypeDTO()
                    {
                        DocSessionID = docGuid,
                        ViewTypeName = AppStrings.LABEL_SCHEDULES,
                        ViewCt = GetSchedCount(doc),
                        ViewDateTime = summaryDate
                    });
                    vpList.Add(new LogViewTypeDTO()
                    {
                        DocSessionID = docGuid,
                        ViewTypeName = AppStrings.LABEL_SHEETS,
                        ViewCt = GetSheetCount(doc),
                        ViewDateTime = summaryDate
                    });
                }
                catch
                {
                    throw new Exception("Error getting view types information");
                }

            }
            return vpList;
        }

        /// <summary>
        /// Collects hardware and network details of the current machine through MachineInfo,
        /// substituting AppStrings.UNKNOWN where a string getter returns null. The RAM and RAM slot
        /// values are taken as returned. Any exception is replaced by an Exception with a fixed
        /// message.
        /// </summary>
        public LogMachineDTO GetMachinLog(Guid docGuid, string centralFileName, bool isWorkshared)
        {
            LogMachineDTO retVal = new LogMachineDTO();
            try
            {
                string macAddress = MachineInfo.GetMACAddress() ?? AppStrings.UNKNOWN;
                string ipAddress = MachineInfo.GetIPAddress() ?? AppStrings.UNKNOWN;
                retVal.DocSessionID = docGuid;
                retVal.MAC = macAddress;
                retVal.IPAddress = ipAddress;
                retVal.ProcessorId = MachineInfo.GetProcessorId() ?? AppStrings.UNKNOWN;
                retVal.MachineName = TELBEZO.PAL.Utils.Common.MachineName;
                retVal.Bios = MachineInfo.GetBIOSmaker() ?? AppStrings.UNKNOWN;
                retVal.CPU = MachineInfo.GetCPU() ?? AppStrings.UNKNOWN;
                retVal.HDD = MachineInfo.GetHDDInfo() ?? AppStrings.UNKNOWN;
                retVal.OperatingSystem = MachineInfo.GetOSInformation() ?? AppStrings.UNKNOWN;
                retVal.Motherboard = MachineInfo.GetBoardMaker() ?? AppStrings.UNKNOWN;
                retVal.RAM = MachineInfo.GetRAM();
                retVal.RAM_Slots = MachineInfo.GetRamSlots();
                retVal.Video = MachineInfo.GetVideo() ?? AppStrings.UNKNOWN;
                retVal.LogDateTime = DateTime.UtcNow;
            }
            catch
            {
                throw new Exception("Error getting machine information.");
            }
            return retVal;
        }

        /// <summary>
        /// Reports the active workset's name and, for each workset kind, how many worksets are open
        /// and how many are editable; one workset can add to both counts. The active workset lookup
        /// runs outside any try, so a failure there propagates to the caller.
        /// </summary>
        public WorksetInfo GetWorksetStatus(Document doc)
        {
            WorksetInfo retVal = new WorksetInfo();
            WorksetTable wtbl = doc.GetWorksetTable();
            WorksetId wsid = wtbl.GetActiveWorksetId();
            Workset workset = wtbl.GetWorkset(wsid);
            retVal.ActiveWorksetName = workset.Name;
            foreach (Workset ws in new FilteredWorksetCollector(doc))
            {
                if (ws.IsValidObject)
                {
                    switch (ws.Kind)
                    {
                        case WorksetKind.FamilyWorkset:
                            if (ws.IsOpen) retVal.FamilyWorksetOpenCt++;
                            if (ws.IsEditable) retVal.FamilyWorksetEditCt++;
                            break;
                        case WorksetKind.StandardWorkset:
                            if (ws.IsOpen) retVal.StandardWorksetOpenCt++;
                            if (ws.IsEditable) retVal.StandardWorksetEditCt++;
                            break;
                        case WorksetKind.UserWorkset:
                            if (ws.IsOpen) retVal.UserWorksetOpenCt++;
                            if (ws.IsEditable) retVal.UserWorksetEditCt++;
                            break;
                        case WorksetKind.ViewWorkset:
                            if (ws.IsOpen) retVal.ViewWorksetOpenCt++;
                            if (ws.IsEditable) retVal.ViewWorksetEditCt++;
                            break;
                        default:
                            break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads link references from the saved model file at pathName rather than from the open
        /// document, using the last saved reference data. Each external reference with a non-empty
        /// path becomes a LogLinkDTO. It carries the type and status as text, the current user name
        /// and one shared timestamp. A null TransmissionData or any exception gives the list built
        /// so far.
        /// </summary>
        public List<LogLinkDTO> GetLinks(Document doc, string centralFileName, Guid DocSessionID, string pathName)
        {

            List<LogLinkDTO> returnList = new List<LogLinkDTO>();
            ModelPath sourceModelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(pathName);
            string fileName = GetShortFileName(centralFileName);
            try
            {
                TransmissionData tData = TransmissionData.ReadTransmissionData(sourceModelPath);
                if (tData != null)
                {
                    ICollection<ElementId> externalFileReferences = tData.GetAllExternalFileReferenceIds();
                    if (externalFileReferences.Count > 0)
                    {
                        DateTime logDateTime = DateTime.UtcNow;
                        foreach (ElementId erId in externalFileReferences)
                        {
                            ExternalFileReference exFileRef = tData.GetLastSavedReferenceData(erId);
                            string linkPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(exFileRef.GetPath()).ToString() ?? "";
                            // References whose converted path is empty produce no row.
                            if (linkPath != "")
                            {
                                LogLinkDTO mlm = new LogLinkDTO()
                                {
                                    DocSessionID = DocSessionID,
                                    LinkPath = linkPath,
                                    LinkShortFileName = GetShortFileName(linkPath),
                                    LinkType = exFileRef.ExternalFileReferenceType.ToString() ?? AppStrings.UNKNOWN,
                                    LinkStatus = exFileRef.GetLinkedFileStatus().ToString() ?? AppStrings.UNKNOWN,
                                    UserName = TELBEZO.PAL.Utils.Common.UserName,
                                    LinksDateTime = logDateTime,
                                };
                                returnList.Add(mlm);
                            }
                        }
                    }
                }
            }
            catch { }
            return returnList;
        }

        /// <summary>
        /// Returns every Level element in the document; errors are caught and the levels gathered
        /// so far are returned.
        /// </summary>
        public List<Level> GetLevels(Document doc)
        {
            List<Level> retVal = new List<Level>();
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                IList<Element> v = coll.OfClass(typeof(Level)).ToElements();
                foreach (Level l in v)
                {
                    retVal.Add(l);
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Wraps each level as a MyItem with its elevation in Value and its workset name from
        /// GetWorksetName. The items are then sorted by elevation, lowest first. The sort runs
        /// after the catch, so even a partial list comes back ordered.
        /// </summary>
        public List<MyItem> GetLevelsAsMyItem(Document doc)
        {
            List<Level> levels = GetLevels(doc);
            List<MyItem> retVal = new List<MyItem>();
            try
            {
                foreach (Level level in levels)
                {
                    MyItem myItem = new MyItem()
                    {
                        ElementId = level.Id.IntegerValue,
                        Workset = GetWorksetName(doc, level.Id),
                        ElementName = "Level",
                        LevelName = level.Name,
                        Value = level.Elevation,
                        Descr1 = string.Empty,
                    };
                    retVal.Add(myItem);
                }
            }
            catch { }
            retVal = retVal.OrderBy(l => l.Value).ToList<MyItem>();
            return retVal;
        }
        /// <summary>
        /// Looks up the element's workset name. Names over 254 characters are cut to 254, other
        /// names are trimmed, and the invalid workset id gives the literal 'unknown'. Unlike most
        /// methods here, it does not catch exceptions.
        /// </summary>
        public string GetWorksetName(Document doc, ElementId elemId)
        {
            WorksetTable wtbl = doc.GetWorksetTable();
            WorksetId wsId = doc.GetWorksetId(elemId);
            string foundWrkSet = string.Empty;
            if (wsId != WorksetId.InvalidWorksetId)
            {
                Workset ws = wtbl.GetWorkset(wsId);
                if (ws.Name.Length > 254)
                {
                    foundWrkSet = ws.Name.Substring(0, 254);
                }
                else
                {
                    foundWrkSet = ws.Name.Trim();
                }
            }
            else
            {
                foundWrkSet = "unknown";
            }
            return foundWrkSet;
        }

        /// <summary>
        /// Counts ViewSheet elements, returning 0 on any exception.
        /// </summary>
        public int GetSheetCount(Document doc)
        {
            int sc = 0;
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                sc = coll.OfClass(typeof(ViewSheet)).ToElements().Count;
            }
            catch
            {
                sc = 0;
            }
            return sc;
        }

        /// <summary>
        /// Tests whether an element is collected in the given view. It filters that view's non-type
        /// elements on the ID_PARAM value equal to elemId; one or more matches gives true.
        /// </summary>
        private bool ContainsElement(Document doc, ElementId elemId, ElementId viewId)
        {
            bool includesElement = false;
            ElementParameterFilter fam_filter =
               new ElementParameterFilter(
                  ParameterFilterRuleFactory.CreateEqualsRule(
                     new ElementId(BuiltInParameter.ID_PARAM),
                     elemId));
            FilteredElementCollector elems =
               new FilteredElementCollector(doc, viewId)
                .WhereElementIsNotElementType()
                .WherePasses(fam_filter);

            if (elems.Count() > 0) includesElement = true;
            return includesElement;
        }

        /// <summary>
        /// Creates a new drafting view from the first ViewFamilyType whose family is Drafting,
        /// inside a transaction named 'Highlight element'; the new view is not returned.
        /// </summary>
        private void CreateTempView(Document doc)
        {
            using (Transaction t = new Transaction(doc, "Highlight element"))
            {
                t.Start();
                ViewFamilyType vft =
                  new FilteredElementCollector(doc)
                    .OfClass(typeof(ViewFamilyType))
                    .Cast<ViewFamilyType>()
                    .FirstOrDefault<ViewFamilyType>(q =>
                      q.ViewFamily == ViewFamily.Drafting);

                ViewDrafting.Create(doc, vft.Id);

                t.Commit();
            }
        }

        /// <summary>
        /// Finds the open UI view that displays the given view id; returns null when that view is
        /// not open.
        /// </summary>
        private UIView GetUIView(UIDocument uiDoc, ElementId vwId)
        {
            IList<UIView> views = uiDoc.GetOpenUIViews();
            UIView v = null;
            foreach (UIView vw in views)
            {
                if (vw.ViewId.Equals(vwId)) { v = vw; break; }
            }
            return v;
        }

        /// <summary>
        /// Formats a window rectangle as '(left,top)-(right,bottom)', for example
        /// '(0,0)-(800,600)'.
        /// </summary>
        private string RectangleString(Rectangle r)
        {
            return string.Format("({0},{1})-({2},{3})", r.Left, r.Top, r.Right, r.Bottom);
        }

        /// <summary>
        /// Formats a point as '(x,y,z)' using each coordinate's default ToString.
        /// </summary>
        private string PointString(XYZ pt)
        {
            return string.Format("({0},{1},{2})", pt.X.ToString(), pt.Y.ToString(), pt.Z.ToString());
        }

        /// <summary>
        /// Maps a path on a mapped network drive to its UNC form. Paths already starting with two
        /// backslashes, and paths on non-network drives, come back unchanged. Otherwise the WMI
        /// Win32_LogicalDisk entry for the drive letter supplies ProviderName, which replaces the
        /// drive letter. Example: P:\a.rvt with P: mapped to \\srv\proj gives \\srv\proj\a.rvt. Any
        /// exception, including one caused by a null or relative path, returns the input.
        /// </summary>
        private string GetUncPath(string filePath)
        {
            try
            {
                if (filePath.StartsWith(@"\\"))
                {
                    return filePath;
                }
                DriveInfo drive = new DriveInfo(Path.GetPathRoot(filePath));
                if (drive.DriveType != DriveType.Network)
                {
                    return filePath;
                }
                // The first two characters of the root, such as 'P:', serve both as the WMI key
                // and as the text that is replaced.
                string driveLetter = Path.GetPathRoot(filePath).Substring(0, 2);
                string networkShare;
                using (System.Management.ManagementObject networkDrive = new System.Management.ManagementObject())
                {
                    string mystr = string.Format("Win32_LogicalDisk='{0}'", driveLetter);
                    networkDrive.Path = new System.Management.ManagementPath(mystr);
                    networkShare = (string)networkDrive["ProviderName"];
                }
                return filePath.Replace(driveLetter, networkShare);
            }
            catch
            {
                return filePath;
            }
        }

        /// <summary>
        /// Builds a LogLinkDTO for each Revit link instance whose type is not nested. The short
        /// name is the link type's name and the status is parsed from the instance name by
        /// GetStatus. The path comes from the loaded link document. When that document cannot be
        /// read, the path keeps the file name GetStatus parsed. Each instance yields its own row,
        /// so a link placed twice appears twice.
        /// </summary>
        private List<LogLinkDTO> GetRevitLinksC4R(Document doc, Guid DocSessionID)
        {
            List<LogLinkDTO> RLs = new List<LogLinkDTO>();
            IList<Element> rlElements = new FilteredElementCollector(doc)
                        .OfCategory(BuiltInCategory.OST_RvtLinks)
                        .ToElements();
            DateTime logDateTime = DateTime.UtcNow;
            try
            {
                foreach (Element e in rlElements)
                {
                    if (e is RevitLinkInstance)
                    {
                        LogLinkDTO mll = new LogLinkDTO();
                        RevitLinkInstance ri = e as RevitLinkInstance;
                        RevitLinkType revitLinkType = doc.GetElement(ri.GetTypeId()) as RevitLinkType;
                        string fn = "";

                        string type = "RevitLink";
                        string shortFileName = "";
                        string linkStatus = "";
                        if (!revitLinkType.IsNestedLink)
                        {
                            shortFileName = revitLinkType.Name;
                            // GetStatus also sets fn to a file name, which the link document's
                            // path replaces just below whenever that path can be read.
                            linkStatus = GetStatus(e.Name, out fn);
                            try
                            {
                                fn = ri.GetLinkDocument().PathName;
                            }
                            catch { }
                            mll.LinkShortFileName = shortFileName;
                            mll.LinkPath = fn;
                            mll.LinkStatus = linkStatus;
                            mll.LinkType = type;
                            mll.LinksDateTime = logDateTime;
                            mll.UserName = TELBEZO.PAL.Utils.Common.UserName;
                            RLs.Add(mll);
                        }
                    }
                }
            }
            catch { }

            return RLs;
        }

        /// <summary>
        /// Builds a LogLinkDTO for each import instance from its type element. The row holds the
        /// type's name as the short file name, the path from the type's external file reference,
        /// status 'unknown', and a type label derived from the type's ToString text. An instance
        /// whose type has no external file reference, or that fails in any other way, is skipped.
        /// </summary>
        private List<LogLinkDTO> GetImportInstanceC4R(Document doc, Guid DocSessionID)
        {
            List<LogLinkDTO> IIs = new List<LogLinkDTO>();
            FilteredElementCollector ElevationMarkFilter = new FilteredElementCollector(doc);
            ElevationMarkFilter.OfClass(typeof(ImportInstance));
            IList<Element> iiElements = ElevationMarkFilter.ToElements();
            DateTime logDateTime = DateTime.UtcNow;
            foreach (Element v in iiElements)
            {
                try
                {
                    LogLinkDTO mll = new LogLinkDTO();
                    Element fe = doc.GetElement(v.GetTypeId());
                    ExternalFileReference efr = null;
                    string fullPath = "";
                    string type = "";
                    string shortFileName = "";
                    efr = fe.GetExternalFileReference();
                    type = fe.ToString();
                    // Takes the text after the last dot and drops its last four characters.
                    // Example: 'Autodesk.Revit.DB.CADLinkType' gives 'CADLinkType' after the dot,
                    // then 'CADLink'. A segment shorter than four characters makes Substring
                    // throw, and the instance is skipped.
                    if (type.Contains("."))
                    {
                        int topDotIndex = type.LastIndexOf(".") + 1;
                        if (topDotIndex < type.Length)
                        {
                            type = type.Substring(topDotIndex, type.Length - topDotIndex - 4);
                        }
                    }

                    shortFileName = fe.Name;
                    fullPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(efr.GetPath());
                    mll.LinkShortFileName = shortFileName;
                    mll.LinkPath = fullPath;
                    mll.LinkStatus = "unknown";
                    mll.LinkType = type;
                    mll.LinksDateTime = logDateTime;
                    mll.UserName = TELBEZO.PAL.Utils.Common.UserName;
                    IIs.Add(mll);
                }
                catch { }
            }
            return IIs;
        }

        /// <summary>
        /// Names for the numeric codes GetStatus parses; Enum.GetName turns the parsed number into
        /// one of these names.
        /// </summary>
        private enum LinkStatus
        {
            Invalid = 0,
            Loaded = 1,
            Unloaded = 2,
            Imported = 3,
            NotFound = 4,
            CanBeUpgraded = 5,
            InClosedWorkset = 6,
        }
        /// <summary>
        /// Splits a name of the form 'file : N' into a file name and a status name. fileName is the
        /// text before the colon minus its last character, and the two characters after the colon
        /// are parsed as an int and looked up in LinkStatus. Example: 'Site.rvt : 1' gives fileName
        /// 'Site.rvt' and 'Loaded'. A name without a colon, or one whose characters do not parse,
        /// returns an empty string; a number outside the enum returns null.
        /// </summary>
        private string GetStatus(string line, out string fileName)
        {
            fileName = "";
            try
            {
                if (line.Contains(":"))
                {

                    LinkStatus ls;
                    int p1 = line.IndexOf(":");
                    fileName = line.Substring(0, p1 - 1);
                    int p = Convert.ToInt32(line.Substring(p1 + 1, 2).TrimEnd());

                    string retVal = Enum.GetName(typeof(LinkStatus), p);
                    return retVal;
                }
                else
                {
                    return "";
                }
            }
            catch { return ""; }
        }

        /// <summary>
        /// Counts non-type elements in the Phases category, returning 0 on any exception.
        /// </summary>
        private int GetPhaseCount(Document doc)
        {
            int WSCt = 0;
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                WSCt = coll.OfCategory(BuiltInCategory.OST_Phases).WhereElementIsNotElementType().ToElements().Count;
            }
            catch
            {
                WSCt = 0;
            }
            return WSCt;
        }
        /// <summary>
        /// Counts model group types rather than placed groups, because the collector keeps element
        /// types only; returns 0 on any exception.
        /// </summary>
        private int GetGroupCount(Document doc)
        {
            int WSCt = 0;
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                WSCt = coll.OfCategory(BuiltInCategory.OST_IOSModelGroups).WhereElementIsElementType().ToElements().Count;
            }
            catch
            {
                WSCt = 0;
            }
            return WSCt;
        }
        /// <summary>
        /// Counts every non-type element in the Schedules category; unlike GetSchedCount, it keeps
        /// revision schedules.
        /// </summary>
        private int GetScheduleCount(Document doc)
        {
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                return coll.OfCategory(BuiltInCategory.OST_Schedules).WhereElementIsNotElementType().ToElements().Count;
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Counts ViewSchedule views and subtracts those that are title block revision schedules.
        /// Example: 12 schedules of which 3 are revision schedules gives 9.
        /// </summary>
        private int GetSchedCount(Document doc)
        {
            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                IList<Element> schedCt = coll.OfClass(typeof(ViewSchedule)).WhereElementIsNotElementType().ToElements();
                int total = schedCt.Count;
                int revSchedCount = 0;
                foreach (Element e in schedCt)
                {
                    if ((e as ViewSchedule).IsTitleblockRevisionSchedule) revSchedCount++;
                }
                return total - revSchedCount;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Counts placed FamilyInstance elements, returning 0 on any exception.
        /// </summary>
        private int GetFamilyInstanceCount(Document doc)
        {
            int FICt = 0;
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                FICt = coll.OfClass(typeof(FamilyInstance)).WhereElementIsNotElementType().ToElements().Count;
            }
            catch
            {
                FICt = 0;
            }
            return FICt;
        }

        /// <summary>
        /// Counts loaded Family elements, returning 0 on any exception.
        /// </summary>
        private int GetFamilyCount(Document doc)
        {
            int FamCt = 0;
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                FamCt = coll.OfClass(typeof(Family)).ToElements().Count;
            }
            catch
            {
                FamCt = 0;
            }
            return FamCt;
        }

        /// <summary>
        /// Sets familyCt to the number of loaded families and instanceCt to the number of family
        /// instances. unplacedCt is the number of families that no instance refers to. Except
        /// yields distinct ids, so many instances of one family remove that family only once.
        /// Example: 10 families with instances from 7 of them give 10, the instance count, and 3.
        /// Any failure resets all three to 0.
        /// </summary>
        public void GetFamilyCounts(Document doc, out int familyCt, out int instanceCt, out int unplacedCt)
        {
            ICollection<ElementId> instanceFamilies = new List<ElementId>();

            familyCt = 0;
            instanceCt = 0;
            unplacedCt = 0;
            try
            {
                FilteredElementCollector fam = new FilteredElementCollector(doc);
                FilteredElementCollector ficoll = new FilteredElementCollector(doc);

                ICollection<ElementId> allFams = fam.OfClass(typeof(Family)).ToElementIds().ToList<ElementId>();
                familyCt = allFams.Count;
                IList<Element> instances = ficoll.OfClass(typeof(FamilyInstance)).WhereElementIsNotElementType().ToElements(); ;
                instanceCt = instances.Count;
                foreach (Element e in instances)
                {
                    // An instance whose symbol or family cannot be read is left out, so its family
                    // may count as unplaced.
                    try
                    {
                        FamilyInstance fi = e as FamilyInstance;
                        instanceFamilies.Add(fi.Symbol.Family.Id);
                    }
                    catch { }
                }
                List<ElementId> result = allFams.Except(instanceFamilies).ToList<ElementId>();
                unplacedCt = result.Count;
            }

            catch
            {
                familyCt = 0;
                instanceCt = 0;
                unplacedCt = 0;
            }
        }
        /// <summary>
        /// Counts non-type elements in the DesignOptions category, returning 0 on any exception.
        /// </summary>
        private int GetDesignOptsCount(Document doc)
        {
            int WSCt = 0;
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                WSCt = coll.OfCategory(BuiltInCategory.OST_DesignOptions).WhereElementIsNotElementType().ToElements().Count;
            }
            catch
            {
                WSCt = 0;
            }
            return WSCt;
        }

        /// <summary>
        /// Same counting as GetRoomCounts; GetSummary uses this private copy.
        /// </summary>
        private RoomCounts GetRooms(Document doc)
        {
            RoomCounts ret = new RoomCounts();
            int HasArea = 0;
            int NoLocation = 0;
            int NoArea = 0;
            ret.Placed = HasArea;
            ret.NotPlaced = NoLocation;
            ret.NotEnclosed = NoArea;
            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                coll.WherePasses(new RoomFilter());
                foreach (Room e in coll)
                {
                    try
                    {
                        if (e.Area > 0)
                        {
                            HasArea++;
                        }
                        else
                        {
                            if (e.Location == null) NoLocation++;
                            else NoArea++;
                        }
                    }
                    catch { }
                }
                ret.Placed = HasArea;
                ret.NotPlaced = NoLocation;
                ret.NotEnclosed = NoArea;
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Applies the placed, not placed and not enclosed rules of GetRooms to MEP spaces.
        /// </summary>
        private RoomCounts GetSpaces(Document doc)
        {
            RoomCounts ret = new RoomCounts();
            int HasArea = 0;
            int NoLocation = 0;
            int NoArea = 0;
            ret.Placed = HasArea;
            ret.NotPlaced = NoLocation;
            ret.NotEnclosed = NoArea;
            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                coll.WherePasses(new SpaceFilter());
                foreach (Space e in coll)
                {
                    try
                    {
                        if (e.Area > 0)
                        {
                            HasArea++;
                        }
                        else
                        {
                            if (e.Location == null) NoLocation++;
                            else NoArea++;
                        }
                    }
                    catch { }
                }
                ret.Placed = HasArea;
                ret.NotPlaced = NoLocation;
                ret.NotEnclosed = NoArea;
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Shared across all instances and calls. GetViewCount clears and refills it and returns
        /// this same dictionary object, so a caller holding the result sees it change on the next
        /// call.
        /// </summary>
        private static Dictionary<string, int> mViewCount = new Dictionary<string, int>();

        /// <summary>
        /// Counts views by ViewType name into mViewCount and sets totalCount to the number of
        /// views. filterCount is the number of distinct filters applied across views that allow
        /// graphics overrides. Example: two views each using filter 5 and one view using filter 8
        /// give filterCount 2. On any exception both counts are 0, and the dictionary keeps
        /// whatever was counted before the failure.
        /// </summary>
        private Dictionary<string, int> GetViewCount(Document doc, out int totalCount, out int filterCount)
        {
            mViewCount.Clear();
            ICollection<ElementId> filtIds = new List<ElementId>();
            List<long> filtUsed = new List<long>();

            try
            {
                FilteredElementCollector vcoll = new FilteredElementCollector(doc);
                IList<Element> vElem = vcoll.OfCategory(BuiltInCategory.OST_Views).WhereElementIsNotElementType().ToElements();
                foreach (Element v in vElem)
                {
                    filtIds.Clear();
                    View view = v as View;
                    Increment_ViewCount(view.ViewType.ToString(), 1);
                    // Views that do not allow graphics overrides are not asked for filters, and
                    // filtIds stays empty for them after the Clear above.
                    if (view.AreGraphicsOverridesAllowed())
                        filtIds = view.GetFilters(); //returns filters assigned to this view
                    foreach (ElementId id in filtIds)
                    {
                        if (!filtUsed.Contains(id.Value))
                        {
                            filtUsed.Add(id.Value);
                        }
                    }
                }
                filterCount = filtUsed.Count;
                totalCount = vElem.Count;
            }
            catch
            {
                totalCount = 0;
                filterCount = 0;
            }
            return mViewCount;
        }

        /// <summary>
        /// Adds ct to the running count for vwType, creating the entry with ct the first time that
        /// type is seen. Example: three floor plans give 'FloorPlan' = 3.
        /// </summary>
        private void Increment_ViewCount(string vwType, int ct)
        {
            if (mViewCount.ContainsKey(vwType))
            {
                int v = 0;
                mViewCount.TryGetValue(vwType, out v);
                mViewCount[vwType] = v + ct;
            }
            else
            {
                mViewCount.Add(vwType, ct);
            }
        }

        /// <summary>
        /// Counts loaded families flagged as in-place, returning 0 on any exception.
        /// </summary>
        private int GetInPlaceFamilyCount(Document doc)
        {
            int count = 0;
            try
            {
                FilteredElementCollector fCollector = new FilteredElementCollector(doc);
                count = fCollector.OfClass(typeof(Family))
                    .WhereElementIsNotElementType()
                    .ToElements()
                    .OfType<Family>()
                    .Where(x => x.IsInPlace)
                    .ToList<Element>()
                    .Count;
            }
            catch
            {
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Counts Material elements, returning 0 on any exception.
        /// </summary>
        private int GetMaterialCount(Document doc)
        {
            int WSCt = 0;
            try
            {
                FilteredElementCollector coll;
                coll = new FilteredElementCollector(doc);
                WSCt = coll.OfClass(typeof(Material)).ToElements().Count();
            }
            catch
            {
                WSCt = 0;
            }
            return WSCt;
        }
        /// <summary>
        /// Counts only user worksets, leaving out family, standard and view worksets; returns 0 on
        /// any exception.
        /// </summary>
        private int GetWorksetCount(Document doc)
        {
            int count = 0;
            try
            {
                FilteredWorksetCollector collector = new FilteredWorksetCollector(doc);
                collector.OfKind(WorksetKind.UserWorkset);
                count = collector.ToWorksets().Count;
            }
            catch
            {
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Counts Level elements, returning 0 on any exception.
        /// </summary>
        private int GetLevelsCount(Document doc)
        {
            int count = 0;
            try
            {
                FilteredElementCollector fec = new FilteredElementCollector(doc);
                count = fec.OfClass(typeof(Level))
                    .ToElements()
                    .Count();
            }
            catch
            {
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Totals area per level, using rooms when the document has any and spaces otherwise. Rooms
        /// without a level are skipped. Totals are formatted with '#.#', so 123.46 becomes '123.5'
        /// and a zero total becomes an empty string. The pairs are sorted by level name.
        /// </summary>
        public List<MyPair> GetRoomOrSpacesArea(Document doc)
        {
            List<MyItem> coll = new List<MyItem>();
            List<MyPair> ret = new List<MyPair>();
            FilteredElementCollector ros = new FilteredElementCollector(doc);
            ros.WherePasses(new RoomFilter());
            if (ros.Count() > 0)
            {
                foreach (Room v in ros)
                {
                    // Rooms with no level would have no key to group under, so they are left out
                    // of the totals.
                    if (v.Level == null) continue;
                    coll.Add(new MyItem()
                    {
                        ElementId = v.Id.IntegerValue,
                        ElementName = "Room",
                        LevelName = v.Level.Name,
                        Value = v.Area,
                    });
                }
            }
            else
            {
                FilteredElementCollector sps = new FilteredElementCollector(doc);
                sps.WherePasses(new SpaceFilter());
                foreach (Space v in sps)
                {
                    coll.Add(new MyItem()
                    {
                        ElementId = v.Id.IntegerValue,
                        ElementName = "Space",
                        LevelName = v.Level.Name,
                        Value = v.Area,
                    });
                }
            }

            try
            {
                foreach (var grp in from m in coll
                                    group m by m.LevelName into c
                                    select new { Type = c.Key, Total = c.Sum(p => p.Value) })
                {
                    MyPair c = new MyPair()
                    {
                        Key = grp.Type,
                        Value = grp.Total.ToString("#.#"),
                    };
                    ret.Add(c);
                }
            }
            catch { }
            ret = ret.OrderBy(x => x.Key).ToList();
            return ret;
        }

        /// <summary>
        /// Works like GetRoomOrSpacesArea for rooms only, and also stores the total rounded to an
        /// int in IntegerValue. Convert.ToInt32 rounds halves to even, so 10.5 gives 10 and 11.5
        /// gives 12. A document without rooms gives an empty list.
        /// </summary>
        public List<MyPair> GetRoomsArea(Document doc)
        {
            List<MyItem> coll = new List<MyItem>();
            List<MyPair> ret = new List<MyPair>();
            FilteredElementCollector ros = new FilteredElementCollector(doc);
            ros.WherePasses(new RoomFilter());
            if (ros.Count() > 0)
            {
                foreach (Room v in ros)
                {
                    if (v.Level == null) continue;
                    coll.Add(new MyItem()
                    {
                        ElementId = v.Id.IntegerValue,
                        LevelName = v.Level.Name,
                        Value = v.Area,
                    });
                }
            }
            try
            {
                foreach (var grp in from m in coll
                                    group m by m.LevelName into c
                                    select new { Type = c.Key, Total = c.Sum(p => p.Value) })
                {
                    MyPair c = new MyPair()
                    {
                        Key = grp.Type,
                        Value = grp.Total.ToString("#.#"),
                        IntegerValue = Convert.ToInt32(grp.Total)
                    };
                    ret.Add(c);
                }
            }
            catch { }
            ret = ret.OrderBy(x => x.Key).ToList();
            return ret;
        }

        /// <summary>
        /// Counts rooms per level by summing a Value of 1 for each room: three rooms on 'L1' give
        /// Value '3' and IntegerValue 3. Rooms without a level are skipped.
        /// </summary>
        public List<MyPair> GetRoomsCount(Document doc)
        {
            List<MyItem> coll = new List<MyItem>();
            List<MyPair> ret = new List<MyPair>();
            FilteredElementCollector ros = new FilteredElementCollector(doc);
            ros.WherePasses(new RoomFilter());
            if (ros.Count() > 0)
            {
                foreach (Room v in ros)
                {
                    if (v.Level == null) continue;
                    coll.Add(new MyItem()
                    {
                        ElementId = v.Id.IntegerValue,
                        LevelName = v.Level.Name,
                        Value = 1,
                    });
                }
            }
            try
            {
                foreach (var grp in from m in coll
                                    group m by m.LevelName into c
                                    select new { Type = c.Key, Total = c.Sum(p => p.Value) })
                {
                    MyPair c = new MyPair()
                    {
                        Key = grp.Type,
                        Value = grp.Total.ToString("#.#"),
                        IntegerValue = Convert.ToInt32(grp.Total)
                    };
                    ret.Add(c);
                }
            }
            catch { }
            ret = ret.OrderBy(x => x.Key).ToList();
            return ret;
        }

        /// <summary>
        /// Counts spaces per level the same way GetRoomsCount counts rooms, returning text and int
        /// totals sorted by level name.
        /// </summary>
        public List<MyPair> GetSpacesCount(Document doc)
        {
            List<MyItem> coll = new List<MyItem>();
            List<MyPair> ret = new List<MyPair>();
            FilteredElementCollector sps = new FilteredElementCollector(doc);
            sps.WherePasses(new SpaceFilter());
            foreach (Space v in sps)
            {
                coll.Add(new MyItem()
                {
                    ElementId = v.Id.IntegerValue,
                    LevelName = v.Level.Name,
                    Value = 1,
                });
            }
            try
            {
                foreach (var grp in from m in coll
                                    group m by m.LevelName into c
                                    select new { Type = c.Key, Total = c.Sum(p => p.Value) })
                {
                    MyPair c = new MyPair()
                    {
                        Key = grp.Type,
                        Value = grp.Total.ToString("#.#"),
                        IntegerValue = Convert.ToInt32(grp.Total)
                    };
                    ret.Add(c);
                }
            }
            catch { }
            ret = ret.OrderBy(x => x.Key).ToList();
            return ret;
        }

        /// <summary>
        /// Totals space area per level as text and as a rounded int, sorted by level name.
        /// </summary>
        public List<MyPair> GetSpacesArea(Document doc)
        {
            List<MyItem> coll = new List<MyItem>();
            List<MyPair> ret = new List<MyPair>();
            FilteredElementCollector sps = new FilteredElementCollector(doc);
            sps.WherePasses(new SpaceFilter());
            foreach (Space v in sps)
            {
                coll.Add(new MyItem()
                {
                    ElementId = v.Id.IntegerValue,
                    LevelName = v.Level.Name,
                    Value = v.Area,
                });
            }
            try
            {
                foreach (var grp in from m in coll
                                    group m by m.LevelName into c
                                    select new { Type = c.Key, Total = c.Sum(p => p.Value) })
                {
                    MyPair c = new MyPair()
                    {
                        Key = grp.Type,
                        Value = grp.Total.ToString("#.#"),
                        IntegerValue = Convert.ToInt32(grp.Total)
                    };
                    ret.Add(c);
                }
            }
            catch { }
            ret = ret.OrderBy(x => x.Key).ToList();
            return ret;
        }
        /// <summary>
        /// Counts loaded families per category name and returns the pairs sorted by category name;
        /// for example, three door families give ('Doors', 3). Any failure while reading the
        /// families leaves the list empty.
        /// </summary>
        public List<MyPair> GetFamilyCategoryCount(Document doc)
        {
            //Get unique list of categories
            List<MyPair> ret = new List<MyPair>();

            List<MyItem> coll = new List<MyItem>();
            try
            {
                FilteredElementCollector fCollector = new FilteredElementCollector(doc);
                var insColl = fCollector.OfClass(typeof(Family)).ToElements().ToList<Element>();
                foreach (Family fi in insColl)
                {
                    coll.Add(new MyItem()
                    {
                        ElementId = fi.Id.IntegerValue,
                        CategoryName = fi.FamilyCategory.Name
                    });
                }
                var groupByType = (from p in coll
                                   group p by p.CategoryName into c
                                   select new { GroupName = c.Key, IntegerValue = c.Count() });
                foreach (var grp in groupByType)
                {
                    MyPair mpr = new MyPair()
                    {
                        Key = grp.GroupName,
                        IntegerValue = grp.IntegerValue
                    };
                    ret.Add(mpr);
                }
            }
            catch { }
            ret = ret.OrderBy(x => x.Key).ToList();
            return ret;
        }


        /// <summary>
        /// Returns the families whose IsInPlace flag equals isInplace. It also fills categories
        /// with one pair per distinct category name, keyed by the category id as text and sorted by
        /// name. On failure both lists hold what was gathered so far, and categories is left
        /// unsorted.
        /// </summary>
        public List<MyItem> GetFamiliesAndCategories(Document doc, bool isInplace, out List<MyPair> categories)
        {
            categories = new List<MyPair>();
            List<string> cats = new List<string>();
            List<MyItem> ret = new List<MyItem>();
            try
            {
                FilteredElementCollector fCollector = new FilteredElementCollector(doc);
                List<Element> famList = fCollector.OfClass(typeof(Family)).ToElements().ToList<Element>();
                string catName = string.Empty;
                foreach (Family f in famList)
                {
                    if (f.IsInPlace == isInplace)
                    {
                        ret.Add(new MyItem()
                        {
                            ElementId = f.Id.IntegerValue,
                            ElementName = f.Name,
                            CategoryName = f.FamilyCategory.Name,
                        });
                        catName = f.FamilyCategory.Name;
                        if (!cats.Contains(catName))
                        {
                            cats.Add(catName);
                            categories.Add(new MyPair()
                            {
                                Key = f.FamilyCategory.Id.ToString(),
                                Value = catName
                            });
                        }
                    }
                }
                categories = categories.OrderBy(l => l.Value).ToList();
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Filters the family list by exact, case-sensitive category name; doc is not used.
        /// </summary>
        public List<MyItem> GetFamiliesByCategory(Document doc, List<MyItem> allFamilies, string category)
        {
            List<MyItem> ret = new List<MyItem>();
            try
            {
                ret = allFamilies.Where(x => x.CategoryName.Equals(category)).ToList();
            }
            catch { }
            return ret;
        }
        /// <summary>
        /// Lists the types whose FamilyName equals familyName exactly, as id and type name pairs.
        /// </summary>
        public List<MyItem> GetTypesByFamilyName(Document doc, string familyName)
        {
            List<MyItem> retList = new List<MyItem>();
            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                var eSyms = coll.OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().Where(x => x.FamilyName.Equals(familyName)).ToList();
                foreach (FamilySymbol fSym in eSyms)
                {
                    retList.Add(new MyItem()
                    {
                        ElementId = fSym.Id.IntegerValue,
                        ElementName = fSym.Name,
                    });
                }
            }
            catch { }
            return retList;
        }
        /// <summary>
        /// Lists instances whose family name equals familyName and whose own Name equals typeName.
        /// Each row holds the category, the type name, the level name from GetLevel and the workset
        /// from GetWorksetName. Any failure returns the rows built so far.
        /// </summary>
        public List<MyItem> GetInstancesByTypeName(Document doc, string familyName, string typeName)
        {
            List<MyItem> retList = new List<MyItem>();
            try
            {
                FilteredElementCollector coll = new FilteredElementCollector(doc);
                var fis = coll.OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(x => x.Symbol.Family.Name.Equals(familyName)).Where(x=>x.Name.Equals(typeName)).ToList();
                foreach (FamilyInstance fi in fis)
                {   //Name = Type, Family, Category, Level, Workset

                    retList.Add(new MyItem()
                    {
                        ItemGuid = fi.UniqueId.ToString(),
                        ElementId = fi.Id.IntegerValue,
                        ElementName = familyName,
                        CategoryName = fi.Category.Name,
                        Descr1 = fi.Symbol.Name,  //Takes type
                        Descr2 = fi.Name,
                        LevelName = GetLevel(doc, fi.LevelId),
                        Workset = GetWorksetName(doc, fi.Id),
                    });
                }
            }
            catch { }
            return retList;
        }


        /// <summary>
        /// Return a list of View types and a list of views
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="viewTypes"></param>
        /// <returns></returns>
        public List<MyItem> GetViewTypesAndNames(Document doc, out List<MyPair> viewTypes)
        {
            // viewTypes gets one pair per ViewType name, with IntegerValue counting the views of
            // that type; for example, two section views give ('Section', 2).
            viewTypes = new List<MyPair>();
            List<string> vts = new List<string>();
            List<MyItem> retList = new List<MyItem>();
            try
            {
                IList<Element> viewColl = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Views).WhereElementIsNotElementType().ToElements();
                string catName = string.Empty;
                string vtype = string.Empty;
                foreach (View e in viewColl)
                {
                    vtype = e.ViewType.ToString();

                    retList.Add(new MyItem()
                    {
                        ElementId = e.Id.IntegerValue,
                        ElementName = e.Name,
                        CategoryName = vtype
                    });
                    if (!vts.Contains(vtype))
                    {
                        vts.Add(vtype);
                        viewTypes.Add(new MyPair()
                        {
                            Key = vtype,
                            IntegerValue = 1
                        });
                    }
                    else
                    {
                        // The type has been seen before, so its existing pair is found by key and
                        // its count is raised.
                        MyPair mp = viewTypes.Where(p => p.Key == vtype).First();
                        if(mp!=null) mp.IntegerValue++;
                    }
                }
                viewTypes = viewTypes.OrderBy(l => l.Value).ToList();
            }
            catch { }
            return retList;
        }

        /// <summary>
        /// Return a list of views by view type
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="allViews"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public List<MyItem> GetViewsByViewName(Document doc, List<MyItem> allViews, string viewType)
        {
            // Filters the view list by the exact ViewType name held in CategoryName; doc is not
            // used.
            List<MyItem> retList = new List<MyItem>();
            try
            {
                retList = allViews.Where(x => x.CategoryName.Equals(viewType)).ToList();
            }
            catch { }
            return retList;
        }

        /// <summary>
        /// Return list of Viewports by view type - not used at present
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="allViews"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public List<MyVport> GetVportsByViewName(Document doc, List<MyVport> allViews, string viewType)
        {
            // Returns a new empty list, whatever the arguments.
            List<MyVport> retList = new List<MyVport>();
            return retList;
        }
    }

}
