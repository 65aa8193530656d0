/*
 * Reads an open Revit model for an activity log and for browsing panels, and drives a few UI
 * actions on it: posting built-in dialogs, switching and closing views, and selecting, isolating
 * and deleting elements. Readers gather elements with FilteredElementCollector or workset
 * collectors and map them into MyItem, MyPair, MyVport and log DTO objects, turning element ids
 * into integers through IntegerValue or Convert.ToInt32. Many readers wrap the API in try/catch
 * and return empty lists, zero counts or the NotAvailable text on failure, while GetSummary and
 * GetMachinLog replace any error with a plain Exception carrying an AppStrings message. Shared
 * state is the static vtypeDict, which GetViewDetails clears and refills through AddToDictionary
 * for GetSummary, together with the App.Instance and Common.UIApp objects used for menu state, the
 * total view count and posted commands. Path helpers such as getNetworkPath and GetShortFileName
 * feed the central file, link and path comparison methods.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using TELBEZO.PAL.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace TELBEZO.RET.ProjectActivityLogger
{
    public partial class MyModelService : IMyModelService
    {
        /// <summary>
        /// Static, so one dictionary is shared by every instance. GetViewDetails clears it, refills
        /// it through AddToDictionary and returns this same object, so the dictionary GetSummary
        /// reads is this field. A later GetViewDetails call empties what an earlier caller may
        /// still hold.
        /// </summary>
        private static Dictionary<string, int> vtypeDict = new Dictionary<string, int>();

        /// <summary>
        /// Holds no per-instance state. Every method works from its arguments, the static view-type
        /// dictionary, or application-wide objects such as Common.UIApp and App.Instance.
        /// </summary>
        public MyModelService()
        {

        }

        //Post the command: Manage --> Phases
        public void OpenDialog_Phase()
        {
            RevitCommandId rcid = null;
            rcid = RevitCommandId.LookupPostableCommandId(PostableCommand.Phases);
            // LookupPostableCommandId can return null when the command id can't be resolved, and
            // in that case the method does nothing.
            if (rcid != null)
            {
                // PostCommand only queues the command. Revit runs it after the current API call
                // returns, so the Phases dialog opens after this method has finished, not inside
                // it.
                Common.UIApp.PostCommand(rcid);
            }
        }

        //Post the command: Manage --> Design Options
        public void OpenDialog_DesignOptions()
        {
            RevitCommandId rcid = null;
            rcid = RevitCommandId.LookupPostableCommandId(PostableCommand.DesignOptions);
            // Same pattern as OpenDialog_Phase. Only the postable command differs, so nothing is
            // posted when the lookup gives null.
            if (rcid != null)
            {
                // Queued like the other dialog commands, so the Design Options dialog appears only
                // once control is back with Revit.
                Common.UIApp.PostCommand(rcid);
            }
        }

        //Post the command: Collaborate --> Worksets
        public void OpenDialog_Worksets()
        {
            RevitCommandId rcid = null;
            rcid = RevitCommandId.LookupPostableCommandId(PostableCommand.Worksets);
            // A null id leaves the Worksets dialog unposted, with no error raised.
            if (rcid != null)
            {
                Common.UIApp.PostCommand(rcid);
            }
        }

        //Post the command: Manage --> Materials
        public void OpenDialog_Materials()
        {
            RevitCommandId rcid = null;
            rcid = RevitCommandId.LookupPostableCommandId(PostableCommand.Materials);
            // Same lookup-and-post sequence for the Materials dialog; a null id means nothing is
            // posted.
            if (rcid != null)
            {
                Common.UIApp.PostCommand(rcid);
            }
        }

        //Close selected view sheet
        public void CloseView(UIDocument uiDoc, long id)
        {
            // Convert.ToInt32 throws OverflowException for ids outside the Int32 range instead of
            // wrapping them. The loop closes only the first open window whose view id matches and
            // returns; when no open window matches, the call does nothing.
            ElementId eid = new ElementId(Convert.ToInt32(id));
            foreach (UIView uiv in uiDoc.GetOpenUIViews())
            {
               if (uiv.ViewId == eid)
               {
                    uiv.Close();
                    return;
               }
            }
        }

        //Show vport
        public void ShowSelectedViewSheet(UIDocument uiDoc, MyVport SelectedItem)
        {
            // Any exception in this method, including a failed cast when SheetId does not name a
            // view, is swallowed by the empty catch. The caller gets no sign that switching or
            // selecting failed.
            try
            {
                Document doc = uiDoc.Document;
                ElementId eleId = new ElementId(Convert.ToInt32(SelectedItem.SheetId));
                ElementId vId = new ElementId(Convert.ToInt32(SelectedItem.VportId));
                Autodesk.Revit.DB.View view = (Autodesk.Revit.DB.View)doc.GetElement(eleId);
                // The sheet is made active first, so the viewport selected below belongs to the
                // view now on screen.
                uiDoc.ActiveView = view;
                Element elem = doc.GetElement(vId);
                // The viewport is selected only if its id still resolves to an element. Otherwise
                // the sheet stays active and the selection is left unchanged.
                if (elem != null)
                {
                    ICollection<ElementId> ids = new List<ElementId>() { vId };
                    using (Transaction t = new Transaction(doc, AppStrings.SelectViewportTransaction))
                    {
                        t.Start();
                        // The newly activated sheet is redrawn before the viewport becomes the
                        // only selected element and the transaction commits.
                        uiDoc.RefreshActiveView();
                        // Select the element and show in the active view
                        uiDoc.Selection.SetElementIds(ids);
                        t.Commit();
                    }
                }
            }
            catch { }
        }

        //Show instances
        public void CycleViewsShowSelectedItem(UIDocument uiDoc, MyItem SelectedItem)
        {
            Document doc = uiDoc.Document;
            ElementId eleId = new ElementId(Convert.ToInt32(SelectedItem.ElementId));
            // Asks Revit to show the element, which may zoom or change the view, before any of the
            // later steps run. Even the select-only path below therefore brings the element into
            // view.
            uiDoc.ShowElements(eleId);

            //Returns the active document Opened Views
            IList<UIView> uiViews = uiDoc.GetOpenUIViews();

            List<long> openedViewIds = new List<long>();

            //Get active view and status of opened view (viewport)
            Autodesk.Revit.DB.ElementId activeViewId = uiDoc.ActiveView.Id;
            // Window of the view that was active at the start. Inside the loop it is replaced by
            // the window of each candidate view as that view is activated.
            UIView viewPortView = GetViewPortView(uiDoc, activeViewId);

            ICollection<ElementId> ids = new List<ElementId>() { eleId };
	    bool abortSearch = false;
	    // One prompt text and caption serve both the question before cycling starts and the
	    // question after each candidate view.
	    string msg = AppStrings.ContinueSearchMessage;
            var s = uiDoc.Selection;
            s.SetElementIds(ids);
	    // When the menu only asked to select, the element stays selected and MenuAction is reset
	    // to empty, so the next call runs the full search.
	    if (App.Instance.MenuAction == AppStrings.SelectOnlyAction)
	    {
		App.Instance.MenuAction = string.Empty;
		return;
	    }
            // Answering Yes clears the selection and lets the method go on stepping through other
            // views. Any other answer returns at the check below, with the element still selected
            // in the current view.
            if (System.Windows.Forms.MessageBox.Show(msg, AppStrings.FindElementCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            { 
		    s.SetElementIds(new List<ElementId>());
		    abortSearch = true;
            }

	    if (!abortSearch) { return; }

            // Candidates are the plan views that GetContainingViewPlans returns for the element.
            // When it returns none, every view from GetMyViews is used instead, and both lists are
            // narrowed by level below.
            List<MyView> vl = GetContainingViewPlans(uiDoc, SelectedItem.ElementId);
            if (vl.Count == 0)
            {
                vl = GetMyViews(uiDoc);
            }
            List<long> viewIds = new List<long>();
            foreach (MyView vi in vl)
            {
                // Only views on the item's level name are kept. The active view is left out
                // because the element was already shown there; the comparison is between the
                // candidate's long id and the active view's IntegerValue.
                if (vi.LevelName == SelectedItem.LevelName)
                {
                    if (vi.ElementId != activeViewId.IntegerValue)
                    {
                        viewIds.Add(vi.ElementId);
                    }
                }
            }
            // vId holds the current candidate and oldVId the one before it. Both start at 0, so
            // the first pass has no previous view.
            long vId = 0;
            long oldVId = 0;
            //Go through the list of views in TypeName and Level
            for (int i=0; i<viewIds.Count; i++)
            {
                oldVId = vId;
                vId = viewIds[i];
                if (i==0 && GetOpenViewCount(uiDoc) > 1)
                {
                    // The view that was active at the start is closed once, before stepping to the
                    // first candidate, unless it is the only open view.
                    CloseView(uiDoc, activeViewId.IntegerValue);
                }
                ElementId viewId = new ElementId(Convert.ToInt32(vId));
                Element elem = doc.GetElement(viewId);
                // An exact type comparison: only elements whose runtime type is ViewPlan itself
                // are visited. Any other element, including a subclass of ViewPlan, is skipped
                // without a prompt.
                if (elem.GetType() == typeof(Autodesk.Revit.DB.ViewPlan))
                {
                    // If activating or framing this view throws, the empty catch hides the error
                    // and the loop still prompts for this candidate.
                    try
                    {
                        Autodesk.Revit.DB.View view = (Autodesk.Revit.DB.View)elem;
                        uiDoc.ActiveView = view;

                        // Isolation, zoom and selection run in one transaction that the finally
                        // block disposes whether or not Commit was reached. Revit rolls back a
                        // transaction that is disposed before it is committed.
                        Transaction t = new Transaction(doc, AppStrings.ShowElementTransaction);
                        try
                        {
                            t.Start();
                            // Looks up the window of the view just activated; the isolate and zoom
                            // calls below act on it.
                            viewPortView = GetViewPortView(uiDoc, viewId);

                            //Isolate 
                            uiDoc.ActiveView.IsolateElementsTemporary(ids);

                            //Zoom
                            viewPortView.ZoomToFit();
                            // A factor below 1 zooms out, here to 70 percent of the fitted size,
                            // which leaves a margin around the element.
                            viewPortView.Zoom(0.7);
                            uiDoc.RefreshActiveView();
                            Rectangle rect = viewPortView.GetWindowRectangle();
                            // The two corners record the framing reached while the element was
                            // isolated, so that framing can be put back after isolation is
                            // switched off.
                            IList<XYZ> zoomCorners = viewPortView.GetZoomCorners();
                            XYZ corner0 = zoomCorners[0];
                            XYZ corner1 = zoomCorners[1];

                            //Select
                            uiDoc.ActiveView.TemporaryViewModes.DeactivateMode(TemporaryViewMode.TemporaryHideIsolate);
                            s.SetElementIds(ids);

                            // Re-applying the saved corners keeps the element framed as it was
                            // under isolation, even though the view now shows everything.
                            viewPortView.ZoomAndCenterRectangle(corner0, corner1);

                            t.Commit();
                        }
                        finally
                        {
                            t.Dispose();
                        }
                    }
                    catch { }

                    // Any answer other than Yes ends the cycle, leaving this view active with the
                    // element selected.
                    if (System.Windows.Forms.MessageBox.Show(msg, AppStrings.FindElementCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    { break; }
                    // Before moving to the next candidate the selection is cleared, and the branch
                    // below closes this view's window, so windows don't pile up while candidates
                    // are visited.
                    s.SetElementIds(new List<ElementId>());

                    if (!openedViewIds.Contains(oldVId))
                    {
                        viewPortView.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Builds one MyItem per room with its number, name, status, level, workset and area.
        /// Status follows the rule used throughout this class: a positive area means placed, a
        /// missing location means not placed, and a location with zero area means not enclosed.
        /// </summary>
        public List<MyItem> GetRoomsToMyItems(Document doc)
        {
            List<MyItem> mrl = new List<MyItem>();
            try
            {
                FilteredElementCollector rc = new FilteredElementCollector(doc);
                rc.WherePasses(new RoomFilter());
                // A document with no rooms returns the empty list before the loop starts.
                if (rc.Count() == 0) { return mrl; }
                int count = 0;
                string ename = string.Empty;
                string levelName = string.Empty;
                string worksetName = string.Empty;
                string name = string.Empty;
                string number = string.Empty;

                // The outer try wraps the whole loop. An exception outside the inner try blocks
                // therefore stops the scan and returns only the rooms added so far.
                foreach (Room rm in rc)
                {
                    count++;
                    try
                    {
                        if (rm.Area > 0) { ename = AppStrings.RoomPlaced; }
                        else if (rm.Location == null) { ename = AppStrings.RoomNotPlaced; }
                        else { ename = AppStrings.RoomNotEnclosed; }
                    }
                    catch { }
                    try
                    {
                        levelName = rm.Level.Name;
                    }
                    catch { }
                    try
                    {
                        worksetName = doc.GetWorksetTable().GetWorkset(rm.WorksetId).Name;
                    }
                    catch { }
                    MyItem mi = new MyItem();
                    // Each item gets a fresh Guid, so two calls give different IDs for the same
                    // room.
                    mi.ID = Guid.NewGuid();
                    name = string.Empty;
                    number = string.Empty;
                    number = rm.Number;
                    name = rm.Name;
                    // Cuts as many characters as the number has from the end of Name and trims the
                    // rest. For name "Office 101" and number "101" the result is "Office". A
                    // number longer than the name makes Substring throw, which ends the scan.
                    if (number.Length > 0)
                    {
                        name = name.Substring(0, name.Length - number.Length).Trim();
                    }
                    mi.Descr1 = number;
                    mi.Descr2 = name;
                    mi.ElementName = ename;
                    mi.LevelName = levelName;
                    mi.Workset = worksetName;
                    // Area is read as Revit reports it, in the model's internal area units, and is
                    // not converted here.
                    mi.Value = rm.Area;
                    mi.ElementId = rm.Id.IntegerValue;
                    mi.ElementName = ename;
                    mrl.Add(mi);
                }
            }
            catch { }
            return mrl;
        }

        /// <summary>
        /// Mirrors GetRoomsToMyItems for MEP spaces. It uses the same placed, not placed and not
        /// enclosed rule, strips the number from the name in the same way, and a failure outside
        /// the inner try blocks also ends the scan.
        /// </summary>
        public List<MyItem> GetSpacesToMyItems(Document doc)
        {
            List<MyItem> mrl = new List<MyItem>();
            try {
                FilteredElementCollector rc = new FilteredElementCollector(doc);
                rc.WherePasses(new Autodesk.Revit.DB.Mechanical.SpaceFilter());
                // With no spaces in the document the empty list comes back at once.
                if (rc.Count() == 0) { return mrl; }
                int count = 0;
                string ename = string.Empty;
                string levelName = string.Empty;
                string worksetName = string.Empty;
                string name = string.Empty;
                string number = string.Empty;

                foreach (Autodesk.Revit.DB.Mechanical.Space rm in rc)
                {
                    count++;
                    try
                    {
                        if (rm.Area > 0) { ename = AppStrings.SpacePlaced; }
                        else if (rm.Location == null) { ename = AppStrings.SpaceNotPlaced; }
                        else { ename = AppStrings.SpaceNotEnclosed; }
                    }
                    catch { }
                    try
                    {
                        levelName = rm.Level.Name;
                    }
                    catch { }
                    try
                    {
                        worksetName = doc.GetWorksetTable().GetWorkset(rm.WorksetId).Name;
                    }
                    catch { }
                    MyItem mi = new MyItem();
                    mi.ID = Guid.NewGuid();
                    name = string.Empty;
                    number = string.Empty;
                    number = rm.Number;
                    name = rm.Name;
                    if (number.Length > 0)
                    {
                        // Same number stripping as for rooms: "Lab 12" with number "12" becomes
                        // "Lab".
                        name = name.Substring(0, name.Length - number.Length).Trim();
                    }
                    mi.Descr1 = number;
                    mi.Descr2 = name;
                    mi.ElementName = ename;
                    mi.LevelName = levelName;
                    mi.Workset = worksetName;
                    mi.Value = rm.Area;
                    mi.ElementId = rm.Id.IntegerValue;
                    mi.ElementName = ename;
                    mrl.Add(mi);
                }
            }
            catch { }
            return mrl;
        }

        /// <summary>
        /// Returns the name of whatever element the id resolves to; callers pass level ids. An id
        /// with no element, or any exception, gives the NotAvailable text instead.
        /// </summary>
        public string GetLevel(Document doc, ElementId id)
        {
            try
            {
                Element elem = doc.GetElement(id);
                if (elem == null) { return AppStrings.NotAvailable; }
                return elem.Name;
            }
            catch
            {
                return AppStrings.NotAvailable;
            }
        }

        /// <summary>
        /// Returns the workshared central path resolved through getNetworkPath and sets
        /// isWorkshared to true. If reading or converting the central path throws, the flag stays
        /// false and the document's own PathName is resolved instead.
        /// </summary>
        public string GetCentralFileName(Document doc, out bool isWorkshared)
        {
            isWorkshared = false;
            string centralPath = string.Empty;
            string clist = string.Empty;
            try
            {
                centralPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(doc.GetWorksharingCentralModelPath());
                isWorkshared = true;
                clist = this.getNetworkPath(centralPath);
            }
            catch
            {
                clist = this.getNetworkPath(doc.PathName);
            }
            return clist;
        }

        /// <summary>
        /// Same central path lookup without the flag. Unlike the other overload, a document whose
        /// central path can't be read returns PathName unchanged, with no network resolution.
        /// </summary>
        public string GetCentralFileName(Document doc)
        {
            string centralPath = string.Empty;
            string clist = string.Empty;
            try
            {
                centralPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(doc.GetWorksharingCentralModelPath());
                try
                {
                    clist = this.getNetworkPath(centralPath);
                }
                catch
                {
                    clist = centralPath;
                }
            }
            catch
            {
                clist = doc.PathName;
            }
            return clist;
        }

        /// <summary>
        /// Tells whether a local path names the given central file. A local path containing the
        /// exclude token never matches. Otherwise the local path is resolved with getNetworkPath
        /// and compared with central ignoring case, so "Z:\A.rvt" on a drive mapped to share
        /// "&lt;share&gt;" matches a central "&lt;SHARE&gt;\a.rvt".
        /// </summary>
        public bool InCentralFile(string central, string local)
        {
            bool status = false;

            if (local.Contains(AppStrings.LocalExcludeToken))
            {
                status = false;
            }
            else
            {
                try
                {
                    string net = getNetworkPath(local);

                    if (central.ToLower() == net.ToLower())
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                    }

                }
                catch
                {
                    status = false;
                }
            }
            return status;

        }

        /// <summary>
        /// For a document that has never been saved, PathName is an empty string, and that empty
        /// string is returned.
        /// </summary>
        public string GetLocalFileName(Document doc)
        {
            return doc.PathName;
        }

        /// <summary>
        /// Central file name without folder or extension. Any document whose central path can't be
        /// read or converted gives an empty string.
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
        /// Takes the last segment of a path. Paths starting with the server prefix are split at the
        /// last server separator, and other paths go through Path.GetFileName. Unlike the Document
        /// overload the extension is kept, so "C:\p\A.rvt" gives "A.rvt". Null, empty or blank
        /// input returns an empty string.
        /// </summary>
        public string GetShortFileName(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) { return ""; }
            string output;
            try
            {
                if (path.StartsWith(AppStrings.ServerPathPrefix))
                {
                    // When the separator is absent, LastIndexOf gives -1 and Substring(0) returns
                    // the whole path.
                    int i = path.LastIndexOf(AppStrings.ServerPathSeparator);
                    output = path.Substring(i + 1);
                }
                else
                {
                    output = Path.GetFileName(path);
                }
            }
            catch
            {
                output = "";
            }
            return output;
        }

        public string GetJournalFile(Document doc)
        {
            // Path of the journal file Revit is writing for this session, taken from the
            // document's application object.
            return doc.Application.RecordingJournalFilename;
        }

        /// <summary>
        /// Deletes the element with the item's id in its own transaction. An exception from Delete
        /// is caught and its message discarded, and the transaction still commits, so the model is
        /// left unchanged and the caller is not told.
        /// </summary>
        public void DeleteItem(UIDocument uiDoc, MyItem SelectedItem)
        {
            ElementId eleId = new ElementId(Convert.ToInt32(SelectedItem.ElementId));
            Document doc = uiDoc.Document;
            // The id is converted before this check, so an out-of-range id throws even when there
            // is no document.
            if (doc == null) { return; }
            using (Transaction t = new Transaction(doc, AppStrings.DeleteElementTransaction))
            {
                t.Start();
                try
                {
                    doc.Delete(eleId);
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
                t.Commit();
            }
        }

        /// <summary>
        /// Number of open view windows. If the query throws, 1 is returned, which
        /// CycleViewsShowSelectedItem reads as a single open view, so it does not close the
        /// starting view.
        /// </summary>
        public int GetOpenViewCount(UIDocument uiDoc)
        {
            try
            {
                return uiDoc.GetOpenUIViews().Count;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// One row per application Revit has loaded, all stamped with the same logDate. The entry
        /// whose trimmed text equals ourAppName gets the version appended between the prefix and
        /// suffix strings; other names are kept as ToString returns them.
        /// </summary>
        public List<LogAddInDTO> GetAddIns(UIControlledApplication app, string ourAppName, string ourAppVersion, DateTime logDate)
        {
            List<LogAddInDTO> recs = new List<LogAddInDTO>();
            foreach (var y in app.LoadedApplications)
            {
                LogAddInDTO rec = new LogAddInDTO();
                rec.Name = y.ToString();
                if (y.ToString().Trim() == ourAppName)
                {
                    rec.Name = rec.Name + AppStrings.VersionPrefix + ourAppVersion + AppStrings.VersionSuffix;
                }
                rec.LogDateTime = logDate;
                recs.Add(rec);
            }
            return recs;
        }

        /// <summary>
        /// Lists each viewport with its detail number, title, owning sheet and placed view. A null
        /// document throws ArgumentNullException. Any error inside the loop ends it and returns the
        /// viewports read so far.
        /// </summary>
        public List<MyVport> GetVports(Document doc)
        {
            if (doc == null) { throw new ArgumentNullException(AppStrings.DocumentParamName); }
            List<MyVport> l = new List<MyVport>();
            string detailNumber = string.Empty;
            string detailTitle = string.Empty;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);

                foreach (Element e in collector.OfCategory(BuiltInCategory.OST_Viewports).ToElements())
                {
                    MyVport vp = new MyVport();
                    Viewport myvc = e as Viewport;

                    Parameter param;
                    // Detail number and view name come from built-in parameters on the viewport
                    // itself, not from the view.
                    param = myvc.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER);
                    Parameter param2;
                    param2 = myvc.get_Parameter(BuiltInParameter.VIEWPORT_VIEW_NAME);
                    detailNumber = param.AsString();
                    detailTitle = param2.AsString();

                    vp.ViewId = myvc.ViewId.IntegerValue;
                    vp.DetailNumber = detailNumber;
                    vp.DetailTitle = detailTitle;

                    ElementId vpSheet = myvc.SheetId;
                    // The sheet and the placed view are fetched separately, so each row carries
                    // ids, numbers and names from both.
                    ViewSheet sheet = (ViewSheet)doc.GetElement(vpSheet);
                    vp.SheetId = sheet.Id.IntegerValue;
                    vp.SheetNumber = sheet.SheetNumber;
                    vp.SheetName = sheet.Name;

                    Autodesk.Revit.DB.View viewX = (Autodesk.Revit.DB.View)doc.GetElement(myvc.ViewId);
                    vp.ViewName = viewX.Name;
                    vp.ViewType = viewX.ViewType.ToString();
                    vp.VportId = myvc.Id.IntegerValue;

                    l.Add(vp);
                }
            }
            catch { }
            return l;
        }

        /// <summary>
        /// Merges viewports with sheets that hold none. A sheet is added as a sheet-only row when
        /// no viewport shares its SheetNumber, so sheets with viewports appear once per viewport
        /// and empty sheets appear once. A null document throws ArgumentNullException.
        /// </summary>
        public List<MyVport> GetSheetsAndVports(Document doc)
        {
            if (doc == null) { throw new ArgumentNullException(AppStrings.DocumentParamName); }

            List<MyVport> l = new List<MyVport>();
            List<MyVport> vportList = new List<MyVport>();
            List<MyVport> vports2 = new List<MyVport>();
            List<MyVport> sheetsOnly = GetSheets(doc);
            vportList = this.GetVports(doc);
            // The match is on SheetNumber text, not on sheet id.
            IEnumerable<MyVport> query = sheetsOnly.Where(p => !vportList.Any(p2 => p2.SheetNumber == p.SheetNumber));
            foreach (MyVport mv in query)
            {
                vportList.Add(mv);
            }
            // Rows are ordered by SheetNumber as a string, so "A10" sorts before "A2".
            return vportList.OrderBy(x => x.SheetNumber).ToList();
        }

        /// <summary>
        /// Sheet-only rows: only SheetId, SheetNumber and SheetName are set. There is no try block,
        /// so collector errors reach the caller, including GetSheetsAndVports.
        /// </summary>
        public List<MyVport> GetSheets(Document doc)
        {
            List<MyVport> l = new List<MyVport>();
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            foreach (ViewSheet e in collector.OfClass(typeof(ViewSheet)).ToElements())
            {
                MyVport mv = new MyVport();
                mv.SheetId = e.Id.IntegerValue;
                mv.SheetNumber = e.SheetNumber;
                mv.SheetName = e.Name;
                l.Add(mv);
            }
            return l;
        }

        /// <summary>
        /// Tallies rooms by the same area and location rule as GetRoomsToMyItems. Zeros are stored
        /// first, so a failing collector still returns a RoomCounts with all three counts at zero.
        /// A room whose properties throw is left out of every count.
        /// </summary>
        public RoomCounts GetRoomCounts(Document doc)
        {
            RoomCounts srcs = new RoomCounts();
            int placed = 0;
            int notPlaced = 0;
            int notEnclosed = 0;
            srcs.Placed = placed;
            srcs.NotPlaced = notPlaced;
            srcs.NotEnclosed = notEnclosed;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector.WherePasses(new RoomFilter());
                foreach (Room r in collector)
                {
                    try
                    {
                        if (r.Area > 0)
                        {
                            placed++;
                        }
                        else if (r.Location == null)
                        {
                            notPlaced++;
                        }
                        else
                        {
                            notEnclosed++;
                        }
                    }
                    catch { }
                }
                srcs.Placed = placed;
                srcs.NotPlaced = notPlaced;
                srcs.NotEnclosed = notEnclosed;
            }
            catch { }
            return srcs;
        }

        /// <summary>
        /// Flattens the model's warnings into one row per element involved. Each warning gets a
        /// fresh Guid shared by all its rows, and every row of the call shares one UTC timestamp.
        /// warningIdct counts warnings, not rows, so a warning with three elements adds three rows
        /// and one to the count.
        /// </summary>
        public List<LogWarningDTO> GetWarnings(Document doc, Guid docId, string centralFileName, out int warningIdct)
        {
            List<LogWarningDTO> lwDTOs = new List<LogWarningDTO>();
            warningIdct = 0;
            try
            {
                warningIdct = 0;
                long levelId = 0;
                string levelName = string.Empty;
                Dictionary<long, string> levelNames = new Dictionary<long, string>();
                int worksetId = 0;
                string worksetName = string.Empty;
                Dictionary<int, string> worksetNames = new Dictionary<int, string>();

                IList<FailureMessage> failMsg = doc.GetWarnings();
                WorksetTable wt = doc.GetWorksetTable();
                DateTime warningDT = DateTime.UtcNow;

                foreach (FailureMessage f in failMsg)
                {
                    var severity = f.GetSeverity();
                    string fsev = severity.ToString() ?? AppStrings.NotAvailable;
                    // Severity text longer than 25 characters is cut to its first 24, so a
                    // 30-character value keeps 24.
                    if (fsev.Length > 25)
                    {
                        fsev = fsev.Substring(0, 24);
                    }
                    string fmsg = f.GetDescriptionText() ?? AppStrings.NotAvailable;
                    // Descriptions longer than 255 characters are cut to their first 254; a
                    // 300-character text keeps 254.
                    if (fmsg.Length > 255)
                    {
                        fmsg = fmsg.Substring(0, 254);
                    }
                    ICollection<ElementId> elementIds = f.GetFailingElements();
                    // Additional elements are added to the failing ones, so the rows below cover
                    // both sets.
                    foreach (ElementId eid in f.GetAdditionalElements())
                    {
                        elementIds.Add(eid);
                    }
                    Guid warningUid = Guid.NewGuid();
                    warningIdct = warningIdct + 1;
                    // A warning with no elements produces no rows but is still counted in
                    // warningIdct.
                    foreach (ElementId eid in elementIds)
                    {
                        try
                        {
                            // If the id has no element, e is null and the validity check below
                            // throws; the empty catch drops only this row.
                            Element e = doc.GetElement(eid);
                            LogWarningDTO lw = new LogWarningDTO();
                            lw.WarningDateTime = warningDT;
                            lw.Severity = fsev;
                            lw.Description = fmsg;
                            lw.WarningId = warningUid;

                            if (e.IsValidObject)
                            {
                                lw.ElementId = eid.IntegerValue;
                                try
                                {
                                    // Category name, separator and element name. An element
                                    // without a category throws here and falls back to the plain
                                    // name.
                                    lw.ElementName = e.Category.Name + AppStrings.CategoryNameSeparator + e.Name;
                                }
                                catch
                                {
                                    lw.ElementName = e.Name;
                                }

                                try
                                {
                                    WorksetId wsid = doc.GetWorksetId(eid);
                                    worksetId = wsid.IntegerValue;
                                    worksetName = string.Empty;
                                    // worksetNames caches names by workset id for the length of
                                    // this call, so repeated elements don't read the workset table
                                    // again. A cached name is used only when it isn't blank.
                                    if (worksetNames.Count > 0)
                                    {
                                        if (worksetNames.ContainsKey(worksetId))
                                        {
                                            worksetName = worksetNames[worksetId];
                                        }
                                    }
                                    if (string.IsNullOrWhiteSpace(worksetName))
                                    {
                                        if (wsid != WorksetId.InvalidWorksetId)
                                        {
                                            Workset ws = wt.GetWorkset(wsid);
                                            // Names longer than 254 characters are cut to 254
                                            // without trimming, and shorter ones are trimmed. Only
                                            // real worksets are cached; an invalid workset id gets
                                            // NotAvailable without a cache entry.
                                            if (ws.Name.Length > 254)
                                            {
                                                worksetName = ws.Name.Substring(0, 254);
                                            }
                                            else
                                            {
                                                worksetName = ws.Name.Trim();
                                            }
                                            worksetNames.Add(worksetId, worksetName);
                                        }
                                        else
                                        {
                                            worksetName = AppStrings.NotAvailable;
                                        }
                                    }
                                    lw.Workset = worksetName;
                                }
                                catch
                                {
                                    lw.Workset = AppStrings.NotAvailable;
                                }

                                // Level names are cached the same way, keyed by the element's
                                // level id. For an element with no level, GetLevel finds no
                                // element and the NotAvailable text is cached for that id.
                                levelId = e.LevelId.IntegerValue;
                                levelName = string.Empty;
                                try
                                {
                                    if (levelNames.Count > 0)
                                    {
                                        if (levelNames.ContainsKey(levelId))
                                        {
                                            levelName = levelNames[levelId];
                                        }
                                    }
                                    if (string.IsNullOrWhiteSpace(levelName))
                                    {
                                        levelName = GetLevel(doc, e.LevelId);
                                        levelNames.Add(levelId, levelName);
                                    }
                                }
                                catch
                                {
                                    levelName = AppStrings.NotAvailable;
                                }
                                lw.LevelName = levelName;
                            }
                            else
                            {
                                // An element that is no longer valid still yields a row, with id 0
                                // and NotAvailable in every name field.
                                lw.ElementId = 0;
                                lw.ElementName = AppStrings.NotAvailable;
                                lw.LevelName = AppStrings.NotAvailable;
                                lw.Workset = AppStrings.NotAvailable;
                            }
                            lw.DocSessionID = docId;
                            lwDTOs.Add(lw);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {

            }
            return lwDTOs;
        }

        /// <summary>
        /// Fills a LogSummaryDTO with model-wide counts and returns one LogViewTypeDTO per view
        /// type, followed by rows for drafting views and sheets. The counting helpers catch their
        /// own errors and return zero. Anything else that throws in the first block is replaced by
        /// a plain Exception carrying the summary error text, so the original error is not passed
        /// on.
        /// </summary>
        public List<LogViewTypeDTO> GetSummary(Document doc, string centralFileName, Guid docGuid, int eventId, DateTime summaryDate, bool isWorkshared, out LogSummaryDTO summary)
        {
            string local = string.Empty;

            string shortCentral = string.Empty;

            summary = new LogSummaryDTO();
            // This local hides the static field of the same name. After GetViewDetails runs, it
            // points at that shared dictionary.
            Dictionary<string, int> vtypeDict = null;
            List<LogViewTypeDTO> vtList = new List<LogViewTypeDTO>();

            try
            {
                summary.DocSessionID = docGuid;
                summary.EventId = eventId;
                summary.DesOptCt = GetDesignOptionCt(doc);
                summary.GroupCt = GetGroupCt(doc);
                summary.InPlaceCt = GetInPlaceCt(doc);
                summary.PhaseCt = GetPhaseCt(doc);
                // CountRooms and GetSpaceCounts both return RoomCounts, so the space counts arrive
                // in the Placed, NotPlaced and NotEnclosed fields.
                RoomCounts rc = CountRooms(doc);
                summary.UnenclosedRoomCt = rc.NotEnclosed;
                summary.UnPlacedRoomCt = rc.NotPlaced;
                summary.PlacedRoomCt = rc.Placed;
                RoomCounts sc = GetSpaceCounts(doc);
                summary.UnenclosedSpaceCt = sc.NotEnclosed;
                summary.UnPlacedSpaceCt = sc.NotPlaced;
                summary.PlacedSpaceCt = sc.Placed;
                summary.MaterialCt = GetMaterialCt(doc);
                int fc = 0;
                int ic = 0;
                int uPlacedCt = 0;
                // All three family figures come from one pass: family count, instance count, and
                // families with no placed instance.
                GetFamilyCounts(doc, out fc, out ic, out uPlacedCt);
                summary.InstanceCt = ic;
                summary.FamilyCt = fc;
                summary.UnplacedFamilyCt = uPlacedCt;

                vtypeDict = new Dictionary<string, int>();
                int vCt = 0;
                int vfct = 0;
                vtypeDict = GetViewDetails(doc, out vCt, out vfct);
                summary.ViewCt = vCt;
                summary.ViewFilterCt = vfct;
                summary.WorksetCt = GetWorksetCt(doc);
                summary.LevelCt = GetLevelCt(doc);
                summary.SummaryDateTime = summaryDate;

                // The total view count is also published on App.Instance as a string, where other
                // parts of the application can read it.
                App.Instance.TotalViewCt = vCt.ToString();

                IList<FailureMessage> failMsg = doc.GetWarnings();
                // WarningCt is the number of warning messages. This matches the warning count
                // GetWarnings returns, not its number of rows.
                summary.WarningCt = failMsg.Count;
            }
            catch
            {
                throw new Exception(AppStrings.SummaryError);
            }
            // Per-type rows, and the drafting and sheet rows after them, are added only when at
            // least one view type was counted. An empty dictionary gives an empty list.
            if (vtypeDict.Count > 0)
            {
                try
                {
                    foreach (KeyValuePair<string, int> myRecord in vtypeDict)
                    {
                        vtList.Add(new LogViewTypeDTO()
                        {
                            DocSessionID = docGuid,
                            ViewTypeName = myRecord.Key.ToString(),
                            ViewCt = myRecord.Value,
                            ViewDateTime = summaryDate
                        });
                    }
                    // For a document with 3 floor plans and 2 sections this yields FloorPlan 3 and
                    // Section 2, then the drafting view and sheet rows, four rows in all.
                    vtList.Add(new LogViewTypeDTO()
                    {
                        DocSessionID = docGuid,
                        ViewTypeName = AppStrings.DraftingViews,
                        ViewCt = GetDraftingViewCount(doc),
                        ViewDateTime = summaryDate
                    });
                    vtList.Add(new LogViewTypeDTO()
                    {
                        DocSessionID = docGuid,
                        ViewTypeName = AppStrings.Sheets,
                        ViewCt = GetSheetCount(doc),
                        ViewDateTime = summaryDate
                    });
                }
                catch
                {
                    // An error while building these rows is also replaced by a plain Exception,
                    // this time with the view type summary text.
                    throw new Exception(AppStrings.ViewTypeSummaryError);
                }
            }
            return vtList;
        }

        /// <summary>
        /// Collects hardware and network details of the current machine from MachineInfo into one
        /// record tied to the document session. Null results from the string readers become
        /// NotAvailable, while RAM and RAM_Slots are copied as returned. Any exception is replaced
        /// by a plain Exception with the machine log error text.
        /// </summary>
        public LogMachineDTO GetMachinLog(Guid docGuid, string centralFileName, bool isWorkshared)
        {
            LogMachineDTO machl = new LogMachineDTO();
            try
            {
                string mac = MachineInfo.GetMacAddress() ?? AppStrings.NotAvailable;
                string ip = MachineInfo.GetIpAddress() ?? AppStrings.NotAvailable;
                machl.DocSessionID = docGuid;
                machl.MAC = mac;
                machl.IPAddress = ip;
                machl.ProcessorId = MachineInfo.GetProcessorId() ?? AppStrings.NotAvailable;
                machl.MachineName = TELBEZO.PAL.Utils.Common.MachineName;
                machl.Bios = MachineInfo.GetBiosSerialNumber() ?? AppStrings.NotAvailable;
                machl.CPU = MachineInfo.GetCpuName() ?? AppStrings.NotAvailable;
                machl.HDD = MachineInfo.GetHardDrive() ?? AppStrings.NotAvailable;
                machl.OperatingSystem = MachineInfo.GetOperatingSystem() ?? AppStrings.NotAvailable;
                machl.Motherboard = MachineInfo.GetMotherboard() ?? AppStrings.NotAvailable;
                machl.RAM = MachineInfo.GetRamInGB();
                machl.RAM_Slots = MachineInfo.GetRamSlots();
                machl.Video = MachineInfo.GetAdapterRam() ?? AppStrings.NotAvailable;
                // The timestamp is UTC, like the other log timestamps in this class.
                machl.LogDateTime = DateTime.UtcNow;
            }
            catch
            {
                throw new Exception(AppStrings.MachineLogError);
            }
            return machl;
        }

        /// <summary>
        /// Reports the active workset's name and, for each workset kind, how many worksets are open
        /// and how many are editable; one workset can add to both counts. There is no try block, so
        /// errors from the workset table reach the caller.
        /// </summary>
        public WorksetInfo GetWorksetStatus(Document doc)
        {
            WorksetInfo wsi = new WorksetInfo();

            WorksetTable wt = doc.GetWorksetTable();
            WorksetId activeId = wt.GetActiveWorksetId();
            Workset actWs = wt.GetWorkset(activeId);
            wsi.ActiveWorksetName = actWs.Name;

           //Get count of each type of workset
           FilteredWorksetCollector fwsc = new FilteredWorksetCollector(doc);
            foreach (Workset workset in fwsc)
            {
                // Invalid worksets are skipped. Worksets of any kind other than the four cases
                // below match no case and are not counted.
                if (workset.IsValidObject)
                {
                    WorksetKind wk = workset.Kind;
                    switch (wk)
                    {
                        case WorksetKind.FamilyWorkset:
			    if (workset.IsOpen)
			    {
                                wsi.FamilyWorksetOpenCt++;
			    }
			    if (workset.IsEditable)
			    {
                                wsi.FamilyWorksetEditCt++;
			    }
                            break;
                        case WorksetKind.StandardWorkset:
			    if (workset.IsOpen)
			    {
                                wsi.StandardWorksetOpenCt++;
			    }
			    if (workset.IsEditable)
			    {
                                wsi.StandardWorksetEditCt++;
			    }
                            break;
                        case WorksetKind.UserWorkset:
			    if (workset.IsOpen)
			    {
                                wsi.UserWorksetOpenCt++;
			    }
			    if (workset.IsEditable)
			    {
                                wsi.UserWorksetEditCt++;
			    }
                            break;
                        case WorksetKind.ViewWorkset:
			    if (workset.IsOpen)
			    {
                                wsi.ViewWorksetOpenCt++;
			    }
			    if (workset.IsEditable)
			    {
                                wsi.ViewWorksetEditCt++;
			    }
                            break;
                    }
                }
            }

            return wsi;
        }

        /// <summary>
        /// Reads external file references from the transmission data stored in the file at
        /// pathName, so the result reflects the last saved state of that file, not the open
        /// document. Each reference with a non-empty user-visible path becomes one row, and all
        /// rows share one UTC timestamp. pathName is converted before the try, so an invalid path
        /// throws to the caller.
        /// </summary>
        public List<LogLinkDTO> GetLinks(Document doc, string centralFileName, Guid DocSessionID, string pathName)
        {
            List<LogLinkDTO> lldtos = new List<LogLinkDTO>();
            ModelPath mp = ModelPathUtils.ConvertUserVisiblePathToModelPath(pathName);
            string mshortfilenm = this.GetShortFileName(centralFileName);

            try
            {
                // Any error from here on ends the scan and returns the rows built so far. A null
                // result leaves the list empty.
                TransmissionData transData = TransmissionData.ReadTransmissionData(mp);

                //check if the data is retrieved
                if (transData != null)
                {
                    //get the references (paths) to the Revit links in this document
                    ICollection<ElementId> lextRefIds = transData.GetAllExternalFileReferenceIds();

                    if (lextRefIds.Count > 0)
                    {
                        DateTime linkDT = DateTime.UtcNow;
                        //iterate through each reference and record information about it
                        foreach (ElementId refId in lextRefIds)
                        {
                            ExternalFileReference reference = transData.GetLastSavedReferenceData(refId);

                            //user-visible path
                            string path = ModelPathUtils.ConvertModelPathToUserVisiblePath(reference.GetPath()).ToString() ?? "";
                            // References whose user-visible path is empty are skipped and produce
                            // no row.
                            if (path != "")
                            {
                                // LinkShortFileName uses the string overload of GetShortFileName,
                                // so the extension is kept.
                                LogLinkDTO lldto = new LogLinkDTO()
                                {
                                    DocSessionID = DocSessionID,
                                    LinkPath = path,
                                    LinkShortFileName = GetShortFileName(path),
                                    LinkType = reference.ExternalFileReferenceType.ToString() ?? AppStrings.NotAvailable,
                                    LinkStatus = reference.GetLinkedFileStatus().ToString() ?? AppStrings.NotAvailable,
                                    UserName = TELBEZO.PAL.Utils.Common.UserName,
                                    LinksDateTime = linkDT
                                };
                                lldtos.Add(lldto);
                            }
                        }
                    }
                }
            }
            catch { }
            return lldtos;
        }

        /// <summary>
        /// Returns every Level element in collector order. An error is caught and its message
        /// discarded, and the levels collected so far are returned.
        /// </summary>
        public List<Autodesk.Revit.DB.Level> GetLevels(Document doc)
        {
            List<Autodesk.Revit.DB.Level> levels = new List<Autodesk.Revit.DB.Level>();
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                foreach (Autodesk.Revit.DB.Level l in collector.OfClass(typeof(Autodesk.Revit.DB.Level)).ToElements())
                {
                    levels.Add(l);
                }
            }
            catch (Exception ex)
            {
                string e = ex.Message;
            }
            return levels;
        }

        /// <summary>
        /// Wraps each level as a MyItem with its elevation in Value and sorts by elevation
        /// ascending, so the lowest level comes first. Sorting runs even after a failure, on
        /// whatever items were built.
        /// </summary>
        public List<MyItem> GetLevelsAsMyItem(Document doc)
        {
            List<Autodesk.Revit.DB.Level> levels = GetLevels(doc);
            List<MyItem> l = new List<MyItem>();
            try
            {
                foreach (Autodesk.Revit.DB.Level lvl in levels)
                {
                    MyItem li = new MyItem()
                    {
                        ElementId = lvl.Id.IntegerValue,
                        Workset = GetWorksetName(doc, lvl.Id),
                        ElementName = AppStrings.LevelElementName,
                        LevelName = lvl.Name,
                        Value = lvl.Elevation,
                        Descr1 = string.Empty
                    };
                    l.Add(li);
                }
            }
            catch { }

            l = l.OrderBy(x => x.Value).ToList();
            return l;
        }

        /// <summary>
        /// Workset name of an element: cut to 254 characters, or trimmed when shorter, or the
        /// NoValue text when the element has no valid workset id. There is no try block, so errors
        /// reach the caller; GetLevelsAsMyItem and GetInstancesByTypeName catch them, which ends
        /// their lists there.
        /// </summary>
        public string GetWorksetName(Document doc, ElementId elemId)
        {
            WorksetTable wt = doc.GetWorksetTable();
            WorksetId wsid = doc.GetWorksetId(elemId);
            string workset = string.Empty;
            if (wsid != WorksetId.InvalidWorksetId)
            {
                Workset ws = wt.GetWorkset(wsid);
                if (ws.Name.Length > 254)
                {
                    workset = ws.Name.Substring(0, 254);
                }
                else
                {
                    workset = ws.Name.Trim();
                }
            }
            else
            {
                workset = AppStrings.NoValue;
            }
            return workset;
        }

        /// <summary>
        /// Counts ViewSheet elements by class. Any error gives 0, which GetSummary then reports as
        /// the sheet count.
        /// </summary>
        public int GetSheetCount(Document doc)
        {
            int sheetCt = 0;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                sheetCt = collector.OfClass(typeof(ViewSheet)).ToElements().Count;
            }
            catch { sheetCt = 0; }
            return sheetCt;
        }

        /// <summary>
        /// Returns true when at least one non-type element collected from the view with id cid has
        /// its FAMILY_CONTENT_PART_ID parameter equal to typeId. Nothing here catches errors, so an
        /// id that isn't a usable view throws to the caller.
        /// </summary>
        private bool GetContentCtInplace(Document doc, ElementId typeId, ElementId cid)
        {
            bool results = false;

            ElementParameterFilter equalUniqueIdFilter = new ElementParameterFilter(ParameterFilterRuleFactory.CreateEqualsRule(new ElementId(BuiltInParameter.FAMILY_CONTENT_PART_ID), typeId));
            int inUse = new FilteredElementCollector(doc, cid)
                        .WhereElementIsNotElementType()
                        .WherePasses(equalUniqueIdFilter).Count();

            if (inUse > 0)
            {
                return true;
            }

            return results;
        }

        /// <summary>
        /// Creates one new drafting view from the first drafting ViewFamilyType found, inside its
        /// own transaction.
        /// </summary>
        private void PlaceDraftingView(Document doc)
        {
            using (Transaction tx = new Transaction(doc, AppStrings.CreateDraftingViewTransaction))
            {
                tx.Start();
                // The code below assumes drafting ViewFamilyType exists.
                var viewFamilyType = new FilteredElementCollector(doc)
                    .OfClass(typeof(ViewFamilyType))
                    .Cast<ViewFamilyType>()
                    .FirstOrDefault(x => x.ViewFamily == ViewFamily.Drafting);
                // If no drafting type exists, reading Id on null throws. The using block then
                // disposes the uncommitted transaction, which Revit rolls back.
                ViewDrafting.Create(doc, viewFamilyType.Id);
                tx.Commit();
            }
        }

        /// <summary>
        /// Finds the open window that shows the view with this id. Returns null when that view
        /// isn't open, so callers must handle a null result.
        /// </summary>
        private UIView GetViewPortView(UIDocument uiDoc, Autodesk.Revit.DB.ElementId viewId)
        {
            IList<UIView> uiViews = uiDoc.GetOpenUIViews();
            UIView myView = null;
            foreach (UIView uiView in uiViews)
            {
                if(uiView.ViewId.Equals(viewId))
                {
                    myView = uiView;
                    break;
                }
            }
            return myView;
        }

        /// <summary>
        /// Formats the rectangle's left, top, right and bottom through the rectangle format string.
        /// </summary>
        private string GetRectString(Rectangle rect)
        {
            return string.Format(AppStrings.RectangleFormat, rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        private string GetXYZString(XYZ xyz)
        {
            // Each coordinate is converted with ToString, so the decimal separator follows the
            // current culture.
            return string.Format(AppStrings.XyzFormat,
                (xyz.X.ToString()), (xyz.Y.ToString()), (xyz.Z.ToString()));
        }

        /// <summary>
        /// Rewrites a path on a mapped network drive as a path on the share behind it. UNC paths
        /// and paths on non-network drives come back unchanged, and so does the input on any error.
        /// </summary>
        private string getNetworkPath(string path)
        {
            try
            {
                if (path.StartsWith(AppStrings.UncPrefix))
                {
                    return path;
                }
                var drive = new DriveInfo(Path.GetPathRoot(path));
                if (drive.DriveType != DriveType.Network)
                {
                    return path;
                }

                // The first two characters of the root form the drive name; for
                // "Z:\Projects\A.rvt" that is "Z:".
                string pathRoot = Path.GetPathRoot(path).Substring(0, 2);
                string shareName;
                using (ManagementObject management = new ManagementObject())
                {
                    var scope = string.Format(AppStrings.LogicalDiskPathFormat, pathRoot);
                    management.Path = new ManagementPath(scope);
                    // The management object is read with the logical disk path built from the
                    // drive name, and the provider name property gives the share behind the drive.
                    shareName = (string)management[AppStrings.ProviderNameProperty];
                }

                // Replaces the drive name with the share, so "Z:\Projects\A.rvt" on a drive mapped
                // to "<share>" becomes "<share>\Projects\A.rvt".
                return path.Replace(pathRoot, shareName);
            }
            catch
            {
                return path;
            }
        }

        /// <summary>
        /// Lists top-level Revit link instances, one row each; nested links are skipped. Status and
        /// a fallback path come from parsing the instance name with GetLinkStatus, and the type
        /// name becomes the short file name. Any error ends the scan and returns the rows built so
        /// far.
        /// </summary>
        private List<LogLinkDTO> GetLinksFBX(Document doc, Guid DocSessionID)
        {
            List<LogLinkDTO> fbxLinks = new List<LogLinkDTO>();
            IList<Autodesk.Revit.DB.Element> elements = new FilteredElementCollector(doc).
                OfCategory(BuiltInCategory.OST_RvtLinks).ToElements();
            DateTime linkDT = DateTime.UtcNow;
            try
            {
                foreach (Autodesk.Revit.DB.Element elem in elements)
                {
                    if (elem is Autodesk.Revit.DB.RevitLinkInstance)
                    {
                        LogLinkDTO lldto = new LogLinkDTO();
                        Autodesk.Revit.DB.RevitLinkInstance rli = elem as Autodesk.Revit.DB.RevitLinkInstance;
                        Autodesk.Revit.DB.RevitLinkType lt = doc.GetElement(rli.GetTypeId()) as Autodesk.Revit.DB.RevitLinkType;
                        string r_path = string.Empty;
                        string lt_string = AppStrings.RevitLinkType;
                        string lshortname = "";
                        string lstat = "";
                        if (!lt.IsNestedLink)
                        {
                            lshortname = lt.Name;
                            // The path parsed from the instance name is kept only when the linked
                            // document can't be read below.
                            lstat = GetLinkStatus(elem.Name, out r_path);
                            try
                            {
                                // When the link is not loaded, GetLinkDocument gives null, the
                                // exception is swallowed, and the path parsed from the name stays.
                                r_path = rli.GetLinkDocument().PathName;
                            }
                            catch { }
                            lldto.LinkShortFileName = lshortname;
                            lldto.LinkPath = r_path;
                            lldto.LinkStatus = lstat;
                            lldto.LinkType = lt_string;
                            lldto.LinksDateTime = linkDT;
                            lldto.UserName = TELBEZO.PAL.Utils.Common.UserName;
                            fbxLinks.Add(lldto);
                        }
                    }
                }
            }
            catch { }
            return fbxLinks;
        }

        /// <summary>
        /// One row per ImportInstance, described by its type: the type's name, the user-visible
        /// path of its external file, and a label cut from the type's text. Status is always the
        /// NoValue text. Each element has its own try, so an instance with no type or no external
        /// file reference is skipped without stopping the rest.
        /// </summary>
        private List<LogLinkDTO> GetImportLinks(Document doc, Guid DocSessionID)
        {
            List<LogLinkDTO> imports = new List<LogLinkDTO>();
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(ImportInstance));
            IList<Autodesk.Revit.DB.Element> elements = collector.ToElements();
            
            DateTime linkDT = DateTime.UtcNow;
            foreach (Autodesk.Revit.DB.Element elem in elements)
            {
                try
                {
                    LogLinkDTO lldto = new LogLinkDTO();
                    Autodesk.Revit.DB.Element e = doc.GetElement(elem.GetTypeId());
                    
                    Autodesk.Revit.DB.ExternalFileReference efr = null;
                    string pname = "";
                    string tname = "";
                    string shortname = "";

                    efr = e.GetExternalFileReference();
                    tname = e.ToString();
                    if (tname.Contains(AppStrings.TypeNameSeparator))
                    {
                        // ii is the index just past the last separator. If the separator is the
                        // final character, ii equals the length and the text is kept whole.
                        int ii = tname.LastIndexOf(AppStrings.TypeNameSeparator) + 1;
                        if (ii < tname.Length)
                        {
                            // Keeps the text after the last separator minus its final four
                            // characters. A tail of 11 characters keeps 7. A tail shorter than
                            // four characters gives a negative length, and that instance is
                            // skipped by the catch.
                            tname = tname.Substring(ii, tname.Length - ii - 4);
                        }
                    }
                    shortname = e.Name;

                    pname = ModelPathUtils.ConvertModelPathToUserVisiblePath(efr.GetPath());
                    lldto.LinkShortFileName = shortname;
                    lldto.LinkPath = pname;
                    lldto.LinkStatus = AppStrings.NoValue;
                    lldto.LinkType = tname;
                    lldto.LinksDateTime = linkDT;
                    lldto.UserName = TELBEZO.PAL.Utils.Common.UserName;
                    imports.Add(lldto);
                }
                catch
                {

                }
            }
            return imports;
        }

        /// <summary>
        /// Parses a link instance name that contains the status marker. fullName gets the text
        /// before the marker minus the one character just before it, and the two characters after
        /// the marker are trimmed and read as a number named through LinkStatus. If the marker sits
        /// at index 10, fullName is the first 9 characters and characters 11 and 12 hold the
        /// status, so "1 " gives "Loaded".
        /// </summary>
        private string GetLinkStatus(string fileName, out string fullName)
        {
            fullName = string.Empty;
            try
            {
                if (fileName.Contains(AppStrings.LinkStatusMarker))
                {
                    int sp = fileName.IndexOf(AppStrings.LinkStatusMarker);
                    fullName = fileName.Substring(0, sp - 1);
                    // A non-numeric status makes Convert.ToInt32 throw, and the catch returns an
                    // empty string. A number outside the enum makes Enum.GetName return null.
                    int stat = Convert.ToInt32(fileName.Substring(sp + 1, 2).TrimEnd());
                    return Enum.GetName(typeof(LinkStatus), stat);
                }
                // A name without the marker gives an empty status and leaves fullName empty.
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Counts phase elements in the document. Any error gives 0.
        /// </summary>
        private int GetPhaseCt(Document doc)
        {
            int phaseCt = 0;
            try
            {
                phaseCt = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Phases)
                    .WhereElementIsNotElementType()
                    .ToElements().Count;
            }
            catch
            {
                phaseCt = 0;
            }
            return phaseCt;
        }

        /// <summary>
        /// Counts model group types, that is group definitions, not placed group instances, because
        /// only element types are kept.
        /// </summary>
        private int GetGroupCt(Document doc)
        {
            int groupCt = 0;
            try
            {
                groupCt = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_IOSModelGroups)
                    .WhereElementIsElementType()
                    .ToElements().Count;
            }
            catch
            {
                groupCt = 0;
            }
            return groupCt;
        }

        /// <summary>
        /// Counts non-type elements in the OST_IOSArrays category. Any error gives 0.
        /// </summary>
        private int GetInplaceCt(Document doc)
        {
            try
            {

                int inPlaceCt = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_IOSArrays)
                    .WhereElementIsNotElementType()
                    .ToElements().Count;
                return inPlaceCt;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Any error while collecting gives 0, which GetSummary reports under the drafting views
        /// label.
        /// </summary>
        private int GetDraftingViewCount(Document doc)
        {
            try
            {
                FilteredElementCollector colDraftViews = new FilteredElementCollector(doc);
                // This counts ViewDrafting elements, minus any titleblock revision schedules.
                // GetSummary reports the result under the drafting views label.
                IList<Autodesk.Revit.DB.Element> viewsDrafting = colDraftViews.OfClass(typeof(Autodesk.Revit.DB.ViewDrafting)).WhereElementIsNotElementType().ToElements();
                int nTotalViews = viewsDrafting.Count;
                int scheduleCount = 0;
                foreach (Autodesk.Revit.DB.Element e in viewsDrafting)
                {
                    Autodesk.Revit.DB.ViewSchedule v = e as Autodesk.Revit.DB.ViewSchedule;
                    if (v != null && v.IsTitleblockRevisionSchedule)
                    {
                        scheduleCount++;
                    }
                }
                return (nTotalViews - scheduleCount);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Counts every non-type FamilyInstance in the document, the same figure GetFamilyCounts
        /// returns as instanceCt.
        /// </summary>
        private int GetTag2Ct(Document doc)
        {
            int tag2Ct = 0;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                tag2Ct = collector.OfClass(typeof(FamilyInstance)).WhereElementIsNotElementType().ToElements().Count;
            }
            catch
            {
                tag2Ct = 0;
            }
            return tag2Ct;
        }

        /// <summary>
        /// Counts Family elements, the same figure GetFamilyCounts returns as familyCt.
        /// </summary>
        private int GetTag3Ct(Document doc)
        {
            int tag3Ct = 0;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                tag3Ct = collector.OfClass(typeof(Family)).ToElements().Count;
            }
            catch
            {
                tag3Ct = 0;
            }
            return tag3Ct;
        }

        /// <summary>
        /// Gives the number of families, the number of family instances, and how many families have
        /// no instance. Any failure resets all three to zero.
        /// </summary>
        public void GetFamilyCounts(Document doc, out int familyCt, out int instanceCt, out int unplacedCt)
        {
            List<ElementId> usedIds = new List<ElementId>();
            familyCt = 0;
            instanceCt = 0;
            unplacedCt = 0;
            try
            {
                FilteredElementCollector c = new FilteredElementCollector(doc);
                // Two collectors are needed because an OfClass call narrows the collector it is
                // called on.
                FilteredElementCollector c2 = new FilteredElementCollector(doc);

                IList<ElementId> tag3 = c.OfClass(typeof(Family)).ToElementIds().ToList();
                familyCt = tag3.Count;

                IList<Element> tag2 = c2.OfClass(typeof(FamilyInstance)).WhereElementIsNotElementType().ToElements();
                instanceCt = tag2.Count;

                foreach (Element e in tag2)
                {
                    try
                    {
                        FamilyInstance fi = e as FamilyInstance;
                        // An instance whose symbol or family can't be read is left out of the used
                        // set but is still counted in instanceCt.
                        usedIds.Add(fi.Symbol.Family.Id);
                    }
                    catch { }
                }
                // Except also removes duplicates. With families {A, B, C} and instances of A, A
                // and B, the used ids are {A, A, B}, the difference is {C}, and unplacedCt is 1.
                List<ElementId> dif = tag3.Except(usedIds).ToList();
                unplacedCt = dif.Count;
            }
            catch
            {
                familyCt = 0;
                instanceCt = 0;
                unplacedCt = 0;
            }
        }

        /// <summary>
        /// Counts design option sets, not the options inside them. Any error gives 0.
        /// </summary>
        private int GetDesignOptionCt(Document doc)
        {
            int designOptionCt = 0;
            try
            {
                designOptionCt = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_DesignOptionSets)
                    .WhereElementIsNotElementType()
                    .ToElements().Count;
            }
            catch
            {
                designOptionCt = 0;
            }
            return designOptionCt;
        }

        /// <summary>
        /// Same area and location rule as GetRoomCounts; this is the version GetSummary calls. All
        /// counts stay zero if the collector fails, and a room whose properties throw is not
        /// counted.
        /// </summary>
        private RoomCounts CountRooms(Document doc)
        {
            RoomCounts srcs = new RoomCounts();
            int placed = 0;
            int notPlaced = 0;
            int notEnclosed = 0;
            srcs.Placed = placed;
            srcs.NotPlaced = notPlaced;
            srcs.NotEnclosed = notEnclosed;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector.WherePasses(new RoomFilter());
                foreach (Room r in collector)
                {
                    try
                    {
                        if (r.Area > 0) { placed++; }
                        else if (r.Location == null) { notPlaced++; }
                        else { notEnclosed++; }
                    }
                    catch { }
                }
                srcs.Placed = placed;
                srcs.NotPlaced = notPlaced;
                srcs.NotEnclosed = notEnclosed;
            }
            catch { }
            return srcs;
        }

        /// <summary>
        /// Space version of CountRooms. The results reuse the RoomCounts fields, with placed, not
        /// placed and not enclosed meaning the same as for rooms.
        /// </summary>
        private RoomCounts GetSpaceCounts(Document doc)
        {
            RoomCounts srcs = new RoomCounts();
            int placed = 0;
            int notPlaced = 0;
            int notEnclosed = 0;
            srcs.Placed = placed;
            srcs.NotPlaced = notPlaced;
            srcs.NotEnclosed = notEnclosed;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector.WherePasses(new Autodesk.Revit.DB.Mechanical.SpaceFilter());
                foreach (Autodesk.Revit.DB.Mechanical.Space s in collector)
                {
                    try
                    {
                        if (s.Area > 0) { placed++; }
                        else if (s.Location == null) { notPlaced++; }
                        else { notEnclosed++; }
                    }
                    catch { }
                }
                srcs.Placed = placed;
                srcs.NotPlaced = notPlaced;
                srcs.NotEnclosed = notEnclosed;
            }
            catch { }
            return srcs;
        }

        /// <summary>
        /// Counts non-type views per ViewType into the shared static dictionary and returns that
        /// dictionary. vCt is the number of views and vfct the number of distinct view filters used
        /// across them. For 3 floor plans and 2 sections the dictionary is {FloorPlan: 3, Section:
        /// 2} and vCt is 5.
        /// </summary>
        private Dictionary<string, int> GetViewDetails(Document doc, out int vCt, out int vfct)
        {
            // Clearing the shared dictionary first keeps counts from an earlier call from adding
            // to this one.
            vtypeDict.Clear();
            ICollection<ElementId> ids = new List<ElementId>();
            List<long> viewFilters = new List<long>();
            try
            {
                FilteredElementCollector views = new FilteredElementCollector(doc);
                views.OfCategory(BuiltInCategory.OST_Views).WhereElementIsNotElementType();
                IList<Element> vs = views.ToElements();
                foreach (Element e in vs)
                {
                    ids.Clear();
                    Autodesk.Revit.DB.View v = e as Autodesk.Revit.DB.View;
                    AddToDictionary(v.ViewType.ToString(), 1);
                    // Only views that allow graphics overrides are asked for filters. Other views
                    // keep the list emptied at the top of the iteration, so they add none.
                    if (v.AreGraphicsOverridesAllowed())
                    {
                        ids = v.GetFilters();
                    }
                    foreach (Autodesk.Revit.DB.ElementId id in ids)
                    {
                        // Each filter id is recorded once, so a filter applied in five views adds
                        // 1 to vfct.
                        if (!viewFilters.Contains(id.IntegerValue))
                        {
                            viewFilters.Add(id.IntegerValue);
                        }
                    }
                }
                vfct = viewFilters.Count;
                vCt = vs.Count;
            }
            catch
            {
                // On failure both counts are zero, but the dictionary may still hold the view
                // types counted before the failure.
                vCt = 0;
                vfct = 0;
            }
            return vtypeDict;
        }

        /// <summary>
        /// Adds value to the count stored under key, or starts a new entry. Adding 1 to "FloorPlan"
        /// twice gives 2.
        /// </summary>
        private void AddToDictionary(string key, int value)
        {
            if (vtypeDict.ContainsKey(key))
            {
                int origVal;
                vtypeDict.TryGetValue(key, out origVal);
                vtypeDict[key] = origVal + value;
            }
            else
            {
                vtypeDict.Add(key, value);
            }
        }

        /// <summary>
        /// Counts families marked as in-place. This is the method GetSummary uses for InPlaceCt;
        /// any error gives 0.
        /// </summary>
        private int GetInPlaceCt(Document doc)
        {
            int inPlaceCt = 0;

            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);

                inPlaceCt = collector.OfClass(typeof(Family))
                  .WhereElementIsNotElementType()
                  .ToElements()
                  .OfType<Family>()
                  .Where(x => x.IsInPlace)
                  .Cast<Element>().ToList().Count();
            }
            catch
            {
                inPlaceCt = 0;
            }
            return inPlaceCt;
        }

        /// <summary>
        /// Counts every Material element, including materials that no element uses. Any error gives
        /// 0.
        /// </summary>
        private int GetMaterialCt(Document doc)
        {
            int materialCt = 0;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                materialCt = collector.OfClass(typeof(Autodesk.Revit.DB.Material)).ToElements().Count();
            }
            catch
            {
                materialCt = 0;
            }
            return materialCt;
        }

        /// <summary>
        /// Counts only user-created worksets; family, standard and view worksets are excluded. Any
        /// error gives 0.
        /// </summary>
        private int GetWorksetCt(Document doc)
        {
            int worksetCt = 0;
            try
            {
                FilteredWorksetCollector collector = new FilteredWorksetCollector(doc);
                collector.OfKind(WorksetKind.UserWorkset);
                worksetCt = collector.ToWorksets().Count;
            }
            catch
            {
                worksetCt = 0;
            }
            return worksetCt;
        }

        /// <summary>
        /// Counts Level elements by class. Any error gives 0.
        /// </summary>
        private int GetLevelCt(Document doc)
        {
            int levelCt = 0;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                levelCt = collector.OfClass(typeof(Autodesk.Revit.DB.Level)).ToElements().Count();
            }
            catch
            {
                levelCt = 0;
            }
            return levelCt;
        }

        /// <summary>
        /// Totals area per level name, using rooms when the document has any and MEP spaces
        /// otherwise. Totals are formatted with N0, so Value holds a rounded whole number with the
        /// culture's group separator. Results are sorted by level name.
        /// </summary>
        public List<MyPair> GetRoomOrSpacesArea(Document doc)
        {
            List<MyItem> ils = new List<MyItem>();
            List<MyPair> al = new List<MyPair>();

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.WherePasses(new RoomFilter());
            if (collector.Count() > 0)
            {
                foreach (Room r in collector)
                {
                    // A room without a level has no area to report and is skipped.
                    if (r.Level == null) { continue; }
                    ils.Add(new MyItem() { ElementId = r.Id.IntegerValue, ElementName = AppStrings.RoomElementName, LevelName = r.Level.Name, Value = r.Area });
                }
            }
            else
            {
                collector = new FilteredElementCollector(doc);
                collector.WherePasses(new Autodesk.Revit.DB.Mechanical.SpaceFilter());
                foreach (Autodesk.Revit.DB.Mechanical.Space s in collector)
                {
                    ils.Add(new MyItem() { ElementId = s.Id.IntegerValue, ElementName = AppStrings.SpaceElementName, LevelName = s.Level.Name, Value = s.Area });
                }
            }
            try
            {
                // Two rooms of 120.4 and 80.3 on the same level sum to 200.7, shown as "201". A
                // failure here is caught and returns the pairs built so far.
                foreach (var v in ils.GroupBy(x => x.LevelName)
                               .Select(c => new { Type = c.Key, Total = c.Sum(s => s.Value) }))
                {
                    MyPair rc = new MyPair() { Key = v.Type, Value = v.Total.ToString("N0") };
                    al.Add(rc);
                }
            }
            catch
            {

            }
            al = al.OrderBy(x => x.Key).ToList();
            return al;
        }

        /// <summary>
        /// Room area per level name, with Value formatted like GetRoomOrSpacesArea and IntegerValue
        /// rounded to the nearest whole number. Rooms without a level are skipped, and there is no
        /// fallback to spaces.
        /// </summary>
        public List<MyPair> GetRoomsArea(Document doc)
        {
            List<MyItem> ils = new List<MyItem>();
            List<MyPair> al = new List<MyPair>();

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.WherePasses(new RoomFilter());
            if (collector.Count() > 0)
            {
                foreach (Room r in collector)
                {
                    if (r.Level == null) { continue; }
                    ils.Add(new MyItem() { ElementId = r.Id.IntegerValue, LevelName = r.Level.Name, Value = r.Area });
                }
            }
            try
            {
                foreach (var v in ils.GroupBy(x => x.LevelName)
                               .Select(c => new { Type = c.Key, Total = c.Sum(s => s.Value) }))
                {
                    // Convert.ToInt32 rounds halves to the even neighbour, so 200.5 gives 200 and
                    // 201.5 gives 202. A total outside the Int32 range throws, and the catch stops
                    // adding the remaining levels.
                    MyPair mp = new MyPair() { Key = v.Type, Value = v.Total.ToString("N0"), IntegerValue = Convert.ToInt32(v.Total) };
                    al.Add(mp);
                }
            }
            catch
            {

            }
            al = al.OrderBy(x => x.Key).ToList();
            return al;
        }

        /// <summary>
        /// Counts rooms per level name by giving each room a Value of 1 and summing. Rooms without
        /// a level are skipped, and the pairs are sorted by level name.
        /// </summary>
        public List<MyPair> GetRoomsCount(Document doc)
        {
            List<MyItem> ils = new List<MyItem>();
            List<MyPair> al = new List<MyPair>();

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.WherePasses(new RoomFilter());
            if (collector.Count() > 0)
            {
                foreach (Room r in collector)
                {
                    if (r.Level == null) { continue; }
                    ils.Add(new MyItem() { ElementId = r.Id.IntegerValue, LevelName = r.Level.Name, Value = 1 });
                }
            }
            try
            {
                foreach (var v in ils.GroupBy(x => x.LevelName)
                               .Select(c => new { Type = c.Key, Total = c.Sum(s => s.Value) }))
                {
                    MyPair mp = new MyPair() { Key = v.Type, Value = v.Total.ToString("N0"), IntegerValue = Convert.ToInt32(v.Total) };
                    al.Add(mp);
                }
            }
            catch
            {

            }
            al = al.OrderBy(x => x.Key).ToList();
            return al;
        }

        /// <summary>
        /// Counts spaces per level name in the same shape as GetRoomsCount, with no fallback to
        /// rooms.
        /// </summary>
        public List<MyPair> GetSpacesCount(Document doc)
        {
            List<MyItem> ils = new List<MyItem>();
            List<MyPair> al = new List<MyPair>();

            FilteredElementCollector collector;
            collector = new FilteredElementCollector(doc);
            collector.WherePasses(new Autodesk.Revit.DB.Mechanical.SpaceFilter());
            foreach (Autodesk.Revit.DB.Mechanical.Space s in collector)
            {
                ils.Add(new MyItem() { ElementId = s.Id.IntegerValue, LevelName = s.Level.Name, Value = 1 });
            }
            try
            {
                foreach (var v in ils.GroupBy(x => x.LevelName)
                               .Select(c => new { Type = c.Key, Total = c.Sum(s => s.Value) }))
                {
                    MyPair mp = new MyPair() { Key = v.Type, Value = v.Total.ToString("N0"), IntegerValue = Convert.ToInt32(v.Total) };
                    al.Add(mp);
                }
            }
            catch
            {

            }
            al = al.OrderBy(x => x.Key).ToList();
            return al;
        }

        /// <summary>
        /// Totals space area per level name, formatted and rounded as in GetRoomsArea.
        /// </summary>
        public List<MyPair> GetSpacesArea(Document doc)
        {
            List<MyItem> ils = new List<MyItem>();
            List<MyPair> al = new List<MyPair>();

            FilteredElementCollector collector;
            collector = new FilteredElementCollector(doc);
            collector.WherePasses(new Autodesk.Revit.DB.Mechanical.SpaceFilter());
            foreach (Autodesk.Revit.DB.Mechanical.Space s in collector)
            {
                ils.Add(new MyItem() { ElementId = s.Id.IntegerValue, LevelName = s.Level.Name, Value = s.Area });
            }
            try
            {
                foreach (var v in ils.GroupBy(x => x.LevelName)
                               .Select(c => new { Type = c.Key, Total = c.Sum(s => s.Value) }))
                {
                    MyPair mp = new MyPair() { Key = v.Type, Value = v.Total.ToString("N0"), IntegerValue = Convert.ToInt32(v.Total) };
                    al.Add(mp);
                }
            }
            catch
            {

            }
            al = al.OrderBy(x => x.Key).ToList();
            return al;
        }

        /// <summary>
        /// Counts families per category name, sorted by name. The grouping runs only after every
        /// family has been read, so a family whose category can't be read leaves the result empty.
        /// </summary>
        public List<MyPair> GetFamilyCategoryCount(Document doc)
        {
            List<MyPair> al = new List<MyPair>();
            List<MyItem> l = new List<MyItem>();
            try
            {
                var c = new FilteredElementCollector(doc);
                var f = c.OfClass(typeof(Family)).ToElements().ToList();
                foreach (Family fi in f)
                {
                    l.Add(new MyItem() { ElementId = fi.Id.IntegerValue, CategoryName = fi.FamilyCategory.Name });
                }
                foreach (var v in l.GroupBy(n => n.CategoryName, (key, values) => new { GroupName = key, GroupCt = values.Count() }))
                {
                    MyPair p = new MyPair() { Key = v.GroupName, IntegerValue = v.GroupCt };
                    al.Add(p);
                }
            }
            catch { }
            al = al.OrderBy(x => x.Key).ToList();
            return al;
        }

        /// <summary>
        /// Returns the families whose in-place flag equals isInplace. categories receives one pair
        /// per distinct category name, with the category id as text in Key and the name in Value,
        /// sorted by name. On failure, categories keeps its partial list unsorted.
        /// </summary>
        public List<MyItem> GetFamiliesAndCategories(Document doc, bool isInplace, out List<MyPair> categories)
        {
            categories = new List<MyPair>();
            List<string> categoryList = new List<string>();
            List<MyItem> familiesList = new List<MyItem>();
            try
            {
                FilteredElementCollector c = new FilteredElementCollector(doc);
                List<Element> f = c.OfClass(typeof(Family)).ToElements().ToList();
                string catName = string.Empty;
                foreach (Family fi in f)
                {
                    if (fi.IsInPlace == isInplace)
                    {
                        familiesList.Add(new MyItem() { ElementId = fi.Id.IntegerValue, ElementName = fi.Name, CategoryName = fi.FamilyCategory.Name });
                        catName = fi.FamilyCategory.Name;
                        if (!categoryList.Contains(catName))
                        {
                            categoryList.Add(catName);
                            categories.Add(new MyPair() { Key = fi.FamilyCategory.Id.ToString(), Value = catName });
                        }
                    }
                }
                categories = categories.OrderBy(x => x.Value).ToList();
            }
            catch { }
            return familiesList;
        }

        /// <summary>
        /// Exact, case-sensitive match on CategoryName. An item with a null category name makes the
        /// filter throw, and the empty list is returned.
        /// </summary>
        public List<MyItem> GetFamiliesByCategory(Document doc, List<MyItem> allFamilies, string category)
        {
            var famList = new List<MyItem>();
            try
            {
                famList = allFamilies.Where(x => (x as  MyItem).CategoryName.Equals(category)).ToList();
            }
            catch { }
            return famList;
        }

        /// <summary>
        /// Types whose family name exactly equals familyName, case-sensitive. Any error returns the
        /// types added so far.
        /// </summary>
        public List<MyItem> GetTypesByFamilyName(Document doc, string familyName)
        {
            var familyTypes = new List<MyItem>();
            try
            {
                var collector = new FilteredElementCollector(doc);
                var collection = collector.OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().Where(x => (x as FamilySymbol).FamilyName.Equals(familyName)).ToList();
                foreach (FamilySymbol eft in collection)
                {
                    familyTypes.Add(new MyItem() { ElementId = eft.Id.IntegerValue, ElementName = eft.Name });
                }
            }
            catch {  }
            return familyTypes;
        }

        /// <summary>
        /// Instances whose family name and instance Name both match exactly. Each row adds the
        /// unique id, category, symbol name, level and workset, and an error stops the list at the
        /// instances added so far.
        /// </summary>
        public List<MyItem> GetInstancesByTypeName(Document doc, string familyName, string typeName)
        {
            var familyInst = new List<MyItem>();
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                var col = collector.OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(x => (x as FamilyInstance).Symbol.Family.Name.Equals(familyName)).Where(x => (x as FamilyInstance).Name.Equals(typeName)).ToList();
                foreach (FamilyInstance fi in col)
                {
                    familyInst.Add(new MyItem() { ItemGuid = fi.UniqueId.ToString(), ElementId = fi.Id.IntegerValue, ElementName = familyName, CategoryName = fi.Category.Name, Descr1 = fi.Symbol.Name, Descr2 = fi.Name, LevelName = this.GetLevel(doc, fi.LevelId), Workset = this.GetWorksetName(doc, fi.Id) });
                }
            }
            catch { }
            return familyInst;
        }

        /// <summary>
        /// Returns one MyItem per non-type view, with its ViewType text in CategoryName. viewTypes
        /// gets one pair per view type, with the number of views of that type in IntegerValue.
        /// </summary>
        public List<MyItem> GetViewTypesAndNames(Document doc, out List<MyPair> viewTypes)
        {
            viewTypes = new List<MyPair>();
            List<string> viewTypeList = new List<string>();
            List<MyItem> viewNames = new List<MyItem>();
            try
            {
                IList<Autodesk.Revit.DB.Element> viewsAll = new FilteredElementCollector(doc).
                    OfCategory(BuiltInCategory.OST_Views).WhereElementIsNotElementType().ToElements();

                string viewKey = string.Empty;
                string vtype = string.Empty;
                foreach (Autodesk.Revit.DB.View v in viewsAll)
                {
                    vtype = v.ViewType.ToString();
                    viewNames.Add(new MyItem() { ElementId = v.Id.IntegerValue, ElementName = v.Name, CategoryName = vtype });
                    // viewTypeList records which types already have a pair, so the First lookup in
                    // the else branch always finds one.
                    if (!viewTypeList.Contains(vtype))
                    {
                        viewTypeList.Add(vtype);
                        viewTypes.Add(new MyPair() { Key = vtype, IntegerValue = 1 });
                    }
                    else
                    {

                       var pr = viewTypes.Where(p => p.Key == vtype).First();
                        if (pr != null)
                        {
                            pr.IntegerValue++;
                        }
                    }
                }
                viewTypes = viewTypes.OrderBy(x => x.Value).ToList();
            }
            catch { }
            return viewNames;
        }

        /// <summary>
        /// Matches on CategoryName, which GetViewTypesAndNames fills with the view type, so
        /// viewType must be a ViewType name such as "FloorPlan". The match is exact and
        /// case-sensitive, and a failure returns an empty list.
        /// </summary>
        public List<MyItem> GetViewsByViewName(Document doc, List<MyItem> allViews, string viewType)
        {
            var viewList = new List<MyItem>();
            try
            {
                viewList = allViews.Where(x => (x as MyItem).CategoryName.Equals(viewType)).ToList();
            }
            catch { }
            return viewList;
        }

        public List<MyVport> GetVportsByViewName(Document doc, List<MyVport> allViews, string viewType)
        {
            return new List<MyVport>();
        }

        /// <summary>
        /// GetLinkStatus turns the number parsed from a link instance name into one of these names.
        /// Numbers outside 0 to 6 have no name here.
        /// </summary>
        private enum LinkStatus : int
        {
            Invalid = 0,
            Loaded = 1,
            Unloaded = 2,
            Imported = 3,
            NotFound = 4,
            CanBeUpgraded = 5,
            InClosedWorkset = 6,
        }
    }
}
