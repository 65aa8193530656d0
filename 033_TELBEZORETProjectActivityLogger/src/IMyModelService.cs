/*
 * Declares the Revit-facing operations that an implementation must supply, keeping Revit API calls
 * behind a single interface. Most members take a Document or UIDocument and return either logging
 * DTOs or MyItem, MyPair and MyVport lists. Several members pass a second result back through an
 * out parameter alongside their return value.
 */
using System.Collections.Generic;
using TELBEZO.PAL.Models;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System;

namespace TELBEZO.RET.ProjectActivityLogger
{
    /// <summary>
    /// Methods that use the Revit API.
    /// </summary>
    /// <remarks>This class was designed in a way that can be copied to a different application with few modifications.</remarks>
    public interface IMyModelService
    {
        void CycleViewsShowSelectedItem(UIDocument uiDoc, MyItem SelectedItem);

        void OpenDialog_Phase();

        void OpenDialog_DesignOptions();

        void OpenDialog_Worksets();

        void OpenDialog_Materials();

        int GetSheetCount(Document doc);

        void DeleteItem(UIDocument uiDoc, MyItem SelectedItem);

        /// <summary>
        /// The out flag reports whether the document is workshared, next to the name that is
        /// returned.
        /// </summary>
        string GetCentralFileName(Document doc, out bool isWorkshared);

        string GetCentralFileName(Document doc);

        bool InCentralFile(string central, string local);

        string GetLevel(Document doc, ElementId id);

        List<Level> GetLevels(Document doc);

        List<MyItem> GetLevelsAsMyItem(Document doc);

        int GetOpenViewCount(UIDocument uiDoc);

        /// <summary>
        /// Takes the UIControlledApplication rather than a Document, along with this application's
        /// own name, version and a log date.
        /// </summary>
        List<LogAddInDTO> GetAddIns(UIControlledApplication app, string ourAppName, string ourAppVersion, DateTime logDate);

        List<LogLinkDTO> GetLinks(Document doc, string centralFileName, Guid DocSessionID, string pathName);

        string GetLocalFileName(Document doc);

        /// <summary>
        /// The workshared flag and central file name are passed in here, so callers would have them
        /// already, for example from GetCentralFileName.
        /// </summary>
        LogMachineDTO GetMachinLog(Guid docGuid, string centralFileName, bool isWorkshared);

        List<MyItem> GetRoomsToMyItems(Document doc);

        List<MyItem> GetSpacesToMyItems(Document doc);

        string GetShortFileName(Document doc);

        string GetShortFileName(string path);

        string GetJournalFile(Document doc);

        /// <summary>
        /// Returns view-type DTOs, and passes the document summary back through the out parameter.
        /// </summary>
        List<LogViewTypeDTO> GetSummary(Document doc, string centralFileName, Guid docGuid, int eventId, DateTime summaryDate, bool isWorkshared, out LogSummaryDTO summary);

        /// <summary>
        /// Returns the warning DTOs, and passes back warningIdct as a separate out count.
        /// </summary>
        List<LogWarningDTO> GetWarnings(Document doc, Guid docId, string centralFileName, out int warningIdct);

        WorksetInfo GetWorksetStatus(Document doc);

        string GetWorksetName(Document doc, ElementId elemId);

        List<MyVport> GetVports(Document doc);

        List<MyVport> GetSheetsAndVports(Document doc);

        List<MyPair> GetFamilyCategoryCount(Document doc);

        List<MyPair> GetRoomOrSpacesArea(Document doc);

        List<MyPair> GetRoomsArea(Document doc);

        List<MyPair> GetRoomsCount(Document doc);

        List<MyPair> GetSpacesArea(Document doc);

        List<MyPair> GetSpacesCount(Document doc);

        void ShowSelectedViewSheet(UIDocument uiDoc, MyVport SelectedItem);

        /// <summary>
        /// Returns the families and fills the out list with category pairs, so one call yields
        /// both.
        /// </summary>
        List<MyItem> GetFamiliesAndCategories(Document doc, bool isInplace, out List<MyPair> categories);

        /// <summary>
        /// Filters a family list the caller already holds, such as the one from
        /// GetFamiliesAndCategories, by category name.
        /// </summary>
        List<MyItem> GetFamiliesByCategory(Document doc, List<MyItem> allFamilies, string category);

        List<MyItem> GetTypesByFamilyName(Document doc, string familyName);

        List<MyItem> GetInstancesByTypeName(Document doc, string familyName, string typeName);

        List<MyItem> GetViewTypesAndNames(Document doc, out List<MyPair> viewTypes);
    }
}
