/*
 * Finds titleblock family types in a Revit document. It can return all of them, or the one whose
 * element id matches a given integer.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

#endregion

namespace TELBEZO.RET.SpreadsheetLink {
    internal partial class TitleblockFunctions {

        /// <exception cref="ArgumentException"></exception>
        internal static List<FamilySymbol> GetTitleblockTypes(Document document) {
            if(document == null) {
                throw new ArgumentException("document");
            }
            FilteredElementCollector collector = new FilteredElementCollector(document);
            // Filtering by both the titleblock category and FamilySymbol keeps only the types, not
            // placed titleblock instances.
            collector.OfCategory(BuiltInCategory.OST_TitleBlocks).OfClass(typeof(FamilySymbol));
            return collector.Cast<FamilySymbol>().ToList();
        }

        /// <exception cref="ArgumentException"></exception>
        internal static FamilySymbol GetTitleblockType(Document document, int elementId) {
            if(document == null) {
                throw new ArgumentException("document");
            }
            // An id of -1 is treated as "none": null is returned without querying the document.
            if(elementId == -1) {
                return null;
            }
            FamilySymbol titleblock = null;
            // Scans every titleblock type in turn and returns the first one whose integer id
            // matches. If nothing matches, the result is null.
            foreach(FamilySymbol symbol in TitleblockFunctions.GetTitleblockTypes(document)) {
                if(symbol.Id.IntegerValue == elementId) {
                    titleblock = symbol;
                    break;
                }
            }
            return titleblock;
        }
    }

}
