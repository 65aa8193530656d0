/*
 * Links generated layouts to an AutoCAD sheet set and works out the vertical position of matchline
 * text on a profile view. The sheet-set methods open the sheet set file through AcSmSheetSetMgr,
 * do their work and close it again; the ones that change the set lock the database first and
 * unlock it with a commit. Sheets are matched to LayoutReference objects by drawing path plus
 * layout name through AreEqual, and lookups descend into subsets. RecomputeSheetNumbers gives
 * layouts their numbers and names, and AddOrUpdateSheetsInSheetSet writes them into the set and
 * then links each written layout to its neighbours in set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using TELBEZO.C3D.Shared;
using TELBEZO;
using System.Collections;

using Autodesk.AutoCAD;
using System.Windows;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class Layouts : AddinHelper
    {
        #region Matchline Loacation
        /// <summary>
        /// Returns an offset measured from the bottom of the view frame, the viewFrame.Min side. It
        /// starts at the middle of the frame and is replaced by the average elevation found at
        /// distance pos along the alignment. That average is taken over the parts of the listed
        /// pipe networks and over the listed profiles. Example: a frame of extent 40 starting at
        /// 100 gives 20 with no data; elevations 105 and 107 give 106 - 100 = 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetMatchlinePositionOnProfile(
            Transaction acTrans,
            Database acCurDb,
            GeneralSettings generalSettings,
            Civil3DAlignment alignment,
            ProfileViewProperties pv,
            List<NamedDBObject> profiles,
            List<NamedDBObject> pipeNetwork,
            double pos, bool useCenter)
        {
            //determine profile view x offset (used to get matchline center)
            double lofc = pv.viewFrame.GetExtents() / 2;

            //if matchline display text is not populated use the profile view center which we already have
            using (Alignment align = acTrans.GetObject(pv.alignmentId, OpenMode.ForRead) as Alignment)
            {
                // Collects one elevation per matching pipe network and one per matching profile;
                // all of them share equal weight in the average.
                List<double> elevList = new List<double>();

                //determine maximum pipe displayed at the location of the matchline
                double pipePos = Math.Max(0, Math.Min(align.Length, pos));

                // Network names come from the settings; a name with no matching entry in
                // pipeNetwork is skipped.
                foreach (var pipeName in generalSettings.MatchlineTextPipeNetworkNames)
                {
                    var matchingPipeNetwork = pipeNetwork.FirstOrDefault(pn => pn.Name == pipeName);
                    if (matchingPipeNetwork != null)
                    {
                        foreach (ObjectId pvPartId in SheetGenerator.CreatedProfileViewPartsEnum(acCurDb))
                        {
                            // Each created profile view part is resolved to the network part it
                            // draws, so the network and visibility tests below run against the
                            // model part.
                            using (ProfileViewPart pvPart = acTrans.GetObject(pvPartId, OpenMode.ForRead) as ProfileViewPart)
                            using (Part networkPart = acTrans.GetObject(pvPart.ModelPartId, OpenMode.ForRead) as Part)
                            {
                                // A part counts only when it belongs to this network and is shown
                                // in this very profile view, not merely on the same alignment.
                                if (networkPart.NetworkId == matchingPipeNetwork.ObjectId && networkPart.GetProfileViewsDisplayingMe().Contains(pv.ObjectId))
                                {
                                    double st;
                                    ClosedRange pipeLength = SheetGenerator.GetPartExtents(align, networkPart, out st);
                                    // The range test uses the clamped pipePos, so a pos beyond
                                    // either end of the alignment is tested at that end.
                                    if (pipeLength.Min <= pipePos && pipeLength.Max >= pipePos)
                                    {
                                        Pipe p = networkPart as Pipe;
                                        if (p != null)
                                        {
                                            // Linear interpolation of the pipe's end points by
                                            // distance. With a range of 100 to 200 and pos 150,
                                            // each end gets weight 50/100, so Z is the mean of the
                                            // start and end elevations.
                                            elevList.Add(p.StartPoint.MultiplyBy(pipeLength.Max - pos).Add(p.EndPoint.MultiplyBy(pos - pipeLength.Min).GetAsVector()).DivideBy(pipeLength.Max - pipeLength.Min).Z);
                                        }
                                        else
                                        {
                                            Structure sp = networkPart as Structure;
                                            if (sp != null)
                                                elevList.Add(sp.Location.Z);
                                        }
                                        // Leaves the part loop at the first part covering the
                                        // position, so each network adds at most one elevation.
                                        // This holds even when the part is neither a pipe nor a
                                        // structure and adds nothing.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (var profileName in generalSettings.MatchlineTextProfileNames)
                {
                    NamedDBObject namedDBObject = profiles.FirstOrDefault(pn => pn.Name == profileName);
                    if (namedDBObject != null)
                    {
                        using (Profile p = acTrans.GetObject(namedDBObject.ObjectId, OpenMode.ForRead) as Profile)
                        {
                            // Only profiles on the same alignment as the profile view are used,
                            // since pos is a distance along that alignment.
                            if (p.AlignmentId.Equals(pv.alignmentId))
                            {
                                try
                                {
                                    // ElevationAt throws for stations outside the profile's range;
                                    // the catch lets such a profile simply drop out of the
                                    // average.
                                    elevList.Add(p.ElevationAt(alignment.GetStationByDistance(pos)));
                                }
                                catch
                                {
                                    //silence
                                }
                            }
                        }
                    }
                }
                // With no elevations collected, the frame-centre value from the start is kept.
                if (elevList.Count > 0)
                    lofc = elevList.Average() - pv.viewFrame.Min;
            }
            // Clamping keeps the result inside the frame. An average above the top of a 40-high
            // frame becomes 40, and one below its bottom becomes 0.
            if (useCenter)
                lofc = Math.Max(0, Math.Min(lofc, pv.viewFrame.GetExtents()));
            return lofc;
        }
        #endregion
        /// <summary>
        /// Queues two command strings: the first opens the Sheet Set Manager, and the second sends
        /// the sheet number followed by the jump keyword. They run after the current command
        /// finishes, in the order sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void JumpToSheet(string sheetNumber)
        {
            doc.SendStringToExecute("_.SheetSetShow\n", true, false, false);
            doc.SendStringToExecute(sheetNumber + " jump\n", true, false, false);
        }
        #region Sheet Set Helpers Functions
        /// <summary>
        /// The caller owns the returned manager and database and must pass both to SSManager.Close
        /// when done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OpenSheetSetDatabase(string sheetSetFileToUse, out AcSmSheetSetMgr SSManager, out AcSmDatabase acSSDatabase, out AcSmSheetSet acSSSet)
        {
            SSManager = new AcSmSheetSetMgr();
            acSSDatabase = SSManager.OpenDatabase(sheetSetFileToUse, false);
            acSSSet = acSSDatabase.GetSheetSet();
        }
        /// <summary>
        /// Builds the handle list with the sheet set's own handle first, followed by the handle of
        /// every sheet GetSheets yields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static List<string> GetSheetSetHandles(AcSmSheetSet acSSSet)
        {
            List<string> acSSHandles = new List<string>() { acSSSet.GetObjectId().GetHandle() };
            acSSHandles.AddRange(GetSheets(acSSSet).Select(s => s.GetObjectId().GetHandle()));
            return acSSHandles;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetComponentHandle(IAcSmComponent component)
        {
            return component.GetObjectId().GetHandle();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static IEnumerable<AcSmSheet> GetSheets(IAcSmSheetSet acSSSet)
        {
            return GetSheets(acSSSet.GetSheetEnumerator());
        }
        #endregion
        /// <summary>
        /// Add or update existing sheets in sheet set
        /// </summary>
        /// <param name="layouts"></param>
        void AddOrUpdateSheetsInSheetSet(List<LayoutReference> layouts, List<string> acSSHandles)
        {
            // Runs in two phases: it writes all layouts under a lock, and then reads the saved
            // order to build the prev/next links.
            AcSmSheetSetMgr SSManager;
            AcSmDatabase acSSDatabase;
            AcSmSheetSet acSSSet;

            OpenSheetSetDatabase(generalSettings.SheetSetFileToUse, out SSManager, out acSSDatabase, out acSSSet);

            try
            {
                try
                {
                    acSSDatabase.LockDb(acSSDatabase);
                    foreach (var layout in layouts)
                    {
                        AddOrUpdateSheetInSheetSet(layout, acSSHandles, SSManager, acSSDatabase, acSSSet);
                    }
                }
                finally
                {
                    // The unlock commits the changes before the read-only pass below runs.
                    acSSDatabase.UnlockDb(acSSDatabase, true);
                }

                //iterate all sheets and report adjacent sheet info
                LayoutReference prevSheet = null;
                AdjacentSheetInfo prevAdjInfo = null;
                // Only sheets that match one of the given layouts join the chain, so other sheets
                // in between are skipped. With set order A, X, B and only A and B given, A's next
                // is B and B's previous is A.
                foreach (var sheet in GetSheets(acSSSet))
                {
                    AcSmAcDbLayoutReference ly = sheet.GetLayout();
                    LayoutReference lr = layouts.FirstOrDefault(l => AreEqual(sheet, l));

                    AdjacentSheetInfo adjInfo = new AdjacentSheetInfo(sheet.GetObjectId().GetHandle(), ly.GetFileName(), ly.GetName());

                    if (lr != null)
                    {
                        lr.SheetSetFileHandle = acSSSet.GetObjectId().GetHandle();
                        // All three links are reset first so links left from an earlier run do not
                        // survive. The last matched sheet keeps a null next link.
                        lr.PreviousSheetAdjacentInfo = null;
                        lr.CurrentSheetAdjacentInfo = adjInfo;
                        lr.NextSheetAdjacentInfo = null;
                        if (prevAdjInfo != null)
                        {
                            lr.PreviousSheetAdjacentInfo = prevAdjInfo;
                            prevSheet.NextSheetAdjacentInfo = adjInfo;
                        }
                        prevSheet = lr;
                        prevAdjInfo = adjInfo;
                    }

                }
            }
            finally
            {
                SSManager.Close(acSSDatabase);
            }
        }

        /// <summary>
        /// Delete existing sheets from sheet set
        /// </summary>
        /// <param name="layouts"></param>
        void DeleteSheetsFromSheetSet(List<LayoutReference> layouts)
        {
            AcSmSheetSetMgr SSManager;
            AcSmDatabase acSSDatabase;
            AcSmSheetSet acSSSet;

            OpenSheetSetDatabase(generalSettings.SheetSetFileToUse, out SSManager, out acSSDatabase, out acSSSet);
            try
            {
                // Removal happens under the lock, and the unlock commits it. A layout with no
                // matching sheet is ignored.
                acSSDatabase.LockDb(acSSDatabase);

                foreach (var layout in layouts)
                {
                    AcSmSheet existingSheet = GetExistingSheetFromSheetSet(layout, acSSSet);
                    if (existingSheet != null)
                        acSSSet.RemoveSheet(existingSheet);
                }
            }
            finally
            {
                acSSDatabase.UnlockDb(acSSDatabase, true);
                SSManager.Close(acSSDatabase);
            }

        }

        /// <summary>
        /// Compare 2 sheets for equality between layout name and drawing full name
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool AreEqual(AcSmSheet sheet, LayoutReference layout)
        {
            // The drawing path must match, ignoring case. The layout name may match either
            // LayoutName or LayoutNameDisplay, because AddOrUpdateSheetInSheetSet renames the
            // sheet's layout to LayoutNameDisplay and later lookups must still find it.
            sheet.GetTitle();
            string sheetLayout = sheet.GetLayout().GetName(), sheetDrawing = sheet.GetLayout().GetFileName();
            return string.Equals(layout.DrawingPath, sheetDrawing, StringComparison.InvariantCultureIgnoreCase) &&
                (string.Equals(layout.LayoutName, sheetLayout, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(layout.LayoutNameDisplay, sheetLayout, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Adds a new sheet in sheet set or update existing sheet details.
        /// We determine if its new or existing by using drawing full path and layout name as most unique identificator
        /// </summary>
        /// <param name="r"></param>
        /// <param name="acSSHandles"></param>
        /// <param name="SSManager"></param>
        /// <param name="acSSDatabase"></param>
        /// <param name="acSSSet"></param>
        void AddOrUpdateSheetInSheetSet(LayoutReference r, List<string> acSSHandles, AcSmSheetSetMgr SSManager, AcSmDatabase acSSDatabase, AcSmSheetSet acSSSet)
        {
            // A new sheet starts with a layout reference holding the drawing path and the original
            // LayoutName. It is placed after the last sheet found, inside that sheet's owner,
            // which is the set itself or a subset.
            AcSmSheet existingSheet = GetExistingSheetFromSheetSet(r, acSSSet);
            if (existingSheet == null)
            {
                AcSmAcDbLayoutReference layout = new AcSmAcDbLayoutReference();
                layout.InitNew(acSSDatabase);
                layout.SetFileName(r.DrawingPath);
                layout.SetName(r.LayoutName);
                existingSheet = acSSSet.ImportSheet(layout);
                //getting last sheet that is not subset and not actual sheet set
                IAcSmComponent lastSheet = GetSheets(acSSSet).LastOrDefault();
                if (lastSheet != null)
                {
                    switch (lastSheet.GetOwner())
                    {
                        case AcSmSheetSet _:
                            acSSSet.InsertComponentAfter(existingSheet, lastSheet);
                            lastSheet = existingSheet;
                            break;
                        case AcSmSubset _:
                            (lastSheet.GetOwner() as AcSmSubset).InsertComponentAfter(existingSheet, lastSheet);
                            lastSheet = existingSheet;
                            break;
                    }
                }
                else
                {
                    // With no sheets in the set yet, the new sheet is inserted with a null
                    // position.
                    acSSSet.InsertComponent(existingSheet, null);
                }
            }
            else
            {
                // An existing sheet keeps its current number, and the layout name is rebuilt from
                // that number and the name template.
                r.SanitizeLayoutName(existingSheet.GetNumber(), generalSettings.LayoutNameTemplate, acSSHandles);
            }
            // Name, number, layout name and title are written for new and existing sheets alike,
            // so the sheet always reflects the values held by the LayoutReference.
            existingSheet.SetDesc("URL=");
            existingSheet.SetName(r.LayoutNameDisplay);
            existingSheet.SetNumber(r.Number);
            existingSheet.GetLayout().SetName(r.LayoutNameDisplay);
            existingSheet.SetTitle(r.LayoutNameDisplay);
        }

        /// <summary>
        /// This method overwrites last number used in sheetset even for non auto numbered
        /// </summary>
        /// <param name="layouts"></param>
        void RecomputeSheetNumbers(List<LayoutReference> layouts, List<string> acSSHandles)
        {
            AcSmSheetSetMgr SSManager;
            AcSmDatabase acSSDatabase;
            AcSmSheetSet acSSSet;
            OpenSheetSetDatabase(generalSettings.SheetSetFileToUse, out SSManager, out acSSDatabase, out acSSSet);
            // New sheets are numbered on from the count of all sheets, so with 5 sheets the
            // first new layout becomes 6, the next 7.
            int index = GetSheetCount(acSSSet);
            // Reads the set without locking it and changes only the LayoutReference objects, never
            // the sheet set.
            try
            {
                foreach (var layout in layouts)
                {
                    AcSmSheet existingSheet = GetExistingSheetFromSheetSet(layout, acSSSet);
                    if (existingSheet != null)
                    {
                        layout.SanitizeLayoutName(existingSheet.GetNumber(), generalSettings.LayoutNameTemplate, acSSHandles);
                    }
                    else
                    {
                        // The pre-increment means the first new layout gets count + 1. Numbers are
                        // given in list order and are not checked against numbers that existing
                        // sheets already use.
                        layout.SanitizeLayoutName((++index).ToString(), generalSettings.LayoutNameTemplate, acSSHandles);
                    }
                }
            }
            finally
            {
                SSManager.Close(acSSDatabase);
            }
        }

        /// <summary>
        /// Return AcSmSheet that matches LayoutReference
        /// </summary>
        /// <param name="layout"></param>
        /// <param name="acSSSet"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AcSmSheet GetExistingSheetFromSheetSet(LayoutReference layout, AcSmSheetSet acSSSet) => GetSheets(acSSSet).FirstOrDefault(s => AreEqual(s, layout));

        /// <summary>
        /// Walks the enumerator depth-first and returns the first sheet that AreEqual accepts,
        /// searching a subset fully before moving on to later items. Next returns null at the end,
        /// which also ends the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AcSmSheet GetExistingSheetFromSheetSet(LayoutReference layout, IAcSmEnumComponent sheetSubSetIter)
        {
            AcSmSheet existingSheet = null;
            IAcSmComponent acSmSheetItem;
            do
            {
                acSmSheetItem = sheetSubSetIter.Next();
                AcSmSheet sheet = acSmSheetItem as AcSmSheet;
                if (sheet != null)
                {
                    AcSmAcDbLayoutReference ly = sheet.GetLayout();
                    if (AreEqual(sheet, layout))
                    {
                        return sheet;
                    }
                }
                else
                {
                    AcSmSubset sub = acSmSheetItem as AcSmSubset;
                    if (sub != null)
                    {
                        existingSheet = GetExistingSheetFromSheetSet(layout, sub.GetSheetEnumerator());
                        if (existingSheet != null)
                            return existingSheet;
                    }
                }
            }
            while (acSmSheetItem != null);


            return null;
        }

        /// <summary>
        /// Counts every sheet in the set, including those nested in subsets at any depth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int GetSheetCount(AcSmSheetSet acSSSet)
        {
            return GetSheetCount(acSSSet.GetSheetEnumerator());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int GetSheetCount(IAcSmEnumComponent sheetSetIter)
        {
            int count = 0;
            // Counting runs to the end of the enumeration; sheets inside subsets are counted
            // too.
            for (IAcSmComponent next = sheetSetIter.Next(); next != null; next = sheetSetIter.Next())
            {
                if (next is AcSmSheet)
                    count++;
                else if (next is AcSmSubset sub)
                    count += GetSheetCount(sub.GetSheetEnumerator());
            }
            return count;

        }
        /// <summary>
        /// Takes the file path as a parameter instead of reading generalSettings, so it can be
        /// called without an instance. It returns the file name of the set's new-sheet location.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNewSheetLocation(string sheetSetFileToUse)
        {
            AcSmSheetSetMgr SSManager;
            AcSmDatabase acSSDatabase;
            AcSmSheetSet acSSSet;

            OpenSheetSetDatabase(sheetSetFileToUse, out SSManager, out acSSDatabase, out acSSSet);
            string loc = acSSSet.GetNewSheetLocation().GetFileName();
            SSManager.Close(acSSDatabase);
            return loc;
        }

        /// <summary>
        /// The name comparison ignores case, so a property whose name differs from the configured
        /// flip-state attribute only by case still matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsMatchLineBlockRotateOrFlip(DynamicBlockReferenceProperty props)
        {
            return string.Equals(props.PropertyName, generalSettings.MatchlineBlockFlipStateAttribute, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
