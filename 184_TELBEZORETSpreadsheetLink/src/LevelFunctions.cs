namespace TELBEZO.RET.SpreadsheetLink
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;

    /// <summary>
    /// A collection of functions for working with <see cref="Autodesk.Revit.DB.Level"/> objects.
    /// </summary>
    internal partial class LevelFunctions
    {
        /// <summary>
        /// Generates a <see cref="List{Autodesk.Revit.DB.Level}"/> containing all <see cref="Autodesk.Revit.DB.Level"/>s
        /// belonging to this <see cref="Autodesk.Revit.DB.Document"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <param name="document">The <see cref="Autodesk.Revit.DB.Document"/> from which to gather all <see cref="Autodesk.Revit.DB.Level"/>s.</param>
        /// <returns>A <see cref="List{Autodesk.Revit.DB.Level}"/> containing all <see cref="Autodesk.Revit.DB.Level"/>s belonging to this <see cref="Autodesk.Revit.DB.Document"/>.</returns>
        internal static List<Autodesk.Revit.DB.Level> LevelsFromActiveDoc(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(document)} may not be null!");
            }

            // Excluding element types leaves only Level instances, so the cast to Level does not
            // fail on level types.
            return (new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Levels).WhereElementIsNotElementType().ToElements().Cast<Autodesk.Revit.DB.Level>().ToList());
        }

        /// <summary>
        /// Generates the <see cref="Autodesk.Revit.DB.Level"/> from the provided <see cref="Document"/> which
        /// possesses the provided <see cref="int"/> value for its <see cref="Element.Id"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <param name="document">The <see cref="Autodesk.Revit.DB.Document"/> from which to generate the
        /// <see cref="Autodesk.Revit.DB.Level"/>.</param>
        /// <param name="intValue">The <see cref="int"/> value of the <see cref="Element.Id"/> of the <see cref="Autodesk.Revit.DB.Level"/>
        /// to generate.</param>
        /// <returns>The <see cref="Autodesk.Revit.DB.Level"/> from the provided <see cref="Document"/>
        /// whose <see cref="Element.Id"/> matches the provided <see cref="int"/> value.</returns>
        internal static Autodesk.Revit.DB.Level LevelFromIntV(Document document, int intValue)
        {
            if (document == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(document)} may not be null!");
            }

            // -1 is handled as "no level" and returns null without searching the document.
            if (intValue == -1)
            {
                return null;
            }

            Autodesk.Revit.DB.Level resultLevel = null;

            // Collects every level on each call, so repeated lookups each rescan the document.
            foreach (Autodesk.Revit.DB.Level level in LevelsFromActiveDoc(document))
            {
                if (level.Id.IntegerValue == intValue)
                {
                    resultLevel = level;
                    break;
                }
            }

            // Null when no level has that id, as well as for -1.
            return resultLevel;
        }
    }
}
