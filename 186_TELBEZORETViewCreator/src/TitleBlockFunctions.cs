/*
 * Finds title block types in a Revit document, looks one up by name or id, lists the title block
 * instances on a sheet, and places or swaps one on a sheet. Every type lookup goes through
 * GetAllTitleBlocks, so each name or id search rescans the whole document. PlaceTitleBlock and
 * ReplacePlacedTitleBlock each run in their own transaction. That transaction commits on success,
 * and on any exception it is rolled back and the exception is rethrown to the caller.
 */
using TELBEZO.RET.ViewCreator;
using Autodesk.Revit.DB;
using Infragistics.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ViewCreator
{
    internal static class TitleBlockFunctions
    {
        internal static List<FamilySymbol> GetAllTitleBlocks(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Restricting to both the title block category and the FamilySymbol class returns
            // title block types, not instances placed on sheets.
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfCategory(BuiltInCategory.OST_TitleBlocks).OfClass(typeof(FamilySymbol));
            
            // The Cast meets only FamilySymbol objects because OfClass has already narrowed the
            // set.
            return collector.Cast<FamilySymbol>().ToList();
        }

        internal static FamilySymbol GetTitleBlockByName(string titleBlockName, Document doc)
        {
            if (string.IsNullOrWhiteSpace(titleBlockName))
            {
                throw new ArgumentNullException(titleBlockName);
            }

            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Exact, case-sensitive match on the type name; if several types share the name, the
            // first one in collector order wins.
            FamilySymbol returnValue = GetAllTitleBlocks(doc).FirstOrDefault(t => t.Name.Equals(titleBlockName));

            //To assist with older titleBlocks which may have a Parenthesis in the Name
            if (returnValue == null && titleBlockName.Contains("("))
            {
                // Retry with everything before the first parenthesis, so "Name (x)" also tries
                // "Name". Trailing whitespace before the parenthesis is removed before matching.
                int location = titleBlockName.IndexOf('(');
                // A name that starts with "(" gives location 0, so the retry searches for an empty
                // name.
                titleBlockName = titleBlockName.Substring(0, location).TrimEnd();
                // The retry builds a second full collection from the document.
                returnValue = GetAllTitleBlocks(doc).FirstOrDefault(t => t.Name.Equals(titleBlockName));
            }

            // Null when neither the full name nor the trimmed name matches.
            return returnValue;
        }

        internal static FamilySymbol GetTitleBlockById(Document doc, int id)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // The invalid-id sentinel returns null straight away without scanning the document.
            if (id == ElementId.InvalidElementId.IntegerValue)
            {
                return null;
            }

            FamilySymbol returnValue = null;
            List<FamilySymbol> titleBlocks = GetAllTitleBlocks(doc);

            // Linear search comparing integer ids; the result stays null if no title block type
            // has this id.
            foreach (FamilySymbol fs in titleBlocks)
            {
                if (fs.Id.IntegerValue == id)
                {
                    returnValue = fs;
                    break;
                }
            }

            return returnValue;
        }

        internal static List<FamilyInstance> GetAllTitleBlocksOnSheet(ViewSheet sheet)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException("sheet");
            }

            List<FamilyInstance> returnValue = new List<FamilyInstance>();
            // The view-scoped collector gathers only elements visible in this sheet, not title
            // blocks on other sheets.
            FilteredElementCollector collector = new FilteredElementCollector(sheet.Document, sheet.Id);
            collector.OfCategory(BuiltInCategory.OST_TitleBlocks);

            // Cast throws InvalidCastException if any title block category element on the sheet is
            // not a FamilyInstance.
            returnValue = collector.ToElements().Cast<FamilyInstance>().ToList();

            return returnValue;
        }

        internal static bool ShouldSheetBePlacedOnTitleBlock(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // True whenever the document holds at least one title block type; no particular sheet
            // is inspected.
            return GetAllTitleBlocks(doc).Count > 0;
        }

        internal static bool DoTitleBlocksMatch(List<FamilyInstance> familyInstanceList)
        {
            if (familyInstanceList == null)
            {
                throw new ArgumentNullException("familyInstanceList");
            }

            // An empty list or a single-item list never enters the mismatch branch, so either
            // returns true.
            bool returnValue = true;

            FamilySymbol prevSymbol = null;
            foreach (FamilyInstance fam in familyInstanceList)
            {
                if (prevSymbol != null)
                {
                    // Each instance is compared with the last non-null Symbol seen, and instances
                    // with a null Symbol are skipped. For example, symbol ids [5, null, 5] give
                    // true, while [5, 7] give false at the second item.
                    if (fam.Symbol != null && fam.Symbol.Id.IntegerValue != prevSymbol.Id.IntegerValue)
                    {
                        returnValue = false;
                        break;
                    }
                }

                if (fam.Symbol != null)
                {
                    prevSymbol = fam.Symbol;
                }
            }

            return returnValue;
        }

        internal static FamilyInstance PlaceTitleBlock(ViewSheet sheet, FamilySymbol titleBlock)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException("sheet");
            }

            if (titleBlock == null)
            {
                throw new ArgumentNullException("fs");
            }

            FamilyInstance returnValue = null;

            using (Transaction tran = new Transaction(sheet.Document, "Update Title Blocks"))
            {
                try
                {
                    if (tran.Start() == TransactionStatus.Started)
                    {
                        // The new instance goes at the sheet origin.
                        XYZ point = new XYZ(0, 0, 0);
                        returnValue = sheet.Document.Create.NewFamilyInstance(point, titleBlock, sheet);
                        tran.Commit();
                    }
                    else
                    {
                        // Thrown inside the try, so it reaches the catch, which rolls back only if
                        // the transaction started and then rethrows.
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (tran.HasStarted())
                    {
                        tran.RollBack();
                    }

                    // A bare throw keeps the original exception and stack trace for the caller.
                    throw;
                }
            }

            return returnValue;
        }

        internal static FamilyInstance ReplacePlacedTitleBlock(ViewSheet sheet, FamilySymbol titleBlock, FamilyInstance currentTitleBlock)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException("sheet");
            }

            if (titleBlock == null)
            {
                throw new ArgumentNullException("fs");
            }

            if (currentTitleBlock == null)
            {
                throw new ArgumentNullException("currentTitleBlock");
            }

            FamilyInstance returnValue = null;

            using (Transaction tran = new Transaction(sheet.Document, "Update Title Blocks"))
            {
                try
                {
                    if (tran.Start() == TransactionStatus.Started)
                    {
                        XYZ point = new XYZ(0, 0, 0);
                        // Title blocks without a LocationPoint keep the origin default set above.
                        LocationPoint locPoint = currentTitleBlock.Location as LocationPoint;
                        if (locPoint != null)
                        {
                            // The coordinates are copied before the delete below, because the
                            // deleted element cannot be read afterwards.
                            point = new XYZ(locPoint.Point.X, locPoint.Point.Y, locPoint.Point.Z);
                        }

                        // The delete and the create share one transaction, so a failure in
                        // NewFamilyInstance rolls back the delete as well and the old title block
                        // remains.
                        sheet.Document.Delete(currentTitleBlock.Id);

                        returnValue = sheet.Document.Create.NewFamilyInstance(point, titleBlock, sheet);
                        tran.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (tran.HasStarted())
                    {
                        tran.RollBack();
                    }

                    throw;
                }
            }

            return returnValue;
        }
    }
}
