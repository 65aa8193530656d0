/*
 * Keeps the layouts of a sheet set file (opened through GetSheetSetObjects) in step with a list of
 * site layout references. A reference and a sheet match when their drawing file paths agree and
 * the sheet's layout name equals either of the reference's names. Its methods remove the sheets
 * that match, add and rename sheets, or assign sheet numbers to the references. Every routine that
 * opens the set closes it through the manager, and changes are made only while the database is
 * locked.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.LayerManager;
using TELBEZO.AutoCAD2.Utilities;
using TELBEZO.C3D.Annotation;
using TELBEZO.Licensing.Client;
using TELBEZO.Logging;
using TELBEZO.ProgressDialog;
using TELBEZO.Shared.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal partial class SiteLayouts : AddinHelper
    {
        /// <summary>
        /// Removes every sheet that already matches one of the given references and leaves
        /// references with no matching sheet untouched.
        /// </summary>
        private void CreateMissingSheetsInSheetSetFile(List<SiteLayoutReference> layoutReferences)
        {
            // Create the proper Autodesk.Publishing objects
            GetSheetSetObjects(settings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetMgr, out AcSmDatabase sheetSetDatabase, out AcSmSheetSet newSheetSet);

            try
            {
                // Removing sheets needs the lock, and the finally block unlocks (passing true to
                // commit the removals) and closes even when a removal throws.
                sheetSetDatabase.LockDb(sheetSetDatabase);

                // Remove the sheet of each requested layout that is already in the sheet set
                foreach (SiteLayoutReference layout in layoutReferences)
                {
                    AcSmSheet existingSheet = GetSheetFromLayoutReference(layout, newSheetSet);
                    if (existingSheet != null)
                    {
                        newSheetSet.RemoveSheet(existingSheet);
                    }
                }
            }
            finally
            {
                sheetSetDatabase.UnlockDb(sheetSetDatabase, true);
                sheetSetMgr.Close(sheetSetDatabase);
            }
        }

        private static bool DoesSheetMatchSheetReference(AcSmSheet firstSheet, SiteLayoutReference layoutReference)
        {
            firstSheet.GetTitle();
            string firstLayoutName = firstSheet.GetLayout().GetName();
            string firstLayoutFileName = firstSheet.GetLayout().GetFileName();
            // Paths and names are compared ignoring case, so a layout named "layout1" matches a
            // reference asking for "Layout1".
            return string.Equals(layoutReference.GetSheetSetFilePath(), firstLayoutFileName, StringComparison.InvariantCultureIgnoreCase)
                   && (string.Equals(layoutReference.LayoutNameInFileToUse, firstLayoutName, StringComparison.InvariantCultureIgnoreCase)
                    || string.Equals(layoutReference.GetSheetNameToUse(), firstLayoutName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Adds a sheet for the reference when none matches. When one does match, its name, number
        /// and title are rebuilt from its current number. Both kinds of sheet are then relabelled.
        /// </summary>
        private void CreateMissingSheetsInSheetSetFileForLayouts(SiteLayoutReference layoutReference, List<string> siteData, AcSmSheetSetMgr sheetSetMgr, AcSmDatabase sheetSetDatabase, AcSmSheetSet newSheetSet)
        {
            // If we already have a sheet with that name, then we don't need to create it
            AcSmSheet existingSheet = GetSheetFromLayoutReference(layoutReference, newSheetSet);
            if (existingSheet == null)

            {
                // Creates the layout reference COM object from its class id and points it at the
                // reference's drawing file and layout before importing it as a sheet.
                AcSmAcDbLayoutReference newSheetLayoutReference = (AcSmAcDbLayoutReference)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("2F74976C-75E0-46bb-B1AB-47B870073160")));
                newSheetLayoutReference.InitNew(sheetSetDatabase);
                newSheetLayoutReference.SetFileName(layoutReference.GetSheetSetFilePath());
                newSheetLayoutReference.SetName(layoutReference.LayoutNameInFileToUse);

                existingSheet = newSheetSet.ImportSheet(newSheetLayoutReference);

                // The imported sheet is placed after the last sheet listed by GetSheets, inside
                // whatever owns that sheet: the set itself or a subset.
                IAcSmComponent existingComponent = GetSheets(newSheetSet).LastOrDefault();

                if (existingComponent == null)
                {
                    // With no sheet listed, the sheet is inserted without a neighbour component.
                    newSheetSet.InsertComponent(existingSheet, null);
                }
                else
                {
                    IAcSmPersist existingComponentOwner = existingComponent.GetOwner();

                    // If the last sheet's owner is neither the set nor a subset, the new sheet is
                    // not inserted here.
                    switch (existingComponentOwner)
                    {
                        case AcSmSheetSet _:
                            newSheetSet.InsertComponentAfter(existingSheet, existingComponent);
                            existingComponent = existingSheet;
                            break;
                        case AcSmSubset existingComponentSubSet:
                            existingComponentSubSet.InsertComponentAfter(existingSheet, existingComponent);
                            existingComponent = existingSheet;
                            break;
                    }
                }
            }
            else
            {
                layoutReference.GenerateSheetNumberTitleAndLayoutNameValues(existingSheet.GetNumber(), settings.LayoutNameTemplate, siteData);
            }
            existingSheet.SetDesc("Auto Generated Sheet");
            existingSheet.SetName(layoutReference.GetSheetNameToUse());

            // A new sheet takes whatever Number the reference already holds.
            existingSheet.SetNumber(layoutReference.Number);

            // The layout is renamed to the sheet name. This is why DoesSheetMatchSheetReference
            // also accepts GetSheetNameToUse as a layout name, so the sheet is still found on
            // later passes.
            existingSheet.GetLayout().SetName(layoutReference.GetSheetNameToUse());
            existingSheet.SetTitle(layoutReference.GetSheetNameToUse());
        }

        /// <summary>
        /// Only the references are changed here. The sheet set is read without a lock and closed
        /// unchanged.
        /// </summary>
        private void AddMissingSheetsInSheetSetFile(List<SiteLayoutReference> layoutReferences, List<string> siteData)
        {
            // Create the proper Autodesk.Publishing objects
            GetSheetSetObjects(settings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetMgr, out AcSmDatabase sheetSetDatabase, out AcSmSheetSet newSheetSet);

            int sheetCount = GetSheetCount(newSheetSet);

            try
            {
                // Generate the sheet number, title and layout name for each requested layout
                foreach (SiteLayoutReference layout in layoutReferences)
                {
                    AcSmSheet existingSheet = GetSheetFromLayoutReference(layout, newSheetSet);

                    // New references are numbered after the current sheet count, while matching
                    // sheets keep their own number. With 5 sheets and three references where only
                    // the second matches (number "2"), the numbers are "6", "2" and "7".
                    string sheetNumber = existingSheet != null ? existingSheet.GetNumber() : (++sheetCount).ToString();
                    layout.GenerateSheetNumberTitleAndLayoutNameValues(sheetNumber, settings.LayoutNameTemplate, siteData);
                }
            }
            finally
            {
                sheetSetMgr.Close(sheetSetDatabase);
            }
        }

        /// <summary>
        /// Searches the sheets that GetSheets yields and returns the first match or null.
        /// </summary>
        private static AcSmSheet GetSheetFromLayoutReference(SiteLayoutReference layout, AcSmSheetSet sheetSet)
        {
            return GetSheets(sheetSet).FirstOrDefault(firstSheet => DoesSheetMatchSheetReference(firstSheet, layout));
        }


        /// <summary>
        /// Walks an enumerator depth-first, descending into each subset, and returns the first
        /// matching sheet or null.
        /// </summary>
        private static AcSmSheet GetSheetFromLayoutReference(SiteLayoutReference layout, IAcSmEnumComponent acSmEnumComponent)
        {

            // Next returns null once the enumerator is exhausted, which ends the loop.
            for (IAcSmComponent smComponent = acSmEnumComponent.Next(); smComponent != null; smComponent = acSmEnumComponent.Next())
            {
                switch (smComponent)
                {
                    case AcSmSheet firstSheet:
                        firstSheet.GetLayout();
                        if (!DoesSheetMatchSheetReference(firstSheet, layout))
                        {
                            continue;
                        }
                        return firstSheet;
                    case AcSmSubset subSet:
                        AcSmSheet sheet = GetSheetFromLayoutReference(layout, subSet.GetSheetEnumerator());
                        if (sheet != null)
                        {
                            return sheet;
                        }

                        // A subset with no match falls through to the next component. Components
                        // that are neither sheets nor subsets are skipped.
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Counts every sheet in the set, sheets inside subsets too.
        /// </summary>
        private static int GetSheetCount(AcSmSheetSet newSheetSet)
        {
            return GetSheetEnumerator(newSheetSet).Count();
        }

        /// <summary>
        /// Opens the sheet set at the given path just to read the file name of its new-sheet
        /// location, then closes it.
        /// </summary>
        public static string GetAutoCADSheetLocationFromSheetSet(string sheetSetPath)
        {
            GetSheetSetObjects(sheetSetPath, out AcSmSheetSetMgr sheetSetMgr, out AcSmDatabase sheetSetDatabase, out AcSmSheetSet newSheetSet);
            string filepath = newSheetSet.GetNewSheetLocation().GetFileName();

            sheetSetMgr.Close(sheetSetDatabase);

            return filepath;
        }

        /// <summary>
        /// True when the dynamic block property is the configured matchline flip-state property,
        /// with names compared ignoring case.
        /// </summary>
        private bool DBReferenceIsMatchline(DynamicBlockReferenceProperty dbp)
        {
            return string.Equals(dbp.PropertyName, settings.MatchlineBlockFlipStateAttribute, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
