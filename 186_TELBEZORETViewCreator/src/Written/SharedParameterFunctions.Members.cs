using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>SharedParameterFunctions' members that its callers use and no file holds, written from their calls.</summary>
    static partial class SharedParameterFunctions
    {
        private const string LevelNumberParameterName = "Level Number";

        /// <summary>The TELBEZO "Level Number" parameter as the document's first level carries it, or null.</summary>
        internal static Parameter GetTelbezoLevelNumberParameter(Document doc)
        {
            return LevelFunctions.GetAllLevelsInDocument(doc).Select(l => l.LookupParameter(LevelNumberParameterName)).FirstOrDefault(p => p != null);
        }

        /// <summary>
        /// Finds the level a grid row names: by its name, else by its level number. One found by number under another
        /// name has been renamed by the system, and its name is given back.
        /// </summary>
        internal static void ValidateAndUpdateLevelCreatorGridRow(Document doc, string levelName, Parameter levelNumberParameter,
            out string validLevelName, out double? levelElevation, out bool levelWasAlteredBySystem)
        {
            List<Level> levels = LevelFunctions.GetAllLevelsInDocument(doc);
            Level level = levels.FirstOrDefault(l => l.Name == levelName);
            levelWasAlteredBySystem = false;
            if (level == null && levelNumberParameter != null)
            {
                level = levels.FirstOrDefault(l => l.LookupParameter(levelNumberParameter.Definition.Name)?.AsString() == levelName);
                levelWasAlteredBySystem = level != null;
            }

            validLevelName = level?.Name ?? levelName;
            levelElevation = level?.Elevation;
        }

        /// <summary>Lists the view templates given an abbreviation whose abbreviation parameter the document lacks.</summary>
        internal static void AreFilterCategoryParametersInFile(Document doc, ViewCreatorDS.ViewTemplateAbbreviationDataTable viewTemplateAbbreviations,
            out List<string> erroneousViewTemplateAbbreviations)
        {
            erroneousViewTemplateAbbreviations = new List<string>();
            foreach (ViewCreatorDS.ViewTemplateAbbreviationRow row in viewTemplateAbbreviations)
            {
                if (row.IsAbbreviationNull() || string.IsNullOrWhiteSpace(row.Abbreviation))
                {
                    continue;
                }

                if (doc.GetElement(new ElementId(row.ViewTemplateId)) is View template && GetAbbreviationParameter(template) == null)
                {
                    erroneousViewTemplateAbbreviations.Add(row.View_Template);
                }
            }
        }

        /// <summary>The element's shared parameters.</summary>
        internal static IEnumerable<Parameter> GetSharedParameters(this Element element)
        {
            return element.Parameters.Cast<Parameter>().Where(p => p.IsShared);
        }
    }
}
