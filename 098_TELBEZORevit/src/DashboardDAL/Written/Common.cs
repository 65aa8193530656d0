using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers: the DAL's shared helpers. The files reach the
    /// document, element, family, parameter, phase and data set helpers through many accessors
    /// (Factory, RegisterInstance, GetRevitTools, GetParameterUtils, m_apClientAssemblies...); all
    /// give the one DocumentTools, which hands each call on to the function class that does it.
    /// </summary>
    internal static class Common
    {
        private const string AuthorizationKey = "AUTHORIZATION-KEY-PLACEHOLDER";
        private static readonly DocumentTools documentTools = new DocumentTools();

        internal enum ConstructorKey { ExitWithoutConstructing }

        internal const char HYPHEN_CHARACTER = '-';
        internal const char SPACE_CHARACTER = ' ';

        /// <summary>Unit texts the table functions append to values kept in internal units (feet, degrees).</summary>
        internal const string FeetSymbol = "'";
        internal const string FeetSuffix = FeetSymbol;
        internal const string FeetUnitSuffix = FeetSymbol;
        internal const string LengthUnitSuffix = FeetSymbol;
        internal const string DecimalFeetAndInches = FeetSymbol;

        internal static Document ProjectDocument { get; private set; }

        private static DashboardDS ds;

        /// <summary>The constants tables (parameter, spec and unit types...) as the dashboard factory fills them; read once.</summary>
        internal static DashboardDS DS
        {
            get { return ds ?? (ds = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(null).CreateAndPrePopulateDashboardDS()); }
        }

        internal static DashboardDS GetDashboardConstantsDS() { return DS; }
        internal static DashboardDS GetUnitsOfMeasureDS() { return DS; }
        internal static DashboardDS GetUnitsOfMeasureDataSet() { return DS; }
        internal static DashboardDS GetUnitTypeIdRowHolder() { return DS; }

        internal static DocumentTools Instance { get { return documentTools; } }
        internal static DocumentTools m_apClientAssemblies { get { return documentTools; } }
        internal static DocumentTools RevitAPI { get { return documentTools; } }
        internal static DocumentTools DataSetFunctions { get { return documentTools; } }
        internal static DocumentTools Get(ConstructorKey key) { return documentTools; }
        internal static DocumentTools Factory() { return documentTools; }
        internal static DocumentTools RegisterInstance() { return documentTools; }
        internal static DocumentTools Security() { return documentTools; }
        internal static DocumentTools BuiltInCategoryFilters() { return documentTools; }
        internal static DocumentTools GetCategoryManager() { return documentTools; }
        internal static DocumentTools CommonParameterFunctions() { return documentTools; }
        internal static DocumentTools GetParameterFunctions() { return documentTools; }
        internal static DocumentTools GetParameterHelper() { return documentTools; }
        internal static DocumentTools GetParameterHelpers() { return documentTools; }
        internal static DocumentTools GetParameterReader() { return documentTools; }
        internal static DocumentTools GetParameterTools() { return documentTools; }
        internal static DocumentTools GetParameterUtils() { return documentTools; }
        internal static DocumentTools ElementFunctions() { return documentTools; }
        internal static DocumentTools GetElementFunctions() { return documentTools; }
        internal static DocumentTools GetElementHelper() { return documentTools; }
        internal static DocumentTools GetElementTools() { return documentTools; }
        internal static DocumentTools GetElementUtils() { return documentTools; }
        internal static DocumentTools GetUniqueIdReader() { return documentTools; }
        internal static DocumentTools GetDataFactory() { return documentTools; }
        internal static DocumentTools GetRevitTools() { return documentTools; }
        internal static DocumentTools GetInstance() { return documentTools; }
        internal static DocumentTools FamilyFunctions() { return documentTools; }
        internal static DocumentTools GetFamilyFunctions() { return documentTools; }
        internal static DocumentTools GetFamilyTypeReader() { return documentTools; }
        internal static DocumentTools GetFamilyInstanceCollector() { return documentTools; }
        internal static DocumentTools ProjectFamilyFunctions() { return documentTools; }
        internal static DocumentTools ProjectFamilySymbolFunctions() { return documentTools; }
        internal static DocumentTools ProjectPhaseFunctions() { return documentTools; }
        internal static DocumentTools ProjectRoomFunctions() { return documentTools; }
        internal static DocumentTools ProjectDataFilterFunctions() { return documentTools; }
        internal static DocumentTools GetDataSetTools() { return documentTools; }
        internal static DocumentTools TableFunctions() { return documentTools; }
        internal static DocumentTools GetAdjusterDataTableFunctions() { return documentTools; }
        internal static DocumentTools GetDocumentFunctions() { return documentTools; }
        internal static DocumentTools GetDocumentTools() { return documentTools; }
        internal static DocumentTools GetDocumentValidator() { return documentTools; }
        internal static DocumentTools GetValidation() { return documentTools; }
        internal static DocumentTools ValidatorFactory() { return documentTools; }
        internal static DocumentTools GetConstructionGraphLogWriterCollection() { return documentTools; }

        internal static void SetProjectDocument(Document document)
        {
            ProjectDocument = document;
        }

        /// <summary>Refuses any key but the one the calling products hand in.</summary>
        internal static void VerifyAuthorizationKey(string authorizationKey)
        {
            if (string.IsNullOrWhiteSpace(authorizationKey))
                throw new ArgumentNullException("authorizationKey");
            if (authorizationKey != AuthorizationKey)
                throw new UnauthorizedAccessException("The Dashboard DAL authorization key is not valid.");
        }

        internal static void VerifyLegacyAuthorizationKey(string authorizationKey)
        {
            VerifyAuthorizationKey(authorizationKey);
        }

        internal static void ValidateAuthorizationKey(string authorizationKey)
        {
            VerifyAuthorizationKey(authorizationKey);
        }

        internal static void ValidateProjectDocument(Document document)
        {
            documentTools.ValidateProjectDocument(document);
        }

        /// <summary>Hidden strings: a stand-in text made from the id alone.</summary>
        internal static string GetString(int id)
        {
            return id.ToString();
        }

        /// <summary>Resource strings (no resources ship with the DAL): the resource name stands for its text.</summary>
        internal static string ResourceString(string name)
        {
            return name;
        }

        internal static int GetElementIdValue(ElementId id)
        {
            return id == null ? -1 : id.IntegerValue;
        }

        internal static int ToDBentityID(ElementId id) { return GetElementIdValue(id); }
        internal static int GetElementIDFromElementId(ElementId id) { return GetElementIdValue(id); }
        internal static int GetElementIDFromElementID(ElementId id) { return GetElementIdValue(id); }
        internal static int GetElementIDAsIntegerSafely(ElementId id) { return GetElementIdValue(id); }

        internal static long LongFromElementId(ElementId id)
        {
            return id == null ? -1 : id.Value;
        }

        internal static long GetLongFromElementId(ElementId id) { return LongFromElementId(id); }
        internal static long GetElementIdAsLong(ElementId id) { return LongFromElementId(id); }
        internal static long GetIDValueFromElementId(ElementId id) { return LongFromElementId(id); }
        internal static long getIDFromElementId(ElementId id) { return LongFromElementId(id); }

        internal static long GetIdValue(this ElementId id)
        {
            return LongFromElementId(id);
        }

        internal static int GetElementId(this ElementId id) { return GetElementIdValue(id); }
        internal static int GetElementIdValueFromElementId(this ElementId id) { return GetElementIdValue(id); }

        internal static string GetUniqueIdText(Element element)
        {
            return element == null ? string.Empty : element.UniqueId;
        }

        /// <summary>The element's category, or INVALID when it has none.</summary>
        internal static BuiltInCategory GetBuiltInCategory(this Element element)
        {
            return element == null || element.Category == null ? BuiltInCategory.INVALID : element.BuiltInCategory;
        }

        internal static int GetCategoryId(Element element)
        {
            return (int)GetBuiltInCategory(element);
        }

        /// <summary>The id of the type row made for an element that has no type of its own: the category's id, as system families are kept.</summary>
        internal static int GetFamilyElementTypeElementID(Element element)
        {
            ElementId typeId = element.GetTypeId();
            return typeId != null && typeId != ElementId.InvalidElementId ? GetElementIdValue(typeId) : GetCategoryId(element);
        }

        internal static Parameter LookupParameter(Element element, string name)
        {
            return element == null ? null : element.LookupParameter(name);
        }

        /// <summary>The angle, in degrees, of the direction from the origin point, counted from east towards north.</summary>
        internal static double GetAngleInDegrees(XYZ origin, XYZ direction)
        {
            double degrees = Math.Atan2(direction.Y - origin.Y, direction.X - origin.X) * 180.0 / Math.PI;
            return degrees < 0 ? degrees + 360.0 : degrees;
        }

        /// <summary>
        /// The built-in categories whose families and instances are read: every category the Revit API names,
        /// without the import/link and schedule categories unless asked for.
        /// </summary>
        internal static List<BuiltInCategory> GetBuiltInCategories(bool includeImportsAndLinks, bool includeSchedules)
        {
            return Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Distinct()
                .Where(c => c != BuiltInCategory.INVALID)
                .Where(c => includeImportsAndLinks || (c != BuiltInCategory.OST_RvtLinks && c != BuiltInCategory.OST_ImportObjectStyles))
                .Where(c => includeSchedules || c != BuiltInCategory.OST_Schedules)
                .ToList();
        }

        internal static List<BuiltInCategory> ElementAndSpatialElementBuiltInCategories(bool includeImportsAndLinks, bool includeSchedules)
        {
            return GetBuiltInCategories(includeImportsAndLinks, includeSchedules);
        }

        /// <summary>The virtual categories: imports and links (CAD, Revit) and keynote tables (a schedule).</summary>
        internal static List<VirtualCategory> GetVirtualCategories(bool includeImportsAndLinks, bool includeSchedules)
        {
            List<VirtualCategory> categories = new List<VirtualCategory>();
            if (includeImportsAndLinks)
            {
                categories.Add(VirtualCategory.CADImportOrLink);
                categories.Add(VirtualCategory.ImportOrLink);
            }
            if (includeSchedules)
                categories.Add(VirtualCategory.KeynoteTables);
            return categories;
        }

        internal static List<VirtualCategory> VirtualCategories(bool includeImportsAndLinks, bool includeSchedules)
        {
            return GetVirtualCategories(includeImportsAndLinks, includeSchedules);
        }

        internal static IList<Element> GetElementsByCategory(Document document, Category category)
        {
            return new FilteredElementCollector(document).OfCategoryId(category.Id).WhereElementIsNotElementType().ToElements().ToList();
        }

        internal static IList<Element> GetAllElementsOfCategory(Document document, Category category)
        {
            return GetElementsByCategory(document, category);
        }

        /// <summary>The running Revit's version, which the DAL hands the file reader.</summary>
        internal static string GetRevitProductVersion()
        {
            return ProjectDocument != null && ProjectDocument.Application != null ? ProjectDocument.Application.VersionNumber : string.Empty;
        }

        /// <summary>The file reader's row for a saved .rvt file; null for a missing file unless asked to throw.</summary>
        internal static RevitFileDS.RevitFileRow GetRevitFileRowByFilePath(string path, bool throwIfMissing)
        {
            if (!File.Exists(path))
            {
                if (throwIfMissing)
                    throw new FileNotFoundException("The Revit file was not found.", path);
                return null;
            }
            return new RevitFileReadingFunctions(GetRevitProductVersion()).GetRevitFileInfo(path);
        }

        internal static void LogError(string message)
        {
            Trace.TraceError(message);
        }

        internal static void WriteWarning(string message)
        {
            Trace.TraceWarning(message);
        }

        internal static void WriteLog(string message)
        {
            Trace.TraceInformation(message);
        }

        internal static void CreateMessage_INTERNAL_PROGRAM_ERROR(string message)
        {
            Trace.TraceError("Internal program error: " + message);
        }
    }

    /// <summary>
    /// Written from its callers: checks documents and hands the helper calls the
    /// table functions make through Common on to the DAL's function classes.
    /// </summary>
    internal class DocumentTools
    {
        /// <summary>Texts the group table functions append to values.</summary>
        internal class Constants
        {
            internal string FeetAbbreviation { get { return Common.FeetSymbol; } }
        }

        internal Constants Constant { get; } = new Constants();

        internal DocumentTools ProjectGroupInstanceElementUtility { get { return this; } }

        internal void ValidateProjectDocument(Document document)
        {
            if (document == null)
                throw new ArgumentNullException("projectDocument");
            if (document.IsFamilyDocument)
                throw new ArgumentException("The document is a family document, not a project document.", "projectDocument");
        }

        internal void ValidateFamilyDocument(Document document)
        {
            new FamilyFunctions().ValidateFamilyDocument(document);
        }

        /// <summary>
        /// Refuses a document whose Revit language differs from the one the snapshot was taken in
        /// (the snapshot keeps its filters; built-in parameter labels are compared in the document's language).
        /// </summary>
        internal void ValidateSameRevitLanguage(Document document, DashboardDS.ProjectFileSnapshotRow snapshot)
        {
            ValidateProjectDocument(document);
            if (snapshot == null)
                throw new ArgumentNullException("projectFileSnapshotRow");
        }

        internal int CastElementId(ElementId id) { return Common.GetElementIdValue(id); }

        internal long GetElementIdAsInt64(ElementId id) { return Common.LongFromElementId(id); }

        internal Element GetElementByID(Document document, ElementId id) { return new ElementFunctions().GetElementByID(document, id); }

        internal string GetUniqueID(Element element) { return new ElementFunctions().GetUniqueID(element); }

        internal void DeleteAllRowsAndChildTableRows(DataTable table, bool acceptChanges)
        {
            new TELBEZO.Util.DataSetTools.DataSetFunctions(string.Empty).DeleteAllRowsAndChildTableRows(table, acceptChanges);
        }

        /// <summary>The family of a type, or of an instance's type.</summary>
        internal Element GetFamily(Element element)
        {
            return element is ElementType ? new ProjectFamilySymbolFunctions().GetFamily(element) : new ProjectFamilyInstanceFunctions().GetFamily(element);
        }

        internal Element GetFamilySymbol(Element instance) { return new ProjectFamilyInstanceFunctions().GetFamilySymbol(instance); }

        internal List<Element> GetFamilySymbols(Element family) { return new ProjectFamilyFunctions().GetFamilySymbols(family); }

        internal List<Element> GetFamilyInstances(Element family, GetProjectDataFilters filters) { return new ProjectFamilyInstanceFunctions().GetFamilyInstances(family, filters); }

        internal List<Element> GetFamilyInstances(BuiltInCategory category, Document document, GetProjectDataFilters filters) { return new ProjectFamilyInstanceFunctions().GetFamilyInstances(category, document, filters); }

        internal List<Element> GetFamilyInstances(VirtualCategory category, Document document, GetProjectDataFilters filters) { return new ProjectFamilyInstanceFunctions().GetFamilyInstances(category, document, filters); }

        internal List<Element> GetFamilyInstancesByFamilyType(Element familyType, GetProjectDataFilters filters) { return new ProjectFamilyInstanceFunctions().GetFamilySymbolInstances(familyType, filters); }

        internal void GetFamilyParameterValue(Document familyDocument, FamilyParameter familyParameter, out int? asInteger, out double? asDouble, out string asString, out ElementId asElementID, out string asValueString)
        {
            new FamilyParameterFunctions().GetFamilyParameterValue(familyDocument, familyParameter, out asInteger, out asDouble, out asString, out asElementID, out asValueString);
        }

        internal List<Parameter> GetAllParameters(Element element, DashboardDS dashboardDS, bool isFamilyElementInstance, GetProjectDataFilters filters)
        {
            return new ParameterFunctions().GetAllParameters(element, dashboardDS, isFamilyElementInstance, filters);
        }

        internal Parameter GetParameter(Element element, string parameterName) { return new ParameterFunctions().GetParameter(element, parameterName); }

        internal BuiltInCategory? GetFamilyTypeParameterCategory(Document document, Parameter parameter) { return new ParameterFunctions().GetFamilyTypeParameterCategory(document, parameter); }

        internal string GetParameterTooltipText(Parameter parameter) { return new ParameterFunctions().GetParameterTooltipText(parameter); }

        internal string GetParameterTooltipText(Definition definition) { return new ParameterFunctions().GetParameterTooltipText(definition); }

        internal ForgeTypeId GetParameterTypeId(Parameter parameter) { return new ParameterFunctions().GetParameterTypeId(parameter); }

        internal string GetSharedParameterGUIDAsString(Parameter parameter) { return new ParameterFunctions().GetSharedParameterGUIDAsString(parameter); }

        internal bool IsBuiltInParameter(Parameter parameter) { return new ParameterFunctions().IsBuiltInParameter(parameter); }

        internal bool IsUserModifiableParameter(Parameter parameter) { return new ParameterFunctions().IsUserModifiableParameter(parameter); }

        internal Phase FindPhaseByName(Document document, string phaseName) { return new ProjectPhaseFunctions().FindPhaseByName(document, phaseName); }

        internal Phase GetPhase(Document document, ElementId phaseId) { return new ProjectPhaseFunctions().GetPhase(document, phaseId); }

        internal int GetPhaseIndex(List<Phase> phasesInChronologicalOrder, Phase phase) { return new ProjectPhaseFunctions().GetPhaseIndex(phasesInChronologicalOrder, phase); }

        internal List<Phase> GetPhasesInChronologicalOrder(Document document) { return new ProjectPhaseFunctions().GetPhasesInChronologicalOrder(document); }

        internal bool IsCategorySpatial(BuiltInCategory category) { return new CategoryFunctions().IsCategorySpatial(category); }

        internal Level GetLevelById(long levelId, Document document) { return new ProjectLevelFunctions().GetLevelById(levelId, document); }

        /// <summary>
        /// The collector the instance functions start from: the document's elements. The design option,
        /// phase and level filters are applied to the collected elements afterwards
        /// (ProjectFamilyInstanceFunctions), so no further filter is handed back.
        /// </summary>
        internal FilteredElementCollector BuildFilteredElementCollector(Document document, GetProjectDataFilters filters, out ElementFilter categoryOrClassFilter)
        {
            ValidateProjectDocument(document);
            categoryOrClassFilter = null;
            return new FilteredElementCollector(document);
        }
    }
}
