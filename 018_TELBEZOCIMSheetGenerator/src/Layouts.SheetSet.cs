/*
 * Keeps an AutoCAD sheet set in step with generated layouts, and finds where matchline text sits
 * in a profile view. Each sheet set routine opens the database through _OpenSheetSet and closes it
 * through the returned manager when it is done. The routines that add, rename or remove sheets
 * also lock the database around those edits. Sheets are tied to a LayoutReference by IsMatch,
 * which compares the drawing's relative path and layout name, and _FindMatchingSheet applies that
 * test across _GetSheets. _AddLayoutsToSheetSet numbers layouts from the set,
 * _UpdateSheetSetWithNewLayouts creates or renames sheets and links neighbouring updated sheets,
 * and _RemoveExisting drops matching sheets.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Color = Autodesk.AutoCAD.Colors.Color;
using ACSMCOMPONENTS24Lib;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using AcPressurePipes = Autodesk.Civil.DatabaseServices.Pressure;
using AcCo = Autodesk.AutoCAD.Colors;
using AcDbEnt = Autodesk.AutoCAD.DatabaseServices.Entity;
using AcWin = Autodesk.AutoCAD.Windows;
using Keys = System.Windows.Forms.Keys;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace TELBEZO.CIM.SheetGenerator
{
    //All routines specific to Layouts and printing are here
    partial class Layouts : AddinHelper
    {
        //Get the Elevation (Z Value) of the top line at a given station on an alignment
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double CalculateMatchlineElevation(Transaction tr, Database dbCurrent, GeneralSettings genSet, Civil3DAlignment alCurrentCivil3D, ProfileViewProperties pvProperties,
            List<NamedDBObject> profiles, List<NamedDBObject> pipeNetworks, double station, bool clampElevation)
        {
            // Fallback height is half the view's elevation span, measured up from the bottom of
            // the view, and is used when no pipe part or profile supplies an elevation. For a
            // range of 100 to 140 this is 20.
            var matchLineTextY = pvProperties.ElevationRange.Length()/2;
            var elevationCollection = new List<double>();
            using (var acAlignment = tr.GetObject(pvProperties.Alignment, OpenMode.ForRead) as Alignment)
            {
                // The clamped station decides which part's station range contains the point, while
                // the pipe interpolation and profile lookup below use the unclamped station.
                var clampedStation = Math.Max(0, Math.Min(acAlignment.Length, station));
                if (genSet.MatchlineTextPipeNetworkNames.Count > 0)
                {
                    //Look for pipenetworks that match the network name list
                    foreach (var pn in genSet.MatchlineTextPipeNetworkNames)
                    {
                        // Only the first network in the supplied list with this exact,
                        // case-sensitive name is used, and names absent from the list are skipped.
                        var matchingPipeNetwork = pipeNetworks.FirstOrDefault(p => p.Name == pn);
                        //If found get the elevation of the part at the station along the alignment
                        if (matchingPipeNetwork != null)
                        {
                            // Every pipe network placement in the drawing is scanned, and the test
                            // below keeps parts of the matching network that are drawn in this
                            // profile view.
                            foreach (var pnPlace in SheetGenerator._GetPipeNetworkPlacements(dbCurrent))
                            {
                                using (var placement = tr.GetObject(pnPlace, OpenMode.ForRead) as ProfileViewPart)
                                {
                                    using (var part = tr.GetObject(placement.ModelPartId, OpenMode.ForRead) as Part)
                                    {
                                        if (part.NetworkId == matchingPipeNetwork.ObjectId && part.GetProfileViewsDisplayingMe().Contains(pvProperties.ViewOid))
                                        {
                                            double atStation;
                                            // The returned range holds the part's minimum and
                                            // maximum stations on this alignment; atStation is not
                                            // read afterwards.
                                            var curStationRange = SheetGenerator._GetStationsInOutForPipeNetwork(acAlignment, part, out atStation);
                                            // Inclusive test, so a station exactly at either end
                                            // of a part still matches.
                                            if (curStationRange.Min <= clampedStation && curStationRange.Max >= clampedStation)
                                            {
                                                var pipe = part as Pipe;
                                                if (pipe != null)
                                                {
                                                    // Linear interpolation between the pipe ends by
                                                    // station: the start is weighted by the distance to
                                                    // Max, the end by the distance from Min, and the sum
                                                    // is divided by the range length. With Min 100, Max
                                                    // 200 and station 150, each end gets weight 50, and
                                                    // dividing by 100 yields the midpoint, whose Z is
                                                    // taken.
                                                    var pipeStart = pipe.StartPoint;
                                                    pipeStart = pipeStart.MultiplyBy(curStationRange.Max - station);
                                                    var pipeEnd = pipe.EndPoint;
                                                    pipeEnd = pipeEnd.MultiplyBy((station - curStationRange.Min));
                                                    var intermediate = pipeStart.Add(pipeEnd.GetAsVector());
                                                    intermediate = intermediate.DivideBy(curStationRange.Max - curStationRange.Min);
                                                    elevationCollection.Add(intermediate.Z);
                                                }
                                                else
                                                {
                                                    var structure = part as Structure;
                                                    if (structure != null)
                                                    {
                                                        // A structure contributes the Z of its location
                                                        // wherever the station falls inside its range.
                                                        elevationCollection.Add(structure.Location.Z);
                                                    }    
                                                }
                                                // Stops scanning placements after the first part
                                                // whose range contains the station, so each listed
                                                // network name adds at most one elevation.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //Look for profiles that match the names in the list
                if (genSet.MatchlineTextProfileNames.Count > 0)
                {
                    foreach (var profileName in genSet.MatchlineTextProfileNames)
                    {
                        // Profiles are matched by exact name against the supplied list, and only
                        // profiles on this view's alignment are counted.
                        var foundName = profiles.FirstOrDefault(p => p.Name == profileName);
                        if (foundName != null)
                        {
                            using (var profile = tr.GetObject(foundName.ObjectId, OpenMode.ForRead) as Profile)
                            {
                                if (profile.AlignmentId.Equals(pvProperties.Alignment))
                                {
                                    try
                                    {
                                        // The station is converted to a distance along the Civil
                                        // 3D alignment before the profile is queried, and any
                                        // exception simply leaves this profile out of the average.
                                        elevationCollection.Add(profile.ElevationAt(alCurrentCivil3D.StationToDistance(station)));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //If found average all the elevation values found
            if (elevationCollection.Count > 0)
            {
                // Pipe and profile elevations are averaged with equal weight and made relative to
                // the view's bottom. Elevations 105 and 107 with a range minimum of 100 give 6.
                matchLineTextY = elevationCollection.Average() - pvProperties.ElevationRange.Min;
            }

            //If using absolute limiter, clamp the line between the profile view boundaries
            if (clampElevation)
            {
                // Keeps the height between 0 and the full span. With a span of 40, a height of -3
                // becomes 0 and 52 becomes 40.
                matchLineTextY = Math.Max(0, Math.Min(matchLineTextY, pvProperties.ElevationRange.Length()));
            }

            //Return the results
            return matchLineTextY;
        }

        //Send a command to the current document
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _SendCommand(string command)
        {
            // Both strings are queued with activate set to true and echo off. Queued text runs
            // once AutoCAD next processes input, not before this method returns.
            docCurrent.SendStringToExecute("", true, false, false);
            docCurrent.SendStringToExecute(command + "", true, false, false);
        }

        //Connect to a sheet set file
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void _OpenSheetSet(string sheetSetPath, out AcSmSheetSetMgr sheetSetMgr, out AcSmDatabase acSmDatabase, out AcSmSheetSet acSmSheetSet)
        {
            // A new manager is created on each call. The caller owns the returned manager and
            // database and must call sheetSetMgr.Close(acSmDatabase) when finished, which the
            // callers here do in a finally block or right after use.
            sheetSetMgr = new AcSmSheetSetMgr();
            acSmDatabase = sheetSetMgr.OpenDatabase(sheetSetPath, false);
            acSmSheetSet = acSmDatabase.GetSheetSet();
        }

        //Get the handles of the sheet set and all of its sheets
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<string> _GetSheetSetHandles(AcSmSheetSet acSmSheetSet)
        {
            // The sheet set's own handle is always first, followed by one handle per sheet in
            // enumeration order.
            var handles = new List<string> { acSmSheetSet.GetObjectId().GetHandle() };
            handles.AddRange(_GetSheets(acSmSheetSet).Select(s => s.GetObjectId().GetHandle()));
            return handles;
        }

        //Get the handle of a sheet set component
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string _GetHandle(IAcSmComponent component)
        {
            return component.GetObjectId().GetHandle();
        }

        //Add Drawings to the sheetset
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _UpdateSheetSetWithNewLayouts(List<LayoutReference> layoutsToUse, List<string> bookmarksToSet)
        {
            //Connect to sheet set
            _OpenSheetSet(generalSettings.SheetSetFileToUse, out var sheetSetMgr, out var acSmDatabase, out var acSmSheetSet);

            // The outer finally closes the database even if locking, replacing or linking throws.
            try
            {
                //WRITE LOCK DB
                try
                {
                    // The lock covers only the sheet edits and is released in the inner finally.
                    // The adjacency pass below therefore runs unlocked and only reads sheets while
                    // it writes to the LayoutReference objects.
                    acSmDatabase.LockDb(acSmDatabase);
                    //Start loop through layouts
                    foreach (var lr in layoutsToUse)
                    {
                        // Each layout either gets a new sheet appended at the end of the set or
                        // has its existing sheet renamed and renumbered.
                        _ReplaceLayoutOnSheet(lr, bookmarksToSet, sheetSetMgr, acSmDatabase, acSmSheetSet);
                    }
                }
                finally
                {
                    //UNLOCK DB
                    acSmDatabase.UnlockDb(acSmDatabase, true);
                }

                //Update the adjacent sheets
                LayoutReference prevLr = null;
                // prevLr and prevAInfo hold the last updated layout seen so far; sheets that are
                // not in layoutsToUse never replace them.
                AdjacentSheetInfo prevAInfo = null;

                // Walks sheets in set order and links each updated layout to the nearest updated
                // layouts before and after it. For sheets A, X, B where only A and B are in
                // layoutsToUse, A.NextSheet becomes B and B.PreviousSheet becomes A, and X is
                // ignored.
                foreach (var sheet in _GetSheets(acSmSheetSet))
                {
                    var layout = sheet.GetLayout();
                    var curLr = layoutsToUse.FirstOrDefault(lr => {
                        // This match uses the same relative path and layout name test as IsMatch.
                        return IsMatch(sheet, lr);
                    });
                    // Built for every sheet, but kept only when the sheet belongs to an updated
                    // layout.
                    var aInfo = new AdjacentSheetInfo(sheet.GetObjectId().GetHandle(), layout.GetFileName(), layout.GetName());

                    //If this layout is being updated
                    if (curLr != null)
                    {
                        curLr.SheetSetHandle = acSmSheetSet.GetObjectId().GetHandle();
                        // Links are reset first, so the first updated sheet keeps a null
                        // PreviousSheet and the last keeps a null NextSheet.
                        curLr.PreviousSheet = null;
                        curLr.ThisSheet = aInfo;
                        curLr.NextSheet = null;

                        if (prevLr != null)
                        {
                            curLr.PreviousSheet = prevAInfo;
                            // Back-fills the previous layout's forward link now that its successor
                            // is known.
                            prevLr.NextSheet = aInfo;
                        }

                        prevLr = curLr;
                        prevAInfo = aInfo;
                    }
                }
            }
            finally
            {
                //FREE RESOURCES
                sheetSetMgr.Close(acSmDatabase);
            }
        }

        //Remove the sheets matching the specified layouts from the sheet set
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _RemoveExisting(List<LayoutReference> loadedLayouts)
        {
            //Connect to sheet set
            _OpenSheetSet(generalSettings.SheetSetFileToUse, out var sheetSetMgr, out var acSmDatabase, out var acSmSheetSet);

            //WRITE LOCK DB
            try
            {
                acSmDatabase.LockDb(acSmDatabase);
                //Start loop through layouts
                foreach (var lr in loadedLayouts)
                {
                    // Only the first sheet matching each layout is removed, and layouts with no
                    // sheet are skipped without error.
                    var matchingSheet = _FindMatchingSheet(lr, acSmSheetSet);
                    if (matchingSheet != null)
                    {
                        acSmSheetSet.RemoveSheet(matchingSheet);
                    }
                }
            }
            finally
            {
                //UNLOCK DB
                acSmDatabase.UnlockDb(acSmDatabase, true);
                //FREE RESOURCES
                sheetSetMgr.Close(acSmDatabase);
            }
        }

        //Returns if the Sheet handle info matches the LayoutReference info.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsMatch(AcSmSheet sheet, LayoutReference lr)
        {
            var title = sheet.GetTitle();
            var currentSheetLayoutName = sheet.GetLayout().GetName();
            var currentSheetFileName = sheet.GetLayout().GetFileName();
            // A sheet matches when its drawing file equals the layout's relative path and its
            // layout name equals either UpdatedLayout or the abstract name, all ignoring case. New
            // sheets start with UpdatedLayout as their layout name and are then given the abstract
            // name, so either name can be on a sheet.
            return String.Equals(lr.GetRelativePath(), currentSheetFileName, StringComparison.InvariantCultureIgnoreCase) &&
                   (String.Equals(lr.UpdatedLayout, currentSheetLayoutName, StringComparison.InvariantCultureIgnoreCase) ||
                    (String.Equals(lr.GetLayoutAbstract(), currentSheetLayoutName, StringComparison.InvariantCultureIgnoreCase)));
        }

        //Add or update the sheet in the sheetset
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _ReplaceLayoutOnSheet(LayoutReference layout, List<string> bookmarksToSet, AcSmSheetSetMgr sheetSetMgr, AcSmDatabase acSmDatabase, AcSmSheetSet acSmSheetSet)
        {
            //Try to find a sheet that matches the layout
            var matchingSheet = _FindMatchingSheet(layout, acSmSheetSet);

            if (matchingSheet == null)
            {
                //Create a new AcSmAcDbLayoutReference
                var newLayout = (AcSmAcDbLayoutReference)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{96490036-3C8E-11D4-83F4-00C04F797DDC}")));
                newLayout.InitNew(acSmDatabase);
                newLayout.SetFileName(layout.GetRelativePath());
                newLayout.SetName(layout.UpdatedLayout);

                //Add a new sheet to the subset
                matchingSheet = acSmSheetSet.ImportSheet(newLayout);
                //move the new sheet to the end
                var lastSheet = _GetSheets(acSmSheetSet).LastOrDefault();
                // Finds the current last sheet across subsets and inserts the imported sheet after
                // it, in whichever container owns that sheet, the set itself or a subset.
                if (lastSheet != null)
                {
                    var lastOwner = lastSheet.GetOwner();
                    if (lastOwner is AcSmSheetSet)
                    {
                        acSmSheetSet.InsertComponentAfter(matchingSheet, lastSheet);
                    }
                    else if(lastOwner is AcSmSubset ownerSubset)
                    {
                        ownerSubset.InsertComponentAfter(matchingSheet, lastSheet);
                    }
                }
                else
                {
                    // When no sheet is found, the new sheet is inserted at the top of the set.
                    acSmSheetSet.InsertComponent(matchingSheet, null);
                }
            }
            else
            {
                //Update the layout name from the sheet number
                layout.SetSheetNumberToBookmarkNumber(matchingSheet.GetNumber(), generalSettings.LayoutNameTemplate, bookmarksToSet);
            }

            // Runs for new and existing sheets alike. The sheet name, the layout name and the
            // title all take the abstract name, and the sheet number comes from layout.Number.
            matchingSheet.SetDesc("Replaced by CIMSheetGenerator");
            matchingSheet.SetName(layout.GetLayoutAbstract());
            matchingSheet.SetNumber(layout.Number);
            matchingSheet.GetLayout().SetName(layout.GetLayoutAbstract());
            matchingSheet.SetTitle(layout.GetLayoutAbstract());
        }

        //Number the layouts from the sheets in the sheetset
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _AddLayoutsToSheetSet(List<LayoutReference> updatedLayouts, List<string> bookmarksToSet)
        {
            //Connect To sheetset
            _OpenSheetSet(generalSettings.SheetSetFileToUse, out var sheetSetMgr, out var acSmDatabase, out var acSmSheetSet);
            // Sheets not yet in the set are numbered on from the count of sheets already there.
            // With 12 sheets and two unmatched layouts, those get 13 and 14, while matched layouts
            // keep their sheet's number. The set is only read here, so the database is not locked.
            var startingSheetNumber = _CountPublishableSheets(acSmSheetSet);

            //Start loop through layouts
            try
            {
                foreach (var lr in updatedLayouts)
                {
                    //Try to find an existing bookmark
                    var matchingSheet = _FindMatchingSheet(lr, acSmSheetSet);
                    string currentSheetNumber;

                    if (matchingSheet != null)
                    {
                        //Found existing bookmark, get its number
                        currentSheetNumber = matchingSheet.GetNumber();
                    }
                    else
                    {
                        //Create bookmark page number
                        currentSheetNumber = (++startingSheetNumber).ToString();
                    }

                    //Update layout name, and bookmark
                    lr.SetSheetNumberToBookmarkNumber(currentSheetNumber, generalSettings.LayoutNameTemplate, bookmarksToSet);
                }
            }
            finally
            {
                //FREE RESOURCES
                sheetSetMgr.Close(acSmDatabase);
            }
        }

        //Find a sheet matching a specific layout
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static AcSmSheet _FindMatchingSheet(LayoutReference layout, AcSmSheetSet acSmSheetSet)
        {
            // Returns the first sheet in _GetSheets order that passes IsMatch, or null when none
            // does.
            return _GetSheets(acSmSheetSet).FirstOrDefault(sheet =>
            {
                return IsMatch(sheet, layout);
            });
        }

        //Recursively search a sheet subset for a matching sheet
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static AcSmSheet _RecurseSubsetFindMatchingSheet(LayoutReference item, IAcSmEnumComponent enumComp)
        {
            // Depth-first scan: sheets are tested in order, and each subset is searched fully
            // through its own enumerator before the scan moves on. Returns null when nothing
            // matches.
            for (var curObj = enumComp.Next(); curObj != null; curObj = enumComp.Next())
            {
                if (curObj is AcSmSheet curSheet)
                {
                    curSheet.GetLayout();
                    if (!IsMatch(curSheet, item)) continue;
                    return curSheet;
                }

                if (!(curObj is AcSmSubset curSubset)) continue;
                var subSheet = _RecurseSubsetFindMatchingSheet(item, curSubset.GetSheetEnumerator());
                if (subSheet != null) return subSheet;
            }
            return null;
        }

        //Count the number of sheets currently in the sheet set
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int _CountPublishableSheets(AcSmSheetSet curSheetSet)
        {
            var ret = 0;
            //Start enumerator on sheetset
            var sheetEnumerator = curSheetSet.GetSheetEnumerator();
            // Other component types are passed over, and the loop ends only when Next returns
            // null.
            while (true)
            {
                var obj = sheetEnumerator.Next();
                // Counting ends when the enumerator is exhausted. Sheets inside subsets are
                // counted too.
                if (obj is AcSmSheet)
                {
                    ret++;
                }
                else if (obj is AcSmSubset subset)
                {
                    ret += _GetSheetsIterator(subset.GetSheetEnumerator()).Count();
                }
                else if (obj == null)
                {
                    break;
                }
            }
            return ret;
        }

        //Get the file name of the new sheet location of a sheetset file
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetActiveSheetSetHandle(string sheetSetPath)
        {
            _OpenSheetSet(sheetSetPath, out var sheetSetMgr, out var acSmDatabase, out var acSmSheetSet);
            // Despite the method name, the result is the file name stored as the set's location
            // for new sheets. The manager is closed before returning.
            var ret = acSmSheetSet.GetNewSheetLocation().GetFileName();
            sheetSetMgr.Close(acSmDatabase);
            return ret;
        }

        //Check whether a dynamic block property is the matchline flip state property
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool _IsMatchlineVisibilityPropertyMatch(DynamicBlockReferenceProperty property)
        {
            // Compares the property name with the configured flip-state attribute name, ignoring
            // case.
            return String.Equals(property.PropertyName, generalSettings.MatchlineBlockFlipStateAttribute, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the sheets.
        /// </summary>
        /// <param name="sheetSet">The sheet set.</param>
        /// <returns>the sheets</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IEnumerable<AcSmSheet> _GetSheets(IAcSmSheetSet sheetSet)
        {
            // Enumeration is handed to _GetSheetsIterator over the set's sheet enumerator, the
            // same helper _CountPublishableSheets uses for subsets.
            return _GetSheetsIterator(sheetSet.GetSheetEnumerator());
        }
    }
}
