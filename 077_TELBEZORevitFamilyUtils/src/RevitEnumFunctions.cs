/*
 * Translates between text names and Revit API identifiers: parameter groups, parameter types, unit
 * types, specs and unit display names. Most lookups read tables from a dashboard dataset, either
 * the latest one from Common.LatestDashboardDS() or the one for a given Revit version, and several
 * also consult the enum values or specs compiled into the running API. Each lookup first tries an
 * exact match and then falls back: to built-in enum names, to a hard-coded case, or to returning
 * the input's own text. Failures end in one of three ways depending on the method: an exception,
 * the value 0, BuiltInParameterGroup.INVALID or null, or the raw identifier string. Any
 * constructor may be used; each sets up authorization in its own way before lookups run.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;

using LgT = TELBEZO.Util.LoggingTools;
using DG_DS = TELBEZO.Revit.DashboardData.DashboardDS;

namespace TELBEZO.Revit.FamilyUtils
{
    public class RevitEnumFunctions
    {
        #region Constructors
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public RevitEnumFunctions(string authorizationKey)
        {
            // Takes only a key and passes it to the legacy authorization setter; no document is
            // involved, so no verbosity is set.
            Common.SetAuthorizationKeyLegacy(authorizationKey);
        }
        public RevitEnumFunctions(string authorizationKey, Document document)
        {
            Common.SetAuthorizationKey(authorizationKey);
            // Authorization is set from the key first, then verbosity is read from the given
            // document.
            Common.SetAssemblyInfoVerbosityFromDocument(document);
        }
        public RevitEnumFunctions()
        {
            // Takes no key and only checks whether authorization is available.
            Authorization.DetermineAuthorizationAvailability();
        }
        #endregion   //  #region Constructors

        #region Get BuiltInParameterGroup
        //  Get synonyms from the ParameterGroup data.
        public BuiltInParameterGroup GetBuiltInParameterGroup(string groupNameToFind)
        {
            // Empty or null names are rejected up front, so the later Trim and Contains calls
            // never see null.
            if (String.IsNullOrEmpty(groupNameToFind))
            {
                throw new ArgumentNullException("GetBuiltInParameterGroup() received an empty highGroupNameToFind");
            }
            //  If the built in parameter group enum name is passed in, e.g.,:  'PG_DIMENSIONS', return that.
            groupNameToFind = groupNameToFind.Trim().ToUpper();
            // First pass, exact match on the enum member name after Trim and ToUpper, so "
            // pg_dimensions" resolves to PG_DIMENSIONS.
            foreach (BuiltInParameterGroup testBPG in Enum.GetValues(typeof(BuiltInParameterGroup)))
            {
                if (testBPG.ToString().ToUpper() == groupNameToFind)
                {
                    return testBPG;
                }
            }

            // Second pass, exact match on the dashboard display names, which may contain spaces or
            // words that never appear in enum names; the row ID is cast straight to the enum.
            foreach (DG_DS.ParameterGroupRow pgRow in Common.LatestDashboardDS().ParameterGroup.GetValidRows())
            {
                if (pgRow.DisplayName.Trim().ToUpperInvariant() == groupNameToFind)
                {
                    return (BuiltInParameterGroup)pgRow.ID;
                }
            }
            ////  In cases where the parameter group is defined, but the value is not one that directly corresponds to a 
            ////  known built in parameter group:
            if (groupNameToFind == "DIM" || groupNameToFind == "DIMENSION")
            {
                return (BuiltInParameterGroup)(-5000127);
            }

            // This value is the same one returned for ALIGNMENT further down.
            if (groupNameToFind.Contains("MATERIAL_AND_FINISH"))
            {
                return (BuiltInParameterGroup)(-5000101);
            }

            if (groupNameToFind.Contains("AUTOMATIC"))
            {
                // Inside this branch PROPERTIES and SIZE pick specific values, and any other
                // AUTOMATIC name gets -5000113. PROPERTIES is tested first, so a name containing
                // both words takes the PROPERTIES value.
                if (groupNameToFind.Contains("PROPERTIES"))
                {
                    return (BuiltInParameterGroup)(-5000127);
                }
                if (groupNameToFind.Contains("SIZE"))
                {
                    return (BuiltInParameterGroup)(-5000126);
                }
                return (BuiltInParameterGroup)(-5000113);
            }

            // SIZE, MISC and VOLUME are checked in that order, and plain SOLID falls through to
            // -5000130.
            if (groupNameToFind.Contains("SOLID"))
            {
                if (groupNameToFind.Contains("SIZE"))
                {
                    return (BuiltInParameterGroup)(-5000125);
                }
                if (groupNameToFind.Contains("MISC"))
                {
                    return (BuiltInParameterGroup)(-5000124);
                }
                if (groupNameToFind.Contains("VOLUME"))
                {
                    return (BuiltInParameterGroup)(-5000110);
                }
                return (BuiltInParameterGroup)(-5000130);
            }

            if (groupNameToFind.Contains("ARROW"))
            {
                return (BuiltInParameterGroup)(-5000105);
            }

            if (groupNameToFind.Contains("FORM"))
            {
                return (BuiltInParameterGroup)(-5000100);
            }

            if (groupNameToFind.Contains("MODIFY"))
            {
                return (BuiltInParameterGroup)(-5000129);
            }

            if (groupNameToFind.Contains("ANNOTATIONS"))
            {
                return (BuiltInParameterGroup)(-5000119);
            }

            if (groupNameToFind.Contains("BEND"))
            {
                return (BuiltInParameterGroup)(-5000103);
            }

            // Because this test precedes the ANALYTICAL test, "STRUCTURAL_ANALYTICAL" returns
            // -5000112, while "STRUCTURAL_ANALYSIS" reaches the inner test and returns -5000128.
            if (groupNameToFind.Contains("STRUCT"))
            {
                if (groupNameToFind.Contains("ANALYSIS"))
                {
                    return (BuiltInParameterGroup)(-5000128);
                }
                return (BuiltInParameterGroup)(-5000112);
            }

            if (groupNameToFind.Contains("SECTION"))
            {
                if (groupNameToFind.Contains("FRAME"))
                {
                    return (BuiltInParameterGroup)(-5000143);
                }
                return (BuiltInParameterGroup)(-5000144);
            }

            if (groupNameToFind.Contains("PHYSICAL"))
            {
                return (BuiltInParameterGroup)(-5000104);
            }

            // The underscore is part of the test, so a bare "INPUT" does not match and keeps
            // falling through.
            if (groupNameToFind.Contains("INPUT_"))
            {
                return (BuiltInParameterGroup)(-5000158);
            }

            if (groupNameToFind.Contains("GRAPH"))
            {
                return (BuiltInParameterGroup)(-5000120);
            }
            if (groupNameToFind.Contains("DESC"))
            {
                return (BuiltInParameterGroup)(-5000111);
            }

            if (groupNameToFind.Contains("ELECTRICAL"))
            {
                return (BuiltInParameterGroup)(-5000160);
            }
            if (groupNameToFind.Contains("LOAD"))
            {
                return (BuiltInParameterGroup)(-5000114);
            }
            if (groupNameToFind.Contains("SETUP"))
            {
                return (BuiltInParameterGroup)(-5000131);
            }
            if (groupNameToFind.Contains("WIRE"))
            {
                return (BuiltInParameterGroup)(-5000148);
            }

            if (groupNameToFind.Contains("MECHAN"))
            {
                return (BuiltInParameterGroup)(-5000145);
            }
            // Both words are required. "DUCT" alone keeps falling through, while "MECHANICAL DUCT
            // FLOW" has already matched MECHAN above.
            if (groupNameToFind.Contains("DUCT") && groupNameToFind.Contains("FLOW"))
            {
                return (BuiltInParameterGroup)(-5000157);
            }
            if (groupNameToFind.Contains("ADDITIONAL"))
            {
                return (BuiltInParameterGroup)(-5000159);
            }
            if (groupNameToFind.Contains("RELATED"))
            {
                return (BuiltInParameterGroup)(-5000161);
            }
            if (groupNameToFind.Contains("NONE"))
            {
                return (BuiltInParameterGroup)(-5000165);
            }
            if (groupNameToFind.Contains("FIGURE"))
            {
                return (BuiltInParameterGroup)(-5000123);
            }
            if (groupNameToFind.Contains("IDENTITY"))
            {
                return (BuiltInParameterGroup)(-5000149);
            }
            if (groupNameToFind.Contains("ANALYTICAL"))
            {
                return (BuiltInParameterGroup)(-5000166);
            }
            if (groupNameToFind.Contains("ALIGNMENT"))
            {
                return (BuiltInParameterGroup)(-5000101);
            }
            // "PROPERT" catches both PROPERTY and PROPERTIES, but AUTOMATIC ... PROPERTIES names
            // were already taken by the AUTOMATIC branch.
            if (groupNameToFind.Contains("PROPERT"))
            {
                if (groupNameToFind.Contains("RESULTS"))
                {
                    return (BuiltInParameterGroup)(-5000108);
                }
                if (groupNameToFind.Contains("FUNCTION"))
                {
                    return (BuiltInParameterGroup)(-5000107);
                }
                return (BuiltInParameterGroup)(-5000109);
            }
            // Nothing matched, so callers must check for INVALID rather than expect an exception.
            return BuiltInParameterGroup.INVALID;
        }
        #endregion   //  #region Get BuiltInParameterGroup

        #region Get ParameterType

        public ParameterType GetParameterTypeByName(string parameterTypeName)
        {
            // 0 serves as the no-match result returned at the end.
            ParameterType returnVal = 0;
            parameterTypeName = parameterTypeName.Trim().ToUpperInvariant();

            //  First look by the newer, shared parameters file string, and...
            foreach (DG_DS.ParameterTypeRow ptRow in Common.LatestDashboardDS().ParameterType.GetValidRows())
            {
                // The shared-parameters-file spelling is compared in upper case and takes priority
                // over enum names.
                if (ptRow.SharedParametersFileString.ToUpperInvariant() == parameterTypeName)
                {
                    return (ParameterType)ptRow.ID;
                }
            }

            //  ...only if that doesn't return a match, fall back to the older enum names.
            parameterTypeName = parameterTypeName.Replace("LEGACY", "").ToUpper();
            foreach (ParameterType pt in Enum.GetValues(typeof(ParameterType)))
            {
                if (pt.ToString().ToUpper() == parameterTypeName)
                {
                    returnVal = pt;
                    break;
                }
            }
            //  "NUMERICAL" is a SharedParameters.txt parameter type name.
            if (returnVal == 0 && parameterTypeName == "NUMERICAL")
            {
                // Applied only when neither pass matched, so a dashboard row whose file string is
                // "NUMERICAL" would already have returned earlier.
                returnVal = ParameterType.NumberOfPoles;
            }
            return returnVal;
        }

        /// <summary>
        /// Follows the same steps as GetParameterTypeByName, but the enum-name pass reads the
        /// dashboard EnumName column instead of the compiled ParameterType enum, and the result is
        /// returned as the row's int ID.
        /// </summary>
        public int GetLegacyParameterTypeValueByName(string parameterTypeName)
        {
            int returnVal = 0;
            parameterTypeName = parameterTypeName.Trim().ToUpperInvariant();
            //  First look by the newer, shared parameters file string, and secondarily by the enum value.
            foreach (DG_DS.ParameterTypeRow ptRow in Common.LatestDashboardDS().ParameterType.GetValidRows())
            {
                if (ptRow.SharedParametersFileString.ToUpperInvariant() == parameterTypeName)
                {
                    return (ptRow.ID);
                }
            }

            //  ...only if that doesn't return a match, fall back to the older enum names.
            parameterTypeName = parameterTypeName.Replace("LEGACY", "").ToUpper();

            // Returns the dashboard row ID directly, so the value comes from the dataset rather
            // than from a cast of a compiled enum member.
            foreach (DG_DS.ParameterTypeRow ptRow in Common.LatestDashboardDS().ParameterType.GetValidRows())
            {
                if (ptRow.EnumName.ToUpperInvariant() == parameterTypeName)
                {
                    return (ptRow.ID);
                }
            }
            //  "NUMERICAL" is a SharedParameters.txt parameter type name.
            if (returnVal == 0 && parameterTypeName == "NUMERICAL")
            {
                returnVal = (int)ParameterType.NumberOfPoles;
            }

            // Stays 0 unless the name was "NUMERICAL" and no row matched it.
            return returnVal;
        }
        #endregion   //  #region Get ParameterType

        #region Get UnitType

        /// <summary>
        /// The argument and every spec TypeId go through the same
        /// GetForgeTypeIDWithoutVersionNumber call before comparison, so ids that differ only in
        /// what that call removes still match. The first matching spec from UnitUtils.GetAllSpecs()
        /// is returned, or null if none matches.
        /// </summary>
        public static ForgeTypeId GetSpecTypeIdByTypeId(string specTypeIdTypeId)
        {
            string specTypeId = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeIdTypeId);
            foreach (ForgeTypeId spec in UnitUtils.GetAllSpecs())
            {
                if (ForgeUtils.GetForgeTypeIDWithoutVersionNumber(spec.TypeId).Equals(specTypeId))
                {
                    return spec;
                }
            }
            return null;
        }
        [Obsolete("This method is obsolete as of Revit 2021.  Please use the new GetSpecTypeIdForParameterType() method " +
            "for 2021 and later")]
        public UnitType GetUnitType(ParameterType parameterType)
        {
            // UnitType rows store the parameter type as an int, so the enum is converted once for
            // comparison.
            int ptAsInt = (int)parameterType;
            foreach (DG_DS.UnitTypeRow utRow in Common.LatestDashboardDS().UnitType.GetValidRows())
            {
                // Rows with a null ParameterTypeID are skipped, and the first row that matches
                // wins.
                if (!utRow.IsParameterTypeIDNull() && (utRow.ParameterTypeID == ptAsInt))
                {
                        return (UnitType)utRow.ID;
                }
            }
            //  This parameter type has no unit type row of its own; it is treated as a plain number.
            if (parameterType == ParameterType.NumberOfPoles)
            {
                return UnitType.UT_Number;
            }
            // Any other parameter type with no row makes the method throw instead of returning a
            // default.
            throw new Exception("GetUnitType() received an unmatched parameterType, " + parameterType.ToString() +
                ".  This is likely the result of " +
                "a fruitful discussion between an author of any family parameter processing utilities and an Autodesk Revit API developer who " +
                "feels that such processing is incompatible with their business model because they consider such processing " +
                "'unconstrained code editing' of Revit Family files rather than customer rewards from using the Revit API.  " +
                "See https://apiblog.example/so-long-and-thanks-for-reaching-out.html "
                    );
        }

        [Obsolete("This method is obsolete.  Please use an overload which requires specifying the version of Revit being used.")]
        public string GetDisplayUnitTypeName(DisplayUnitType displayUnitTypeToFind)
        {
            // The enum member name is the fallback whenever no row is found.
            string returnVal = displayUnitTypeToFind.ToString();
            try
            {
                DG_DS.DisplayUnitTypeRow rtu = Common.LatestDashboardDS().DisplayUnitType.FindByID((int)displayUnitTypeToFind);
                if (rtu != null)
                {
                    returnVal = rtu.DisplayName;
                }
            }
            catch
            {
            }
            return returnVal;
        }

        [Obsolete("This method is obsolete as of Revit 2021.  Please use the new GetUnitTypeIdDisplayName method for 2021 and later")]
        public string GetDisplayUnitTypeName(DisplayUnitType displayUnitTypeToFind, int forRevitVersion)
        {
            string returnVal = displayUnitTypeToFind.ToString();
            try
            {
                DG_DS.DisplayUnitTypeRow rtu =
                    Common.GetDashboardDSForRevitVersion(forRevitVersion).DisplayUnitType.FindByID((int)displayUnitTypeToFind);
                if (rtu != null)
                {
                    returnVal = rtu.DisplayName;
                }
            }
            catch
            {
            }
            return returnVal;
        }

        public static ForgeTypeId GetSpecTypeIdForParameterType(Autodesk.Revit.DB.ParameterType parameterType)
        {
            // Unlike GetUnitType, NumberOfPoles is handled before the table scan, so no dashboard
            // row can override SpecTypeId.Number.
            if(parameterType == ParameterType.NumberOfPoles)
            {
                return SpecTypeId.Number;
            }

            int ptAsInt = (int)parameterType;
            foreach (DG_DS.SpecTypeIdRow stiRow in Common.LatestDashboardDS().SpecTypeId.GetValidRows())
            {
                if (!stiRow.IsParameterTypeIDNull() && (stiRow.ParameterTypeID == ptAsInt))
                {
                    // The row's TypeId is resolved against the specs of the running API, so this
                    // returns null, not an exception, when the table knows the id but no installed
                    // spec matches it.
                    return GetSpecTypeIdByTypeId(stiRow.TypeId);
                }
            }
            // Reached only when no SpecTypeId row references the parameter type.
            throw new Exception("GetUnitType() received an unmatched parameterType, " + parameterType.ToString() +
                ".  This is likely the result of " +
                "a fruitful discussion between an author of any family parameter processing utilities and an Autodesk Revit API developer who " +
                "feels that such processing is incompatible with their business model because they consider such processing " +
                "'unconstrained code editing' of Revit Family files rather than customer rewards from using the Revit API.  " +
                "See https://apiblog.example/so-long-and-thanks-for-reaching-out.html "
                );
        }

        public string GetUnitTypeIdDisplayName(ForgeTypeId unitTypeId, int forRevitVersion)
        {
            if (unitTypeId == null)
            {
                // A null id is rejected before the try block, so it surfaces as an exception and
                // is not replaced by a fallback.
                throw new ArgumentNullException("GetUnitTypeIdDisplayName received an null ForgeTypeId");
            }
            // The raw TypeId string is returned if the version-specific lookup fails or finds no
            // row.
            string returnVal = unitTypeId.TypeId;
            try
            {
                string forgeTypeIDWithoutVersionNumber = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId.TypeId);
                DG_DS.UnitTypeIdRow rtu =
                    Common.GetDashboardDSForRevitVersion(forRevitVersion).UnitTypeId.FindByTypeId(forgeTypeIDWithoutVersionNumber);
                if (rtu != null)
                {
                    returnVal = rtu.DisplayName;
                }
            }
            catch
            {
            }
            return returnVal;
        }

        /// <summary>
        /// Does the same lookup as the ForgeTypeId overload for callers holding only the id text;
        /// the fallback is the string exactly as passed in.
        /// </summary>
        public string GetUnitTypeIdDisplayName(string unitTypeId, int forRevitVersion)
        {
            if (unitTypeId == null)
            {
                throw new ArgumentNullException("GetUnitTypeIdDisplayName received an null ForgeTypeId");
            }
            string returnVal = unitTypeId;
            try
            {
                string unitTypeIdAsString = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId);
                DG_DS.UnitTypeIdRow rtu =
                    Common.GetDashboardDSForRevitVersion(forRevitVersion).UnitTypeId.FindByTypeId(unitTypeIdAsString);
                if (rtu != null)
                {
                    returnVal = rtu.DisplayName;
                }
            }
            catch
            {
            }
            return returnVal;
        }
        #endregion   //  #region Get UnitType


    }
}
