/*
 * Builds sheet set sheets from paper space layouts of drawings, and reads those layouts back.
 * GenerateSiteLayouts groups the requested layouts by drawing path and opens each drawing once.
 * Inside one locked transaction per drawing it builds site layout references, adds the sheet set
 * hierarchy and creates the sheets, then runs the per-layout pipeline operations. The sheet set
 * path is kept in the shared SheetSetFileToUse value, which CreateSheetsInSheetSet and the final
 * open step read. Layout readers match layout entities against model viewshape polylines to take a
 * plot settings name from the first attribute of the matching block reference. The sheet set
 * helpers open the set through COM and walk its sheets, including those in subsets.
 */
#pragma warning disable 1591

using ACSMCOMPONENTS24Lib;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ProcessResult GenerateSiteLayouts(
            List<System.Tuple<string, AutoCADLayoutBase>> layouts,
            PlanGroup form,
            bool autoSave = false,
            string sheetSetFilename = "")
        {
            // Guard: when the base Update flag is false the call throws before any progress is
            // reported or any drawing is opened.
            if (!base.Update) {
                throw new InvalidOperationException(StringsA.Get(7554));
            }
            // Progress runs 1 at the start, 10 to 90 across the layouts of each drawing, and 100
            // at the end.
            ReportProgress(1);
            // The result starts as passed; only the catch below turns it to failed.
            ProcessResult processResult = new ProcessResult(true, HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Editor);
            try {
                // Grouping by Item1, the drawing path, lets each drawing be opened, processed and
                // saved once. LINQ keeps groups in the order their keys first appear in the list.
                foreach (IGrouping<string, System.Tuple<string, AutoCADLayoutBase>> grouping in from x in layouts
                                                                                                group x by x.Item1)
                {
                    // Handles of this drawing's layouts, passed to both sheet set steps below.
                    List<string> blockTableIds = (from x in grouping select x.Item2.Handle).ToList();
                    Document document = DocumentCollectionExtension.Open(Application.DocumentManager, grouping.Key, false);
                    // The opened drawing becomes the active document before it is set up and
                    // locked.
                    Application.DocumentManager.CurrentDocument = document;
                    DocumentData documentData = InitDocument(document, grouping.Key, form, true);
                    // The lock and the single transaction cover every layout of this drawing, so
                    // its changes are committed or dropped together.
                    using (document.LockDocument()) {
                        using (Transaction transaction = document.TransactionManager.StartTransaction()) {
                            List<SiteLayoutReference> list = GetSiteLayoutReferences((from x in grouping select x.Item2).ToList<AutoCADLayoutBase>(), documentData.Database, form, grouping.Key);
                            // A blank or whitespace argument falls back to the configured
                            // SheetSetFile. This shared value must be set before the two sheet set
                            // calls below, which read it.
                            if (string.IsNullOrWhiteSpace(sheetSetFilename)) {
                                PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse = PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFile;
                            }
                            else {
                                PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse = sheetSetFilename;
                            }
                            AddLayoutHierarchyToSheetSet(list, blockTableIds);
                            // After this call the matched references carry their sheet info and
                            // previous and next links, which the loop below relies on.
                            CreateSheetsInSheetSet(list, blockTableIds);
                            CreateBrownieScriptFiles(list);
                            int progress = 0;
                            foreach (SiteLayoutReference siteLayoutReference in list) {
                                processResult.ProcessMessage(MessageType.Information, string.Format(StringsA.Get(7666), siteLayoutReference.Name), 0);
                                List<SheetGeneratorSitePolyline> sitePolylines = siteLayoutReference.GetSitePolylines(documentData.Database);
                                processResult.ProcessMessage(MessageType.Information, StringsA.Get(7710), 1);
                                // For references matched in CreateSheetsInSheetSet,
                                // BlockTableRecordId holds the handle that method stored.
                                ExecutePipelinesOperationsForSiteLayout(transaction, documentData, siteLayoutReference, sitePolylines, siteLayoutReference.BlockTableRecordId, processResult, form, sitePolylines, list);
                                // Pre-increment and integer math spread progress over 10 to 90.
                                // With 4 layouts it reports 30, 50, 70 and 90.
                                ReportProgress(10 + 80 * ++progress / list.Count);
                            }
                            // Commit happens once per drawing. An exception before this line
                            // leaves the transaction uncommitted and also skips CloseAndSave for
                            // that drawing.
                            transaction.Commit();
                        }
                    }
                    // Saves back to the same path it was opened from.
                    document.CloseAndSave(grouping.Key);
                }
            }
            catch (Exception ex) {
                // IntentionalException messages are shown as they are. Any other exception goes
                // through ConsumeError.
                if (ex is IntentionalException) {
                    Common.ShowMessage(ex.Message, true);
                }
                else {
                    Common.ConsumeError(ex, StringsA.Get(6772), null);
                }
                processResult.m_PassStatus = false;
                processResult.ProcessMessage(MessageType.Error, StringsA.Get(6416) + ex.Message, 0);
            }
            if (processResult.m_PassStatus) {
                // On success without autoSave, the sheet set file is opened in the session. Both
                // success messages are added whether or not it is opened.
                if (!autoSave) {
                    OpenDwgFileInAutoCAD(PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse);
                }
                processResult.ProcessMessage(MessageType.Success, StringsA.Get(6826), 0);
                processResult.ProcessMessage(MessageType.Success, StringsA.Get(6864), 0);
            }
            // Reported whether the run passed or failed.
            ReportProgress(100);
            return processResult;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<AutoCADLayout> GetLayouts(
            Database acDbDatabase,
            string supportedEntityBlockType,
            string entityFilterBlockType,
            PlanGroup form)
        {
            List<AutoCADLayout> list = new List<AutoCADLayout>();
            SheetGenerator.GetSiteBlockReferences(acDbDatabase, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, supportedEntityBlockType, form, "").ToList();
            using (Transaction transaction = acDbDatabase.TransactionManager.StartTransaction()) {
                // The viewshape polylines are read once and matched against the entities of every
                // layout.
                List<SheetGeneratorSitePolyline> sitePolylines = SheetGenerator.GetSitePolylines(acDbDatabase, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All, form);
                foreach (DBDictionaryEntry dictionaryEntry in GetLayoutDictionary(acDbDatabase, transaction)) {
                    // Skips the layout dictionary entry whose key equals the string table entry
                    // 3512.
                    if (!dictionaryEntry.Key.Equals(StringsA.Get(3512))) {
                        // Paper size, margins and page setup name stay at their defaults here.
                        // Only the plot settings name can be filled in.
                        ClosedRange plotPaperSize = new ClosedRange();
                        ClosedRange plotPaperMargins = new ClosedRange();
                        string plotSettingsName = string.Empty;
                        string plotSettingsPageSetupName = string.Empty;
                        using (Layout layout = transaction.GetObject(dictionaryEntry.Value, OpenMode.ForRead) as Layout) {
                            using (BlockTableRecord blockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord) {
                                foreach (ObjectId objectId in GetEntityIds(transaction, blockTableRecord)) {
                                    SiteLayouts.LayoutEntityFilter entityFilter = new SiteLayouts.LayoutEntityFilter();
                                    entityFilter.entityData = SheetGenerator.GetEntityData(objectId, acDbDatabase, transaction);
                                    // Null entity data means the entity gets neither matching nor
                                    // unmatched handling.
                                    if (entityFilter.entityData != null) {
                                        string text = string.Empty;
                                        // Takes the first polyline that LayoutEntityFilter.IsMatch
                                        // accepts against this entity's data.
                                        SheetGeneratorSitePolyline sheetGeneratorSitePolyline = sitePolylines.FirstOrDefault(new Func<SheetGeneratorSitePolyline, bool>(entityFilter.IsMatch));
                                        if (sheetGeneratorSitePolyline != null) {
                                            BlockReference blockReference = transaction.GetObject(sheetGeneratorSitePolyline.GetBlockReferenceId(), OpenMode.ForRead) as BlockReference;
                                            // Only the first attribute of the matching block
                                            // reference is read. A block with no attributes leaves
                                            // the text empty.
                                            if (blockReference != null && blockReference.AttributeCollection.Count > 0) {
                                                text = (transaction.GetObject(blockReference.AttributeCollection[0], OpenMode.ForRead) as AttributeReference).TextString;
                                            }
                                        }
                                        else {
                                            // Entities with data but no matching polyline are
                                            // handed to ProcessUnmatchedEntity instead.
                                            SheetGenerator.ProcessUnmatchedEntity(objectId, acDbDatabase, transaction);
                                        }
                                        // A later non-empty text overwrites an earlier one, so the
                                        // last matching entity wins. If the texts are "A" and then
                                        // "B", the name is "B".
                                        if (!string.IsNullOrEmpty(text)) {
                                            plotSettingsName = text;
                                        }
                                    }
                                }
                            }
                        }
                        // Every layout not skipped is added, including those whose plot settings
                        // name stayed empty.
                        list.Add(new AutoCADLayout(dictionaryEntry.Key, plotPaperSize, plotSettingsName, plotPaperMargins, plotSettingsPageSetupName));
                    }
                }
                transaction.Commit();
            }
            // OrderBy is stable, so layouts with equal TabOrder keep their dictionary order.
            return list.OrderBy(d => d.TabOrder).ToList();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static AutoCADLayout GetLayout(
            string layoutName,
            Database acDbDatabase,
            string supportedEntityBlockType,
            string entityFilterBlockType,
            PlanGroup form)
        {
            using (Transaction transaction = acDbDatabase.TransactionManager.StartTransaction()) {
                List<SheetGeneratorSitePolyline> sitePolylines = SheetGenerator.GetSitePolylines(acDbDatabase, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All, form);
                foreach (DBDictionaryEntry dictionaryEntry in GetLayoutDictionary(acDbDatabase, transaction)) {
                    if (!dictionaryEntry.Key.Equals(StringsA.Get(3512))) {
                        ClosedRange plotPaperSize = new ClosedRange();
                        ClosedRange plotPaperMargins = new ClosedRange();
                        string plotSettingsName = string.Empty;
                        string plotSettingsPageSetupName = string.Empty;
                        using (Layout layout = transaction.GetObject(dictionaryEntry.Value, OpenMode.ForRead) as Layout) {
                            // The layout name is compared case-sensitively here, unlike
                            // GetLayoutId.
                            if (!layout.LayoutName.Equals(layoutName)) {
                                continue;
                            }
                            using (BlockTableRecord blockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord) {
                                foreach (ObjectId objectId in GetEntityIds(transaction, blockTableRecord)) {
                                    SiteLayouts.NamedLayoutEntityFilter entityFilter = new SiteLayouts.NamedLayoutEntityFilter();
                                    entityFilter.entityData = SheetGenerator.GetEntityData(objectId, acDbDatabase, transaction);
                                    if (entityFilter.entityData != null) {
                                        string text = string.Empty;
                                        SheetGeneratorSitePolyline sheetGeneratorSitePolyline = sitePolylines.FirstOrDefault(new Func<SheetGeneratorSitePolyline, bool>(entityFilter.IsMatch));
                                        if (sheetGeneratorSitePolyline != null) {
                                            BlockReference blockReference = transaction.GetObject(sheetGeneratorSitePolyline.GetBlockReferenceId(), OpenMode.ForRead) as BlockReference;
                                            if (blockReference != null && blockReference.AttributeCollection.Count > 0) {
                                                text = (transaction.GetObject(blockReference.AttributeCollection[0], OpenMode.ForRead) as AttributeReference).TextString;
                                            }
                                        }
                                        else {
                                            SheetGenerator.ProcessUnmatchedEntity(objectId, acDbDatabase, transaction);
                                        }
                                        // Unlike GetLayouts, this returns at the first entity that
                                        // yields non-empty text, so the first match wins.
                                        if (!string.IsNullOrEmpty(text)) {
                                            plotSettingsName = text;
                                            return new AutoCADLayout(dictionaryEntry.Key, plotPaperSize, plotSettingsName, plotPaperMargins, plotSettingsPageSetupName);
                                        }
                                    }
                                }
                                // A named layout that yields no text falls through to the
                                // remaining entries, and in the end null is returned.
                                continue;
                            }
                        }
                    }
                }
                transaction.Commit();
            }
            // Null covers both a missing layout name and a layout without plot settings text.
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ObjectId GetLayoutId(Database acDbDatabase, string layoutName)
        {
            ObjectId result = ObjectId.Null;
            using (Transaction transaction = acDbDatabase.TransactionManager.StartTransaction()) {
                foreach (DBDictionaryEntry dictionaryEntry in GetLayoutDictionary(acDbDatabase, transaction)) {
                    // Case-insensitive match on the dictionary key. The first match wins, and
                    // ObjectId.Null is returned when none matches.
                    if (string.Equals(dictionaryEntry.Key, layoutName, StringComparison.InvariantCultureIgnoreCase)) {
                        result = dictionaryEntry.Value;
                        break;
                    }
                }
                transaction.Commit();
            }
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DBDictionary GetLayoutDictionary(Database acDbDatabase, Transaction transaction)
        {
            return transaction.GetObject(acDbDatabase.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ReplaceFileNameTokens(
            string originalFileName,
            string customerCode,
            string siteName,
            string siteNumber,
            string cstsStructreNumber,
            string planType)
        {
            // Replaces five string table tokens in a fixed order: customer code, site name, site
            // number, plan type, then structure number. String.Replace swaps every occurrence, so
            // a value that contains a token handled later is also replaced by that later step.
            return (((originalFileName.Replace(StringsA.Get(47806), customerCode).Replace(StringsA.Get(5102), siteName)).Replace(StringsA.Get(5072), siteNumber)).Replace(StringsA.Get(47716), planType)).Replace(StringsA.Get(5130), cstsStructreNumber);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsValidSiteLayoutFileName(string siteLayoutFileName, bool useAlternateSiteName)
        {
            // Fills the tokens with sample values from the string table and checks the result.
            // When useAlternateSiteName is false, the site name value is the same entry 5102 that
            // ReplaceFileNameTokens searches for, so that token stays and its own characters are
            // checked too.
            string text = ReplaceFileNameTokens(siteLayoutFileName, StringsA.Get(7774), useAlternateSiteName ? StringsA.Get(7780) : StringsA.Get(5102), StringsA.Get(7786), StringsA.Get(5482), StringsA.Get(60130));
            if (string.IsNullOrWhiteSpace(text)) {
                return false;
            }
            // Any character from Path.GetInvalidFileNameChars, such as '/' or '?', makes the name
            // invalid.
            foreach (char value in Path.GetInvalidFileNameChars()) {
                if (string.IsNullOrWhiteSpace(text) || text.Contains(value)) {
                    return false;
                }
            }
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenDwgFileInAutoCAD(string dwgFileName)
        {
            // Queues two command strings on this object. GenerateSiteLayouts passes the sheet set
            // file path, which is followed by the suffix from the string table.
            HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.SendStringToExecute(StringsA.Get(7792), true, false, false);
            HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.SendStringToExecute(dwgFileName + StringsA.Get(7824), true, false, false);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OpenSheetSet(
            string filename,
            out AcSmSheetSetMgr sheetSetManager,
            out AcSmDatabase acmsDatabase,
            out AcSmSheetSet acmsSheetSet)
        {
            // Creates the COM sheet set manager from the class ID read from the string table.
            // Callers must close the returned database through this manager, and both callers do
            // so in a finally block.
            sheetSetManager = (AcSmSheetSetMgr)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringsA.Get(7830))));
            acmsDatabase = sheetSetManager.OpenDatabase(filename, false);
            acmsSheetSet = acmsDatabase.GetSheetSet();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<string> GetSheetSetHandles(AcSmSheetSet set)
        {
            // The sheet set's own handle comes first, followed by the handle of every sheet,
            // including sheets inside subsets.
            return new List<string> {
                set.GetObjectId().GetHandle()
            }.Concat((from x in GetSheets(set)
                      select x.GetObjectId().GetHandle()).ToList()).ToList();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetComponentHandle(IAcSmComponent comp)
        {
            return comp.GetObjectId().GetHandle();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IEnumerable<AcSmSheet> GetSheets(IAcSmSheetSet set)
        {
            return GetSheets(set.GetSheetEnumerator());
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IEnumerable<AcSmSheet> GetSheets(IAcSmEnumComponent enumerator)
        {
            // Walks the COM enumerator until Next returns null. Subsets are walked in place, so
            // their sheets come back in enumeration order.
            for (; ; ) {
                // A null from Next marks the end of the enumeration.
                IAcSmComponent component = enumerator.Next();
                if (component == null) {
                    break;
                }
                if (component is IAcSmSubset subset) {
                    foreach (AcSmSheet subsetSheet in GetSheets(subset.GetSheetEnumerator())) {
                        yield return subsetSheet;
                    }
                    continue;
                }
                // Any component that is not a subset is cast to a sheet, and the cast throws for
                // any other component type. Because this is an iterator, the sheet set must still
                // be open while callers enumerate it.
                yield return (AcSmSheet)component;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateSheetsInSheetSet(
            List<SiteLayoutReference> siteLayoutReferences,
            List<string> blockTableIds)
        {
            OpenSheetSet(PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase acmsDatabase, out AcSmSheetSet acmsSheetSet);
            try {
                try {
                    // The sheet set database must be locked while sheets are created. UnlockDb in
                    // the finally runs with true even when a creation threw.
                    acmsDatabase.LockDb(acmsDatabase);
                    foreach (SiteLayoutReference siteLayoutReference in siteLayoutReferences) {
                        CreateSheetInSheetSet(siteLayoutReference, blockTableIds, sheetSetManager, acmsDatabase, acmsSheetSet);
                    }
                }
                finally {
                    ((IAcSmDatabase)acmsDatabase).UnlockDb(acmsDatabase, true);
                }
                // These two variables carry the last matched sheet forward, so matched sheets form
                // a previous and next chain.
                SiteLayoutReference previousReference = null;
                AdjacentSheetInfo previousSheetInfo = null;
                foreach (AcSmSheet acSmSheet in GetSheets(acmsSheetSet)) {
                    AcSmAcDbLayoutReference layout = acSmSheet.GetLayout();
                    // A sheet is tied to the reference whose SheetId equals the sheet's handle.
                    // Sheets with no matching reference are left out of the chain.
                    SiteLayoutReference siteLayoutReference2 = siteLayoutReferences.FirstOrDefault(
                        delegate (SiteLayoutReference x) {
                            return GetComponentHandle(acSmSheet) == x.SheetId;
                        });
                    AdjacentSheetInfo adjacentSheetInfo = new AdjacentSheetInfo(acSmSheet.GetObjectId().GetHandle(), layout.GetFileName(), layout.GetName());
                    if (siteLayoutReference2 != null) {
                        siteLayoutReference2.BlockTableRecordId = acmsSheetSet.GetObjectId().GetHandle();
                        siteLayoutReference2.PreviousSheetInfo = null;
                        siteLayoutReference2.SheetInfo = adjacentSheetInfo;
                        siteLayoutReference2.NextSheetInfo = null;
                        // Sheets S1 (reference A), S2 (no reference) and S3 (reference B) give
                        // A.Next = S3 info and B.Previous = S1 info. The first linked reference
                        // keeps Previous null and the last keeps Next null.
                        if (previousSheetInfo != null) {
                            siteLayoutReference2.PreviousSheetInfo = previousSheetInfo;
                            previousReference.NextSheetInfo = adjacentSheetInfo;
                        }
                        previousReference = siteLayoutReference2;
                        previousSheetInfo = adjacentSheetInfo;
                    }
                }
            }
            finally {
                // The database is closed even if locking, creation or linking threw.
                sheetSetManager.Close(acmsDatabase);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<System.Tuple<string, AutoCADLayout>> GetSheetSetLayouts(
            string acmsFileName,
            string supportedEntityBlockType,
            string entityFilterBlockType,
            PlanGroup form) => ReadSheetSetLayouts(acmsFileName, supportedEntityBlockType, entityFilterBlockType, form);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<System.Tuple<string, AutoCADLayout>> ReadSheetSetLayouts(
            string acmsFileName,
            string supportedEntityBlockType,
            string entityFilterBlockType,
            PlanGroup form)
        {
            List<System.Tuple<string, AutoCADLayout>> list = new List<System.Tuple<string, AutoCADLayout>>();
            OpenSheetSet(acmsFileName, out AcSmSheetSetMgr sheetSetMgr, out AcSmDatabase acDatabase, out AcSmSheetSet acTargetSheetset);
            try {
                foreach (AcSmSheet acSmSheet in GetSheets(acTargetSheetset)) {
                    SiteLayouts.SheetFileFilter fileFilter = new SiteLayouts.SheetFileFilter();
                    AcSmAcDbLayoutReference layout = acSmSheet.GetLayout();
                    fileFilter.fileName = layout.GetFileName();
                    // Reads each sheet's drawing into a side database with no document, shared for
                    // reading.
                    using (Database database = new Database(false, true)) {
                        try {
                            database.ReadDwgFile(fileFilter.fileName, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
                            // A file already in the list is not read again. A file that produced
                            // no entries is read again for each of its sheets.
                            if (!list.Exists(new Predicate<System.Tuple<string, AutoCADLayout>>(fileFilter.IsMatch))) {
                                List<AutoCADLayout> list2 = GetLayouts(database, supportedEntityBlockType, entityFilterBlockType, form);
                                if (list2 != null && list2.Count > 0) {
                                    foreach (AutoCADLayout item in list2) {
                                        // Only layouts with a non-blank plot settings name are
                                        // returned.
                                        if (!string.IsNullOrWhiteSpace(item.PlotSettingsName)) {
                                            list.Add(new System.Tuple<string, AutoCADLayout>(fileFilter.fileName, item));
                                        }
                                    }
                                }
                            }
                            continue;
                        }
                        catch {
                            continue;
                        }
                    }
                }
            }
            finally {
                // The sheet set database is closed through its manager whether or not the loop
                // finished.
                sheetSetMgr.Close(acDatabase);
            }
            return list;
        }
    }
}
