// Other names the spreadsheet window and its dialogs give the pieces' functions (group 21c), and the few lookups they
// need besides: one file for the small classes.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.ExtensibleStorageTools;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ElementFunctions
    {
        /// <summary>The categories one element can be created for (rooms, spaces, sheets, zones, materials).</summary>
        internal static bool IsCreatableCategory(Category category) => IsSupportedCategory(category);
    }

    partial class LevelFunctions
    {
        /// <summary>The levels no HVAC zone is placed on yet (a new zone goes on one of them).</summary>
        internal static List<Level> GetLevelsNotPlaced(Document document)
        {
            HashSet<int> used = new HashSet<int>(new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_HVAC_Zones)
                .WhereElementIsNotElementType().ToElements().Select(zone => zone.LevelId.IntegerValue));
            return LevelsFromActiveDoc(document).Where(level => !used.Contains(level.Id.IntegerValue)).ToList();
        }
    }

    partial class TitleblockFunctions
    {
        internal static List<FamilySymbol> GetTitleblocks(Document document) => GetTitleblockTypes(document);
    }

    partial class MaterialFunctions
    {
        internal static bool NameExists(Document document, string name) => Common_MaterialExistsInProject(document, name);
    }

    partial class ParameterTypeFunctions
    {
        internal static SortedList<string, ParameterType> GetUserRelevantParameterTypes() => GetSortedParameterTypes();
    }

    partial class ComboBoxItemFunctions
    {
        // The parameter groups a new parameter can go to (INVALID left out), each item's value the group.
        internal static List<ComboBoxItem> GetRelevantParameterGroups() => LoadBuiltInParametersInGroup();
        internal static List<ComboBoxItem> GetListOfParameterCategories() => LoadBuiltInParametersInGroup();
    }

    partial class ParameterTableFunctions
    {
        // A cell's formula stored on its parameter row (FormSpreadSheet.MenuHandlers's cell edit).
    }

    partial class SharedParameterFunctions
    {
        internal static bool CheckForSharedParamFile() => SharedParametersFileExists();
        internal static bool SharedParametersFileIsValid() => SharedParametersFileExists();
    }

    static partial class DataStorageFunctions
    {
        internal static DocumentStorageFunctions Instance => DocumentStorageTools;
        internal static ProjectSettingsDS GetProjectSettings(Document document) => GetStoredSettingsFromDocument(document);
    }

    partial class SettingsFunctions
    {
        /// <summary>A project's settings brought into the current storage (from the older map field, when it has one).</summary>
        internal static void InitializeDocumentSettings(Document document) => RetrieveOldProjectSettingsSaveFormatForDocumentAndAddToCurrentSavingMechanism(document);
    }
}
