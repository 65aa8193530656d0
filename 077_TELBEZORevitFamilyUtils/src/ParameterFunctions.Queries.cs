/*
 * Reads parameter data out of an open family document and exposes it as datasets, lists and
 * display strings. GetParameters collects the FamilyManager parameters into a name-keyed sorted
 * list and settles name clashes. It sorts each parameter into built-in, shared or family with
 * GetParameterDefinitionType. It then adds unit, spec and group names from the dashboard dataset
 * and writes one FamilyParametersDS row per parameter. The value readers make sure a current
 * family type exists, making a temporary one inside a transaction that is rolled back afterwards.
 * The delete overloads only forward to DeleteParametersCore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

using TELBEZO.Util.LoggingTools;
using CTCRD = TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardData;
using FamilyParametersDS = TELBEZO.Revit.FamilyUtilsData.FamilyParametersDS;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {


        #region Read Parameters
        /// <summary>
        /// Builds a FamilyParametersDS with one accepted row per parameter that passes the ignore
        /// list and the definition-type filter. The rows are keyed by the de-duplicated name. The
        /// same FamilyParameter objects are returned through parametersFound, in sorted key order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FamilyParametersDS GetParameters(Document openedFamilyDocument, ParameterDefinitionTypes onlyOfDefinitionTypes, List<string> parameterNamesToIgnore, out List<FamilyParameter> parametersFound)
        {
            // Assigned before validation so the out list exists even when validation throws.
            parametersFound = new List<FamilyParameter>();

            Common common = new Common();
            // Validation runs before any FamilyManager access.
            common.ValidateFamilyDocument(openedFamilyDocument);

            // A null ignore list is treated as empty, so the name check below can always run.
            if (parameterNamesToIgnore == null) { parameterNamesToIgnore = new List<string>(); }

            #region determine the Revit version
            int revitVersion = -1;
            try
            {
                // TryParse writes 0 into revitVersion when the version string is not a whole
                // number, so the -1 start value only satisfies definite assignment.
                int.TryParse(openedFamilyDocument.Application.VersionNumber, out revitVersion);
            }
            catch { }
            #endregion

            // This dashboard dataset is the lookup source for the unit, spec and group rows used
            // in the loop below.
            DashboardDS dbds = common.GetDashboardDataSet(revitVersion);

            #region record entries in dictionary to prevent duplicates from displaying
            // Keyed by parameter name, so later rows come out in key order and each name maps to
            // exactly one entry.
            SortedList<string, FamilyParameter> parametersMasterList = new SortedList<string, FamilyParameter>();

            foreach (FamilyParameter fp in openedFamilyDocument.FamilyManager.Parameters)
            {
                // Names that isSearchTextFoundInList matches against the ignore list are left out
                // before any duplicate handling.
                if (common.CommonBoolenFunctions().isSearchTextFoundInList(fp.Definition.Name, parameterNamesToIgnore, true) == false)
                {
                    // The first parameter seen with a name takes the plain name as its key.
                    if (parametersMasterList.ContainsKey(fp.Definition.Name) == false)
                    {
                        parametersMasterList.Add(fp.Definition.Name, fp);
                    }
                    else
                    {
                        // A built-in parameter that clashes with an existing name never takes the
                        // plain key. It is stored under name + duplicateSuffixSeparator + n, where
                        // n is the smallest unused number starting at 1.
                        if (GetParameterDefinitionType(fp) == ParameterDefinitionTypes.BuiltIn)
                        {
                            bool valueFound = false;
                            int uniqueValueAppender = 0;

                            while (valueFound == false)
                            {
                                // n counts up from 1 until the suffixed key is free, so a second
                                // and third built-in "Width" get suffixes 1 and 2.
                                uniqueValueAppender++;
                                if (parametersMasterList.Keys.Contains(fp.Definition.Name + duplicateSuffixSeparator + uniqueValueAppender.ToString()) == false)
                                {
                                    valueFound = true;
                                }
                            }
                            parametersMasterList.Add(fp.Definition.Name + duplicateSuffixSeparator + uniqueValueAppender.ToString(), fp);
                           
                        }
                        else
                        {
                            // A non-built-in parameter always wins the plain name and displaces
                            // the earlier entry. If that earlier entry was not built-in, it is
                            // dropped and only the later one is reported.
                            FamilyParameter previousFP = parametersMasterList[fp.Definition.Name];
                            parametersMasterList.Remove(fp.Definition.Name);
                            parametersMasterList.Add(fp.Definition.Name, fp);

                            #region clean up built-in datapoints
                            // A displaced built-in parameter is kept under a suffixed key. For
                            // example, a built-in "Width" followed by a family "Width" ends as
                            // "Width" for the family parameter and "Width" + separator + "1" for
                            // the built-in one.
                            if (GetParameterDefinitionType(previousFP) == ParameterDefinitionTypes.BuiltIn)
                            {
                                bool valueFound = false;
                                int uniqueValueAppender = 0;

                                while (valueFound == false)
                                {
                                    uniqueValueAppender++;
                                    if (parametersMasterList.Keys.Contains(fp.Definition.Name + duplicateSuffixSeparator + uniqueValueAppender.ToString()) == false)
                                    {
                                        valueFound = true;
                                    }
                                }
                                parametersMasterList.Add(fp.Definition.Name + duplicateSuffixSeparator + uniqueValueAppender.ToString(), previousFP);
                            }
                            #endregion
                        }
                    }
                }
            }
            #endregion

            #region record and return dataset
            FamilyParametersDS dsToReturn = new FamilyParametersDS();

            // These locals are declared once and reused across iterations, which is why each one
            // is reset at the top of the loop.
            string paraFormula = string.Empty;
            int paraFormatOptions = int.MinValue;
            string paraFormatOptionsString = string.Empty;
            FamilyParameter fP = null;
            string forgeUnitType = null;
            string forgeUnitName = null;
            string forgeSpecType = null;
            string forgeSpecName = null;
            string forgeParamGroupType = null;
            string forgeParamGroupName = null;

            #region iterate through parameters and save out the data
            foreach (string keyvalue in parametersMasterList.Keys)
            {
                // Resetting these prevents a Forge value found for one parameter from leaking into
                // the next parameter's row when its lookups fail.
                forgeUnitType = null;
                forgeUnitName = null;
                forgeSpecType = null;
                forgeSpecName = null;
                forgeParamGroupType = null;
                forgeParamGroupName = null;
                fP = parametersMasterList[keyvalue];
                ParameterDefinitionTypes definitionType = GetParameterDefinitionType(fP);
                // The definition types are combined as bit flags. All passes everything; otherwise
                // a parameter passes when its type shares a bit with the filter, so Shared|Family
                // passes shared and family parameters but drops built-in ones.
                if (onlyOfDefinitionTypes == ParameterDefinitionTypes.All || ((onlyOfDefinitionTypes & definitionType) != 0))
                {
                    #region formula
                    // A null formula is stored as an empty string.
                    if (fP.Formula == null) { paraFormula = string.Empty; }
                    else { paraFormula = fP.Formula; }
                    #endregion
                    #region units

                    // int.MinValue and null mark "no display unit". The row's DisplayUnitType
                    // column is set to null later when the MinValue sentinel is still present.
                    paraFormatOptions = int.MinValue;
                    paraFormatOptionsString = null;

                    ForgeTypeId forgeTypeId = null;
                    try
                    {
                        // Any exception leaves forgeTypeId null, which leaves the unit name, type
                        // and display-unit columns at their null sentinels.
                        forgeTypeId = fP.GetUnitTypeId();
                    }
                    catch { }
                    if (forgeTypeId != null)
                    {
                        // The normalized id from ForgeUtils is the key for the dashboard
                        // UnitTypeId table. The legacy display-unit value then chains into a
                        // second lookup in DisplayUnitType for its display name.
                        forgeUnitType = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(forgeTypeId.TypeId);
                        DashboardDS.UnitTypeIdRow utRow = dbds.UnitTypeId.FindByTypeId(forgeUnitType);
                        if (utRow != null)
                        {
                            forgeUnitName = utRow.DisplayName;
                            if (utRow.IsLegacyDisplayUnitTypeEnumValueNull() == false)
                            {
                                // The legacy enum value is copied only when the unit row holds
                                // one. Without it, paraFormatOptions stays at int.MinValue.
                                paraFormatOptions = utRow.LegacyDisplayUnitTypeEnumValue;
                                DashboardDS.DisplayUnitTypeRow dutRow = dbds.DisplayUnitType.FindByID(paraFormatOptions);
                                if (dutRow != null)
                                {
                                    paraFormatOptionsString = dutRow.DisplayName;
                                }
                            }
                        }
                    }
                    #endregion
                    #region definintion types
                    string specGUID = string.Empty;
                    bool specVisible = false;
                    // Type, group and storage are each recorded twice: as the enum's integer value
                    // and as its name.
                    int pType = (int)fP.Definition.ParameterType;
                    string pTypeString = fP.Definition.ParameterType.ToString();
                    int pGroup = (int)fP.Definition.ParameterGroup;
                    string pGroupString = fP.Definition.ParameterGroup.ToString();
                    int pStorageType = (int)fP.StorageType;
                    string pStorageTypeString = fP.StorageType.ToString();
                    bool paraRefersToTypeCatalogFamilies = false;
                    int paraFilteredElementCategory = -1;
                    // The spec and group Forge ids are found through the legacy enum integers.
                    // When no dashboard row matches, these columns stay null for the row.
                    DashboardDS.SpecTypeIdRow specTypeRow = dbds.SpecTypeId.FindByLegacyParameterTypeEnumValue(pType);
                    if (specTypeRow != null)
                    {
                        forgeSpecType = specTypeRow.TypeId;
                        forgeSpecName = specTypeRow.DisplayName;
                    }
                    DashboardDS.GroupTypeIdRow gtRow = dbds.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(pGroup);
                    if (gtRow != null)
                    {
                        forgeParamGroupType = gtRow.TypeId;
                        forgeParamGroupName = gtRow.DisplayName;
                    }

                    // Fills specGUID and specVisible. The GUID stays empty for parameters that are
                    // not shared, and specVisible itself is not written to the row below.
                    GetSharedParameterSettings(fP, ref specGUID, ref specVisible);

                    #region handle ElementID specification for parameters that store references
                    // Family-type parameters hold an ElementId that points at another loaded type.
                    // That element's category is recorded so the row shows which category the
                    // parameter refers to.
                    if (fP.Definition.ParameterType == ParameterType.FamilyType)
                    {
                        paraRefersToTypeCatalogFamilies = true;

                        ElementId storedFamilyTypeValue = null;
                        try
                        {
                            if (fP.StorageType == StorageType.ElementId)
                            {
                                // The value is read from the current family type. Any failure, or
                                // a non-ElementId storage type, leaves the category at -1.
                                storedFamilyTypeValue = openedFamilyDocument.FamilyManager.CurrentType.AsElementId(fP);
                            }
                        }
                        catch { }

                        if (storedFamilyTypeValue != null)
                        {
                            Element e = openedFamilyDocument.GetElement(storedFamilyTypeValue);
                            if (e != null && e.Category != null && e.Category.Id != null)
                            {
                                // For example, a value that points at a nested door type records
                                // the integer id of that type's category.
                                paraFilteredElementCategory = e.Category.Id.IntegerValue;
                            }
                        }
                    }
                    #endregion

                    // The column order here must match the generated AddFamilyParameterRow
                    // signature. The -1 category is widened to long and turned into a null just
                    // after.
                    FamilyParametersDS.FamilyParameterRow pRow = dsToReturn.FamilyParameter.AddFamilyParameterRow
                        (keyvalue, pType, pTypeString, pGroup, pGroupString, (int)definitionType, definitionType.ToString(), specGUID, pStorageType,
                         pStorageTypeString, paraFormatOptions, paraFormatOptionsString, fP.IsReadOnly, fP.IsDeterminedByFormula, fP.IsInstance, fP.IsReadOnly,
                         fP.CanAssignFormula, paraFormula, forgeUnitType, forgeUnitName, forgeSpecType, forgeSpecName, forgeParamGroupType, forgeParamGroupName,
                         paraRefersToTypeCatalogFamilies, (long)paraFilteredElementCategory);
                    if (pRow != null)
                    {
                        // The sentinel values are written first and then cleared to DBNull, so
                        // consumers see null rather than int.MinValue or -1.
                        if (paraFormatOptions == int.MinValue) { pRow.SetDisplayUnitTypeNull(); }
                        if (paraFilteredElementCategory == -1) { pRow.SetFamilyTypeCategoryIDNull(); }
                    }
                    // Only parameters that pass the definition-type filter are added to the out
                    // list, so it always matches the dataset rows one-to-one.
                    parametersFound.Add(fP);
                    #endregion

                }

            }
            #endregion

            // Marks every added row as unchanged, so the returned dataset reports no pending
            // changes.
            dsToReturn.AcceptChanges();
            return dsToReturn;
            #endregion
        }


        #region Create Type Catalog related methods
        /// <summary>
        /// Chooses which parameters become type catalog columns. Family-type parameters are always
        /// left out. Instance parameters are left out unless the options allow them. Names matched
        /// by the exclusion text are skipped, and only Double, Integer, String and ElementId
        /// storage qualifies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal List<FamilyParameter> GetParametersForTypeCatalog(Document openedFamilyDocument, CreateTypeCatalogOptions creatTypeCatalogOptions)
        {
            List<FamilyParameter> toReturn = new List<FamilyParameter>();

            Common common = new Common();
            common.ValidateFamilyDocument(openedFamilyDocument);

            // Options are checked only after the document is validated, so a bad document reports
            // first.
            if (creatTypeCatalogOptions == null) { throw new ArgumentNullException("The CreateTypeCatalogOptions parameter value must be provided."); }

            Dictionary<string, FamilyParameter> potentialParameters = new Dictionary<string, FamilyParameter>();
            List<FamilyParameter> parametersToExclude = new List<FamilyParameter>();

            List<string> nameSearchValues = null;

            foreach (FamilyParameter fp in openedFamilyDocument.FamilyManager.GetParameters())
            {
                // Instance parameters pass only when IncludeInstanceParameters is set. Type
                // parameters always pass this test.
                if (creatTypeCatalogOptions.IncludeInstanceParameters || fp.IsInstance == false)
                {
                    // Family-type parameters never become catalog columns.
                    if (fp.Definition.ParameterType != ParameterType.FamilyType)
                    {
                        if (string.IsNullOrWhiteSpace(creatTypeCatalogOptions.ExcludeParametersWithNamesIncluding) == false)
                        {
                            // The pipe-delimited exclusion text is split once, on first use, and
                            // reused for every later parameter. For example "Cost|Note" gives two
                            // search values.
                            if (nameSearchValues == null) { nameSearchValues = creatTypeCatalogOptions.ExcludeParametersWithNamesIncluding.Split('|').ToList(); }
                            if (common.CommonBoolenFunctions().isSearchTextFoundInList(fp.Definition.Name, nameSearchValues, true))
                            {
                                continue;
                            }
                        }


                        // Parameters with any other storage type are skipped without appearing in
                        // either collection.
                        if (fp.StorageType == StorageType.Double ||
                            fp.StorageType == StorageType.Integer ||
                            fp.StorageType == StorageType.String ||
                            fp.StorageType == StorageType.ElementId)
                        {
                            if (potentialParameters.ContainsKey(fp.Definition.Name) == false)
                            {
                                potentialParameters.Add(fp.Definition.Name, fp);
                            }
                            else
                            {
                                // A repeated name puts the first parameter on the exclusion list,
                                // and the repeat is never added. As a result, a name shared by two
                                // parameters drops out of the catalog entirely.
                                FamilyParameter previousFamilyParameter = potentialParameters[fp.Definition.Name];
                                parametersToExclude.Add(previousFamilyParameter);
                            }
                        }
                    }
                }
            }

            // The sorted path orders by parameter name. The other path keeps Dictionary
            // enumeration order.
            if (creatTypeCatalogOptions.SortParametersAlphabetically)
            {
                SortedList<string, FamilyParameter> sortedList = new SortedList<string, FamilyParameter>();

                foreach (FamilyParameter fp in potentialParameters.Values)
                {
                    // Because every name that was excluded loses its only entry here, the
                    // SortedList never sees a duplicate key.
                    if (parametersToExclude.Contains(fp) == false)
                    {
                        sortedList.Add(fp.Definition.Name, fp);
                    }
                }
                foreach (FamilyParameter fp in sortedList.Values)
                {
                    toReturn.Add(fp);
                }
            }
            else
            {
                // Same exclusion test as the sorted branch, with no reordering.
                foreach (FamilyParameter fp in potentialParameters.Values)
                {
                    if (parametersToExclude.Contains(fp) == false)
                    {
                        toReturn.Add(fp);
                    }
                }
            }

            return toReturn;

        }
        #endregion
        #endregion



        #region Common Read Methods
        /// <summary>
        /// Classifies a parameter by the concrete type of its Definition. An ExternalDefinition is
        /// Shared. An InternalDefinition is BuiltIn when it maps to a BuiltInParameter, Shared when
        /// the parameter reports IsShared, and Family otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParameterDefinitionTypes GetParameterDefinitionType(FamilyParameter parameter)
        {
            if (parameter == null) { throw new ArgumentNullException("The FamilyParameter parameter value must be provided."); }

            ExternalDefinition externalDefinition = parameter.Definition as ExternalDefinition;
            InternalDefinition internalDefinition = parameter.Definition as InternalDefinition;

            if (externalDefinition != null)
            {
                return ParameterDefinitionTypes.Shared;
            }
            else if (internalDefinition != null)
            {
                // The built-in test comes before IsShared, so an internal definition with a real
                // BuiltInParameter is always classed BuiltIn.
                if (internalDefinition.BuiltInParameter != BuiltInParameter.INVALID)
                {
                    return ParameterDefinitionTypes.BuiltIn;
                }
                else if (parameter.IsShared)
                {
                    // A shared parameter loaded into the family can appear with an internal
                    // definition. IsShared still classes it as Shared.
                    return ParameterDefinitionTypes.Shared;
                }
                else
                {
                    return ParameterDefinitionTypes.Family;
                }
            }
            else
            {
                // Any other Definition subtype has no classification, and the exception names the
                // parameter.
                throw new Exception("The type of FamilyParameter definition for " + parameter.Definition.Name + ", was not found.");
            }
        }

        /// <summary>
        /// Reports a shared GUID and a visibility flag through the ref arguments. The GUID is set
        /// only for external definitions or shared internal ones; every other parameter leaves it
        /// empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetSharedParameterSettings(FamilyParameter parameter, ref string GUID, ref bool isVisible)
        {
            // The defaults are written before the null check, so the caller's variables are reset
            // even when the method throws.
            GUID = string.Empty;
            isVisible = true;

            if (parameter == null) { throw new ArgumentNullException("The FamilyParameter parameter value must be provided."); }

            ExternalDefinition externalDefinition = parameter.Definition as ExternalDefinition;
            InternalDefinition internalDefinition = parameter.Definition as InternalDefinition;

            if (externalDefinition != null)
            {
                // Each property read has its own try, so a failure reading the GUID still lets
                // Visible be read, and each failure keeps its default.
                try
                {
                    GUID = externalDefinition.GUID.ToString();
                }
                catch { }
                try
                {
                    isVisible = externalDefinition.Visible;
                }
                catch { }
            }
            else if (internalDefinition != null)
            {
                try
                {
                    isVisible = internalDefinition.Visible;
                }
                catch { }
                try
                {
                    if (parameter.IsShared)
                    {
                        GUID = parameter.GUID.ToString();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Looks up a display name in the dashboard ParameterGroup table by integer id. An unknown
        /// id, or any load failure, gives an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetParameterGroupName(int groupIDToFind)
        {
            string toReturn = string.Empty;

            try
            {
                // Each call builds a new adapter and loads the dashboard data again, so calling
                // this in a loop repeats that load every time.
                DashboardDS.ParameterGroupRow row = new DashboardDataAdapter().GetDashboardData().ParameterGroup.FindByID(groupIDToFind);
                if (row != null)
                {
                    toReturn = row.DisplayName;
                }
            }
            catch { }

            return toReturn;
        }

        /// <summary>
        /// Same lookup keyed by the enum value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetParameterGroupName(BuiltInParameterGroup groupIDToFind)
        {
            // Unlike the integer overload, this one falls back to the enum's own name rather than
            // an empty string.
            string toReturn = groupIDToFind.ToString();

            try
            {
                DashboardDS.ParameterGroupRow row = new DashboardDataAdapter().GetDashboardData().ParameterGroup.FindByID((int)groupIDToFind);
                if (row != null)
                {
                    toReturn = row.DisplayName;
                }
            }
            catch { }

            return toReturn;
        }

        /// <summary>
        /// Forwards with includeUnitSymbols set to false.
        /// </summary>
        [Obsolete("This method is obsolete, and defaults to NOT including unit symbols.  Please use the version that requires specifying whether or not to use unit symbols.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter)
        {
            return this.GetFamilyParameterValueAsString(openedFamilyDocument, parameter, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter, bool includeUnitSymbols)
        {
            // Defaults useDoubleValueForInches to true.
            return this.GetFamilyParameterValueAsString(openedFamilyDocument, parameter, includeUnitSymbols, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter, bool includeUnitSymbols, bool useDoubleValueForInches)
        {
            // Defaults forTypeCatalog to false, so unresolved ElementIds come back as their
            // integer text.
            return this.GetFamilyParameterValueAsString(openedFamilyDocument, parameter, includeUnitSymbols, useDoubleValueForInches, false);
        }

        /// <summary>
        /// Returns the current family type's value for a parameter as text. It first tries the
        /// formatted AsValueString, then falls back to a value read by storage type. Unless unit
        /// symbols are wanted, it strips bracketed or braced unit text. The current type may change
        /// as a side effect; any type created on the way is rolled back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetFamilyParameterValueAsString(Document openedFamilyDocument, FamilyParameter parameter, bool includeUnitSymbols, bool useDoubleValueForInches, bool forTypeCatalog)
        {
            if (openedFamilyDocument == null) { throw new ArgumentNullException("The Document parameter value must be provided."); }
            if (parameter == null) { throw new ArgumentNullException("The FamilyParameter parameter value must be provided."); }

            string toReturn = null;

            Transaction t = null;
            SubTransaction st = null;

            // When no type is current, the first type in FamilyManager.Types is made current. This
            // assignment happens outside any transaction opened below.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                foreach (FamilyType ft in openedFamilyDocument.FamilyManager.Types)
                {
                    openedFamilyDocument.FamilyManager.CurrentType = ft;
                    break;
                }
            }

            bool disposeTransactionRequired = false;
            // A transaction is opened only when the family still has no type, because NewType
            // below changes the document.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                disposeTransactionRequired = true;

                try
                {
                    t = new Transaction(openedFamilyDocument, "Temp Transaction");
                    t.Start();
                }
                catch (Exception)
                {
                    // When a Transaction cannot be started, a SubTransaction is used instead.
                    // Later the rollback checks st first, so whichever one was opened is the one
                    // undone.
                    t = null;
                    st = new SubTransaction(openedFamilyDocument);
                    st.Start();
                }
            }


            #region ensure that there is a FamilyType
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                //if there isn't a type - manufacture one, using the familyDocument Title name
                string fdTitle = System.IO.Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                // An unsaved document has an empty PathName, so the type is named "Family Type". A
                // saved "Door.rfa" gives a type named "Door".
                if (string.IsNullOrEmpty(fdTitle)) { fdTitle = "Family Type"; }

                // The new type is discarded by the rollback at the end. Every read in between goes
                // through CurrentType.
                FamilyType newFT = openedFamilyDocument.FamilyManager.NewType(fdTitle);
            }
            #endregion



            if (parameter.StorageType == StorageType.Double)
            {
                try
                {
                    // With useDoubleValueForInches set, length values in fractional-inch formats
                    // come back as raw numbers rather than formatted text.
                    if (useDoubleValueForInches)
                    {
                        if (parameter.GetUnitTypeId() == UnitTypeId.FeetFractionalInches)
                        {
                            // For feet-and-fractional-inches units, the internal double is
                            // returned unformatted.
                            toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsDouble(parameter).ToString();
                        }
                        else if (parameter.GetUnitTypeId() == UnitTypeId.FractionalInches)
                        {
                            // For fractional-inch units, the internal value is multiplied by 12 in
                            // decimal. A stored 0.5 becomes "6.00", since decimal multiplication
                            // adds the scales of 0.5 and 12.0.
                            toReturn = ((decimal)openedFamilyDocument.FamilyManager.CurrentType.AsDouble(parameter).Value * 12.0M).ToString();
                        }
                        else
                        {
                            // Any other unit keeps its formatted string.
                            toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                        }
                    }
                    else
                    {
                        toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                    }
                }
                catch
                {
                    // If the unit lookup or raw read throws, the formatted string is used instead.
                    toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                }
            }
            else
            {
                toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
            }


            // A null result means no formatted string was available, so the value is read by
            // storage type instead.
            if (toReturn == null)
            {
                switch (parameter.StorageType)
                {
                    case StorageType.Double:
                        // Without unit symbols, the raw internal double is returned using the
                        // current culture's number format.
                        double? paraDbl = openedFamilyDocument.FamilyManager.CurrentType.AsDouble(parameter);
                        if (paraDbl.HasValue)
                        {
                            if (includeUnitSymbols)
                            {
                                toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                            }
                            else
                            {
                                toReturn = paraDbl.Value.ToString();
                            }
                        }
                        break;
                    case StorageType.ElementId:
                        ElementId paraElementID = openedFamilyDocument.FamilyManager.CurrentType.AsElementId(parameter);
                        #region handle ElementId associated with material
                        bool materialParameter = false;
                        // Material parameters resolve to the material's name. When no material in
                        // the document has the stored id, the result is an empty string.
                        if (parameter.Definition.ParameterType == ParameterType.Material)
                        {
                            materialParameter = true;
                        }

                        if (materialParameter)
                        {
                            toReturn = string.Empty;
                            // All materials are scanned with no early exit, so if several share
                            // the id, the last match gives the name.
                            foreach (Material mat in new Common().GetMaterials(openedFamilyDocument))
                            {
                                if (mat.Id.IntegerValue == paraElementID.IntegerValue)
                                {
                                    toReturn = mat.Name;
                                }
                            }
                            break;
                        }
                        #endregion
                        Element elementAssociatedWithID = new Common().GetFamilyDocumentElement(openedFamilyDocument, paraElementID);
                        if (elementAssociatedWithID != null)
                        {
                            FamilySymbol fs = elementAssociatedWithID as FamilySymbol;
                            if (fs != null)
                            {
                                toReturn = fs.Name;
                                // A nested type whose name differs from its family is shown as
                                // "Family~Type", for example "Chair~Large". When the names are
                                // equal, only the type name is shown.
                                if (fs.Family != null && fs.Name != null && fs.Family.Name != fs.Name)
                                {
                                    toReturn = fs.Family.Name + "~" + fs.Name;
                                }
                            }
                            else
                            {
                                toReturn = elementAssociatedWithID.Name;
                            }
                        }
                        else if (forTypeCatalog)
                        {
                            // For type catalogs, an id with no matching element returns null
                            // instead of a number.
                            toReturn = null;
                        }
                        else
                        {
                            // Outside type catalogs, an unresolved id is reported as its integer
                            // value, for example "-1".
                            toReturn = paraElementID.IntegerValue.ToString();
                        }
                        break;
                    case StorageType.Integer:
                        int? paraInteger = openedFamilyDocument.FamilyManager.CurrentType.AsInteger(parameter);
                        if (paraInteger.HasValue)
                        {
                            if (includeUnitSymbols)
                            {
                                toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsValueString(parameter);
                            }
                            else
                            {
                                toReturn = paraInteger.Value.ToString();
                            }
                        }

                        break;
                    case StorageType.String:
                        // String values come back as stored, which may be null.
                        toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsString(parameter);
                        break;

                    default:

                        break;
                }
            }
            else if (includeUnitSymbols == false)
            {
                // Removes whitespace followed by the first bracketed or braced segment, so "2500
                // [mm]" becomes "2500". A plain "2500 mm" stays unchanged because it has no
                // brackets.
                toReturn = Regex.Replace(toReturn, @"\s+(\[|{)(.*?)(\]|})", "");
            }

            // The rollback undoes the temporary type, leaving the document as it was apart from
            // any CurrentType change made earlier.
            if (disposeTransactionRequired)
            {
                if (st != null)
                {
                    st.RollBack();
                }
                else if (t != null)
                {
                    t.RollBack();
                }

            }

            return toReturn;
        }

        /// <summary>
        /// Returns the current type's ElementId for an ElementId-storage parameter, and null for
        /// any other storage. It uses the same make-a-type-then-roll-back steps as the string
        /// reader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementId GetFamilyParameterValueAsElementID(Document openedFamilyDocument, FamilyParameter parameter)
        {
            Common common = new Common();
            common.ValidateFamilyDocument(openedFamilyDocument);

            if (parameter == null) { throw new ArgumentNullException("The FamilyParameter parameter value must be provided."); }


            // The storage check comes before any type or transaction work, so non-ElementId
            // parameters never touch the document.
            if (parameter.StorageType != StorageType.ElementId)
            {
                return null;
            }

            Transaction t = null;
            SubTransaction st = null;

            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                foreach (FamilyType ft in openedFamilyDocument.FamilyManager.Types)
                {
                    openedFamilyDocument.FamilyManager.CurrentType = ft;
                    break;
                }
            }

            bool disposeTransactionRequired = false;
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                disposeTransactionRequired = true;

                try
                {
                    t = new Transaction(openedFamilyDocument, "Temp Transaction");
                    t.Start();
                }
                catch (Exception)
                {
                    t = null;
                    st = new SubTransaction(openedFamilyDocument);
                    st.Start();
                }
            }


            #region ensure that there is a FamilyType
            // Type creation follows the same naming rule: file name without extension, or "Family
            // Type" when the document has no path.
            if (openedFamilyDocument.FamilyManager.CurrentType == null)
            {
                //if there isn't a type - manufacture one, using the familyDocument Title name
                string fdTitle = System.IO.Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                if (string.IsNullOrEmpty(fdTitle)) { fdTitle = "Family Type"; }

                FamilyType newFT = openedFamilyDocument.FamilyManager.NewType(fdTitle);
            }
            #endregion

            // When the family had no types, this value comes from the temporary type and reflects
            // its defaults.
            ElementId toReturn = openedFamilyDocument.FamilyManager.CurrentType.AsElementId(parameter);

            if (disposeTransactionRequired)
            {
                // Both rollback branches end by returning the same id; the SubTransaction branch
                // simply returns early.
                if (st != null)
                {
                    st.RollBack();
                    return toReturn;
                }
                else if (t != null)
                {
                    t.RollBack();
                }

            }

            return toReturn;
        }
        #endregion

        #region Delete Parameters
        /// <summary>
        /// Requires a logger, then runs DeleteParametersCore. Any exception is rethrown only when
        /// allowExceptions is true; otherwise it is swallowed, so the caller must check
        /// parametersNotDeleted and the log.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteParameters(FamilyParametersDS.FamilyParameterDataTable parametersToDelete, Document openedFamilyDocument, List<string> parametersNotDeleted, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null) { throw new ArgumentNullException("The EventLoggingDSFunctions parameter value must be provided."); }

            try
            {
                this.DeleteParametersCore(parametersToDelete, openedFamilyDocument, parametersNotDeleted, elf, logOnlyErrors);
            }
            catch
            {
                // The bare throw rethrows the caught exception and keeps its original stack trace.
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Passes a null logger and logOnlyErrors false, and does not catch, so exceptions from the
        /// core reach the caller.
        /// </summary>
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteParameters(FamilyParametersDS.FamilyParameterDataTable parametersToDelete, Document openedFamilyDocument, List<string> parametersNotDeleted)
        {
            this.DeleteParametersCore(parametersToDelete, openedFamilyDocument, parametersNotDeleted, null, false);
        }
        #endregion

    }
}
