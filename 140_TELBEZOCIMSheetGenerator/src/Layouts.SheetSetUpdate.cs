/*
 * Creates or updates paper-space layouts for a Civil 3D alignment, and holds the helpers that
 * process uses. CreateUpdateLayouts resolves the alignment and gathers the names of layouts that
 * ExistingAutoCADLayouts finds. It then builds and numbers layout references and creates every
 * layout inside one transaction under a document lock. Only after a successful run does it queue
 * sheet set commands. The remaining helpers find a layout by name, fill and check sheet-name
 * templates, derive a profile view vertical offset from pipe network and profile elevations, and
 * open a sheet set database through COM to list its sheets' handles.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using ACSMCOMPONENTS23Lib;
using System.IO;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// Reports progress as 1 at the start, then 10 to 90 across the layouts, then 100. It
        /// returns a ProcessResult rather than throwing for failures inside the main block. If the
        /// alignment named in the settings is not found, nothing is built, yet the result stays
        /// successful, so the sheet set commands at the end still run.
        /// </summary>
        internal ProcessResult CreateUpdateLayouts(List<AutoCADLayoutBase> createupdatelayoutsettingslist)
        {
            // The call is refused outright unless the Update flag is set, before any status is
            // raised.
            if (!Update)
            {
                throw new InvalidOperationException(HandleValidationError.HandleErrorLog(6798));
            }
            RaiseStatusUpdate(1);
            ProcessResult pr = new ProcessResult(true, _ActiveDocument.Editor);
            // The settings object is cast here once and later handed to each layout reference when
            // its viewports and matchlines are gathered.
            UpdateLayoutsSettings updatesettings = UpdateLayoutsSettingsData as UpdateLayoutsSettings;
            try
            {


                Civil3DAlignment SelectedAlignment = SheetGenerator.GetCivil3DAlignment(_ActiveDocument.Database, UpdateLayoutsSettingsData.AlignmentName);
                if (SelectedAlignment != null)
                {
                    DocumentData ddata = GetDocumentData(_ActiveDocument, _ActiveDocument.Name, SelectedAlignment);

                    // Only the layout names are kept from the scan of existing layouts. They are
                    // passed to the first two numbering passes below.
                    List<string> blocklayoutnames = ExistingAutoCADLayouts(_ActiveDocument.Database, GeneralSettingsData.PlanPrintAreaBlockName,
                        GeneralSettingsData.ProfilePrintAreaBlockName).Select(r => r.AcadLayoutName).ToList();

                    // The document is locked for the whole build, and all layouts share one
                    // transaction. An exception before Commit leaves the transaction disposed
                    // uncommitted, so none of the layouts from this call are kept.
                    using (_ActiveDocument.LockDocument())
                    {
                        using (Transaction LayoutTransaction = _ActiveDocument.TransactionManager.StartTransaction())
                        {
                            //
                            // create list of layout reference
                            //
                            List<LayoutReference> layoutreferencelist = GetLayoutReferences(createupdatelayoutsettingslist, ddata.ReferencePlanProfileViewHandle, ddata.UpdateProfileViewHandle, SelectedAlignment);
                            // The three numbering passes run in this order on the same reference
                            // list, before any layout is created from it.
                            SetLayoutLayoutNumbers1(layoutreferencelist, blocklayoutnames);
                            SetLayoutBlockLayoutNumbers2(layoutreferencelist, blocklayoutnames);
                            SetLayoutBlockNumbers3(layoutreferencelist);
                            int ii = 0;
                            foreach (var lr in layoutreferencelist)
                            {
                                // Each layout gets two informational messages, one naming it and
                                // one at level 1, before its viewports are collected and the
                                // layout is built.
                                pr.AddMessage(MessageType.Information, string.Format(HandleValidationError.HandleErrorLog(6910), lr.LayoutName), 0);
                                List<SheetGeneratorPolyline> allviewports = lr.GetViewPortsAndMatchlines(ddata.ReferencePlanProfileViewHandle, ddata.UpdateProfileViewHandle,
                                    updatesettings);
                                pr.AddMessage(MessageType.Information, HandleValidationError.HandleErrorLog(6954), 1);
                                CreateLayout(LayoutTransaction, ddata, lr, allviewports, lr.MyPlan, pr);
                                // Integer arithmetic keeps progress between 10 and 90. For
                                // example, with 3 references the values are 10+80*1/3=36, then 63,
                                // then 90. With an empty list the loop never runs, so no division
                                // by zero occurs.
                                RaiseStatusUpdate(10 + 80 * (++ii) / layoutreferencelist.Count);
                            }
                            LayoutTransaction.Commit();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions of type IntentionalException are shown to the user, and all others
                // are logged. In both cases the result is marked failed, and the exception text is
                // appended to an error message.
                if (ex is IntentionalException)
                {
                    Common.ShowMessage(ex.Message, true);
                }
                else
                {
                    Common.LogErrorMessage(ex, HandleValidationError.HandleErrorLog(6016));
                }
                pr.IsSuccessful = false;
                pr.AddMessage(MessageType.Error, HandleValidationError.HandleErrorLog(5660) + ex.Message, 0);
            }
            if (pr.IsSuccessful && pr.IsSuccessful)
            {
                // The sheet set update and the two success messages happen only when no exception
                // was caught above.
                UpdateSheetSetDwt(GeneralSettingsData.SheetSetFile);
                pr.AddMessage(MessageType.Success, HandleValidationError.HandleErrorLog(6070), 0);
                pr.AddMessage(MessageType.Success, HandleValidationError.HandleErrorLog(6108), 0);
            }
            RaiseStatusUpdate(100);
            return pr;
        }

        /// <summary>
        /// Queues two command strings on the document's command line. The second one starts with
        /// the sheet set file path passed in. SendStringToExecute queues the text to run after the
        /// current command, so the commands have not run yet when this method returns.
        /// </summary>
        private void UpdateSheetSetDwt(string p)
        {
            _ActiveDocument.SendStringToExecute(HandleValidationError.HandleErrorLog(7042), true, false, false);
            _ActiveDocument.SendStringToExecute(p + HandleValidationError.HandleErrorLog(7074), true, false, false);
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        #region utkilities
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        internal static List<AutoCADLayout> ExistingAutoCADLayouts(Database _dbv, string blockname, string profileblockname)
        {
            // Returns one AutoCADLayout per paper layout. Each holds up to two station ranges with
            // display names, taken from the first two entities in that layout that carry sheet
            // generator data for an existing alignment.
            List<AutoCADLayout> rval = new List<AutoCADLayout>();
            List<SheetGeneratorBlockReference> profilehandles = SheetGenerator.EnumerateBlockReferences(_dbv, SheetGeneratorEntityType.PlanPrintAreaBlock,
                ObjectHostStatus.All, blockname, "").ToList();
            List<SheetGeneratorBlockReference> planhandles = SheetGenerator.EnumerateBlockReferences(_dbv, SheetGeneratorEntityType.ProfilePrintAreaBlock,
                ObjectHostStatus.All, profileblockname, "").ToList();
            using (Transaction AcTrans = _dbv.TransactionManager.StartTransaction())
            {
                // The model viewshape polylines are read once per call and searched for every
                // tagged entity below.
                List<SheetGeneratorPolyline> all_modelviewshapes = SheetGenerator.EnumeratePolylines(_dbv, SheetGeneratorEntityType.ModelViewshape,
                    ObjectHostStatus.All) as List<SheetGeneratorPolyline>;
                // The dictionary entry keys are the layout names, and the Model entry is left out.
                foreach (DBDictionaryEntry dbentry in GetLayoutDictionary(_dbv, AcTrans))
                {
                    // skip model layout
                    if (!dbentry.Key.Equals(@"Model"))
                    {
                        ClosedRange LayoutRange = new ClosedRange();
                        ClosedRange LayoutRange2 = new ClosedRange();
                        string layoutRangeName = string.Empty;
                        string layoutRangeName2 = string.Empty;
                        Layout oLayout = AcTrans.GetObject(dbentry.Value, OpenMode.ForRead) as Layout;
                        using (oLayout)
                        {
                            BlockTableRecord blktblrecord = AcTrans.GetObject(oLayout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord;
                            using (blktblrecord)
                            {
                                foreach (ObjectId oid in EnumerateBlockTableRecord(AcTrans, blktblrecord))
                                {
                                    // Entities without sheet generator data, or whose alignment
                                    // handle no longer resolves to an alignment, add no range.
                                    SheetGeneratorEntityData boxdata = SheetGenerator.ReadEntityData(oid, _dbv, AcTrans) as SheetGeneratorEntityData;
                                    if (boxdata != null)
                                    {
                                        Civil3DAlignment mycivilalignment = SheetGenerator.GetCivil3DAlignment(_dbv, boxdata.AlignmentHandle);
                                        if (mycivilalignment != null)
                                        {
                                            ClosedRange myrange = new ClosedRange();
                                            string myrangename = string.Empty;
                                            // This looks for the model viewshape polyline whose
                                            // handle value equals the profile view handle stored
                                            // on the entity.
                                            SheetGeneratorPolyline ef = all_modelviewshapes.FirstOrDefault((modelp) =>
                                            {
                                                ObjectId handle = modelp.PolyLineId();
                                                Handle h = handle.Handle;
                                                return h.Value == boxdata.ProfileViewHandle;
                                            });
                                            bool foundmodelpoly = false;
                                            // check modelpoly first
                                            if (ef != null && ef.SqPoly_PointWithinPolyLineOrAreaWithinMatchline(_dbv, mycivilalignment, profilehandles, planhandles))
                                            {
                                                ObjectId poid = ef.PolyLineId();
                                                Handle ph = poid.Handle;
                                                if (ph.Value == boxdata.ProfileViewHandle)
                                                {
                                                    myrangename = ef.PolyLineLayoutName();
                                                    myrange = ef.PolyLineOrAreaMatchlineRange();
                                                    foundmodelpoly = true;
                                                }
                                            }
                                            if (!foundmodelpoly)
                                            {
                                                // find an existng box
                                                ViewportGeometry ftp = SheetGenerator.ViewportGeometry(oid, _dbv, AcTrans);
                                                if (ftp != null)
                                                {
                                                    myrange = mycivilalignment.ClosedRange(new ClosedRange(ftp.StationStart, ftp.StationEnd));
                                                    if (myrange.ClosedRangeIsValid())
                                                    {
                                                        myrangename = string.Format(HandleValidationError.HandleErrorLog(6996), mycivilalignment.StationValueFormatted(myrange.Start, true, null),
                                                            mycivilalignment.StationValueFormatted(myrange.End, true, null));
                                                    }
                                                }
                                            }
                                            // Entities that produced no name are skipped. The
                                            // first named range fills the first slot, and the
                                            // second fills the second slot and ends the scan of
                                            // this layout's entities.
                                            if (!string.IsNullOrEmpty(myrangename))
                                            {
                                                if (string.IsNullOrEmpty(layoutRangeName))
                                                {
                                                    LayoutRange = myrange;
                                                    layoutRangeName = myrangename;
                                                }
                                                else
                                                {
                                                    LayoutRange2 = myrange;
                                                    layoutRangeName2 = myrangename;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // A layout is added even when no range was found, in which case both names
                        // are empty and both ranges are default.
                        rval.Add(new AutoCADLayout(dbentry.Key, LayoutRange, layoutRangeName, LayoutRange2, layoutRangeName2));
                    }
                }
                AcTrans.Commit();
            }
            // The result is ordered by LayoutKeyLocation rather than by the order of the layout
            // dictionary.
            return rval.OrderBy(a => a.LayoutKeyLocation).ToList();
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        internal static ObjectId ExistingAutoCADLayoutObjectID(Database _dbv, string selectedlayoutname)
        {
            // Returns ObjectId.Null when no layout matches. Names are compared ignoring case with
            // invariant culture, and the first match wins.
            ObjectId layoutid = ObjectId.Null;
            using (Transaction AcTrans = _dbv.TransactionManager.StartTransaction())
            {
                foreach (DBDictionaryEntry dbentry in GetLayoutDictionary(_dbv, AcTrans))
                {
                    if (string.Equals(dbentry.Key, selectedlayoutname, StringComparison.InvariantCultureIgnoreCase))
                    {
                        layoutid = dbentry.Value;
                        break;

                    }
                }
                AcTrans.Commit();
            }
            return layoutid;
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        private static DBDictionary GetLayoutDictionary(Database _dbv, Transaction AcTrans)
        {
            // Opens the layout dictionary read-only inside the caller's transaction, so the caller
            // owns and commits that transaction.
            return AcTrans.GetObject(_dbv.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        internal static string ReplaceAllSheetNameStrings(string inputString, string alignmentName, string sheetNumberString, string PlanSheetNumberString,
            string profileSheetNumberString, string layoutName, string layoutFWB)
        {
            // Replacements run in the order written, so a replacement value that itself contains a
            // later token is replaced again. For example, an alignment name containing
            // "[LayoutName]" would receive the layout name.
            return inputString.Replace(@"[AlignmentName]", alignmentName).Replace(@"[SheetNumber]", sheetNumberString).Replace(@"[PlanSheetNumber]", PlanSheetNumberString).
                Replace(@"[ProfileSheetNumber]", profileSheetNumberString).Replace(@"[LayoutName]", layoutName).Replace(@"[LayoutFWB]", layoutFWB);
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        internal static bool ValidStringForFwb(string inputString, bool ispage)
        {
            // Fills the template with test values: an empty alignment name, "2" or the literal
            // "[SheetNumber]" as the sheet number depending on ispage, empty plan, profile and
            // layout names, and "P" for FWB. For example, "[AlignmentName]" alone becomes empty
            // and fails, while "Sheet [SheetNumber]" with ispage becomes "Sheet 2" and passes.
            string testString = ReplaceAllSheetNameStrings(inputString, string.Empty, ispage ? @"2" : @"[SheetNumber]", "", "", "", "P");
            if (string.IsNullOrWhiteSpace(testString))
            {
                return false;
            }
            // The filled string fails if it contains any character that Path reports as invalid in
            // a file name.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                if (string.IsNullOrWhiteSpace(testString) || testString.Contains(c))
                {
                    return false;
                }
            }
            return true;
        }

        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        private static double GetProfileVerticalOffset(Transaction AcTrans, Database dbv, GeneralSettings gs, Civil3DAlignment calignment,
            ProfileViewProperties selectedprofileviewproperties, List<NamedDBObject> AllProfileNames, List<NamedDBObject> AllPipeNetworkObjectNames,
            double rangestart, bool limitoffset)
        {

            // Half of the overall profile view height is the default offset, used when no
            // elevation is collected below.
            double voffset = selectedprofileviewproperties.ViewFramePropertiesObject.OverallProfileViewHeight() / 2.0;
            List<double> allelevatrionvalues = new List<double>();
            using (Autodesk.Civil.DatabaseServices.Alignment alig = AcTrans.GetObject(selectedprofileviewproperties.AlignmentObjectId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment)
            {
                // The station is clamped to the alignment length for the coverage test. For
                // example, with a length of 500 and rangestart 620, parts are tested at 500. The
                // interpolation below still uses the unclamped rangestart.
                double range = Math.Max(0.0, Math.Min(alig.Length, rangestart));
                if (gs.MatchlineTextPipeNetworkNames.Count > 0)
                {
                    // Each configured pipe network contributes at most one elevation. It comes
                    // from the first part in that network that is shown in the selected profile
                    // view and spans the clamped station.
                    foreach (string networkname in gs.MatchlineTextPipeNetworkNames)
                    {
                        var matchingPipeNetwork = AllPipeNetworkObjectNames.FirstOrDefault(r => r.ArcObjectName == networkname);
                        if (matchingPipeNetwork != null)
                        {
                            foreach (ObjectId pvid in SheetGenerator.ProfileViewPartObjectIds(dbv))
                            {
                                using (Autodesk.Civil.DatabaseServices.ProfileViewPart pvp = AcTrans.GetObject(pvid, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileViewPart)
                                {
                                    using (Autodesk.Civil.DatabaseServices.Part part = AcTrans.GetObject(pvp.ModelPartId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part)
                                    {
                                        //
                                        // PART MUST BE ON THIS SPECIFIC PROFILE
                                        //
                                        if (part.NetworkId == matchingPipeNetwork.DBObjectId && part.GetProfileViewsDisplayingMe().Contains(selectedprofileviewproperties.DBObjectId))
                                        {
                                            ClosedRange pvpstartend;
                                            double sl;
                                            pvpstartend = SheetGenerator.PartStationStartStationEnd(alig, part, out sl);
                                            // The part's start and end stations along the
                                            // alignment must enclose the clamped station.
                                            if (pvpstartend.Start <= range && pvpstartend.End >= range)
                                            {
                                                Autodesk.Civil.DatabaseServices.Pipe pipe = part as Autodesk.Civil.DatabaseServices.Pipe;
                                                if (pipe != null)
                                                {
                                                    // Linear interpolation between the pipe's end
                                                    // points, weighted by distance to the opposite end,
                                                    // taking Z. For example, a span from 100 to 200 with
                                                    // rangestart 150 weights both points by 50 and
                                                    // divides by 100, giving the average of their Z
                                                    // values.
                                                    allelevatrionvalues.Add(pipe.StartPoint.MultiplyBy(pvpstartend.End - rangestart)
                                                        .Add(pipe.EndPoint.MultiplyBy(rangestart - pvpstartend.Start).GetAsVector()).DivideBy(pvpstartend.End - pvpstartend.Start).Z);

                                                    break;
                                                }
                                                Autodesk.Civil.DatabaseServices.Structure structure = part as Autodesk.Civil.DatabaseServices.Structure;
                                                if (structure != null)
                                                {
                                                    allelevatrionvalues.Add(structure.Location.Z);
                                                }
                                                // A covering part ends the search for this network
                                                // even if it is neither a pipe nor a structure, in
                                                // which case it adds no value.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (gs.MatchlineTextProfileNames.Count > 0)
                {
                    foreach (string profilename in gs.MatchlineTextProfileNames)
                    {
                        NamedDBObject pdbo = AllProfileNames.FirstOrDefault(r => r.ArcObjectName == profilename);
                        if (pdbo != null)
                        {
                            using (Autodesk.Civil.DatabaseServices.Profile profobj = AcTrans.GetObject(pdbo.DBObjectId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile)
                            {
                                // Only profiles on the profile view's own alignment are sampled.
                                // Any exception from the elevation lookup is ignored, and that
                                // profile then adds no value.
                                if (profobj.AlignmentId.Equals(selectedprofileviewproperties.AlignmentObjectId))
                                {
                                    try
                                    {
                                        allelevatrionvalues.Add(profobj.ElevationAt(calignment.StationToAlignmentStation(rangestart)));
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
            if (allelevatrionvalues.Count > 0)
            {
                // The offset becomes the mean of all collected elevations minus the view frame's
                // Start. For example, elevations 102 and 106 with Start 90 give 14.
                voffset = allelevatrionvalues.Average() - selectedprofileviewproperties.ViewFramePropertiesObject.Start;
            }
            if (limitoffset)
            {
                // When limiting is requested, the offset is clamped to the range from 0 to the
                // overall view height. For example, with a height of 40, an offset of 55 becomes
                // 40 and an offset of -3 becomes 0.
                voffset = Math.Max(0.0, Math.Min(voffset, selectedprofileviewproperties.ViewFramePropertiesObject.OverallProfileViewHeight()));
            }
            return voffset;
        }
        #endregion
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        #region table stuff
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        private static void ReadSheetSet(string SheetSetFile, out AcSmSheetSetMgr myacadsheetsetmgr, out AcSmDatabase mysheetsetdbase, out AcSmSheetSet mysheetset)
        {
            // Creates the sheet set manager COM object from its class ID, opens the given sheet
            // set file, and returns the manager, database and sheet set through out parameters.
            myacadsheetsetmgr = (AcSmSheetSetMgr)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(@"A5D6CC18-E44F-4dd2-A442-4F5DEA878A9C")));
            mysheetsetdbase = myacadsheetsetmgr.OpenDatabase(SheetSetFile, false);
            mysheetset = mysheetsetdbase.GetSheetSet();
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        private static List<string> GetChildrenHandles(AcSmSheetSet ss)
        {
            // The list starts with the sheet set's own handle, followed by the handle of each
            // sheet in enumeration order.
            List<string> allhandle = new List<string> { ss.GetObjectId().GetHandle() };
            allhandle.AddRange(GetSheetEnumerator(ss).Select(GetSheetHandle));
            return allhandle;
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        private static string GetSheetHandle(IAcSmComponent s)
        {
            return s.GetObjectId().GetHandle();
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        private static IEnumerable<AcSmSheet> GetSheetEnumerator(IAcSmSheetSet ss)
        {
            // A new COM enumerator is requested on each call, and it is only advanced as the
            // caller iterates.
            return ToIEnumerable(ss.GetSheetEnumerator());
        }
        //
        ///////////////////////////////////////////////////////////////////////////////////////////
        //
        private static IEnumerable<AcSmSheet> ToIEnumerable(IAcSmEnumComponent e)
        {
            IAcSmComponent component;
            // Enumeration ends when Next returns null; only components that are sheets are
            // returned, and other components are skipped.
            while ((component = e.Next()) != null)
            {
                AcSmSheet sheet = component as AcSmSheet;
                if (sheet != null)
                    yield return sheet;
            }
        }
        #endregion
    }
}
