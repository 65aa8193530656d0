using System;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>Contains functions that can help you convert between integer values and Revit API enumeratations of various types.</summary>
    public class RevitEnumFunctions
    {
        private const int InvalidParameterType = 0;
        private const int CommandParameterType = 15;

        #region Constructor


        /// <summary>Defines a RevitEnumFunctions object that can be used to help work with various Revit enums.</summary>
        /// <param name="authorizationKey">The authorization key that uniquely identifies this software as a valid installation.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public RevitEnumFunctions(string authorizationKey)
        {
            Common.CheckForValidAuthorizationKey(authorizationKey);
        }

        /// <summary>Specifies the type of processing that needs to take place.  Creates a RevitEnumFunctions object.</summary>
        /// <param name="authorizationKey">The authorization key that uniquely identifies this software as a valid installation.</param> 
        /// <param name="document">The Autodesk.Revit.DB.Document object that represents the document in which this program will be run.</param>
        public RevitEnumFunctions(string authorizationKey, Autodesk.Revit.DB.Document document)
        {
            Common.CheckAuthorizationKeyForRevitAuthorizations(authorizationKey);
            Common.PrepareCurrentRevitDocument(document);
        }


        /// <summary>Specifies the type of processing that needs to take place.  Creates a RevitEnumFunctions object.</summary>
        public RevitEnumFunctions()
        {
            Authorization.CheckForDefaultAuthorization();
        }


        #endregion Constructor






        #region GroupTypeId Functions


        /// <summary>Performs an "educated" best guess at a ForgeTypeId to use for parameter groups, given the input value collected from scanned parameters.</summary>
        /// <param name="groupNameToFind">The value from the scan, a string that has typically been parsed down to the left hand side of an underscore character.</param>
        /// <returns>Returns the parameter group that best matches the given groupNameToFind.  Defaults to usually returning GroupTypeId.General if no specific match is found to simplify coding.</returns>
        public ForgeTypeId GetGroupTypeId(string groupNameToFind)
        {
            // An empty string throws ArgumentNullException as well as null. A whitespace-only name
            // gets past this check.
            if (string.IsNullOrEmpty(groupNameToFind))
            {
                throw new ArgumentNullException(nameof(groupNameToFind));
            }

            // The version suffix is removed so that ids from scans made under other Revit versions
            // still find their table row.
            var groupName = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(groupNameToFind.Trim());

            var groupTypeIdRow = Common.GetDashboardDS().GroupTypeId.FindByTypeId(groupName);
            if (groupTypeIdRow != null)
            {
                return groupTypeIdRow.GetGroupTypeId();
            }

            foreach (var groupTypeId in Common.GetDashboardDS().GroupTypeId)
            {
                if (groupTypeId.IsLegacyBuiltInParameterGroupEnumValueNull()) 
                    continue;
                // This assumes every legacy enum value has a ParameterGroup row. A missing row
                // makes parameterGroup null, and the Equals call then throws.
                var parameterGroup = Common.GetDashboardDS().ParameterGroup.FindByID((int)groupTypeId.LegacyBuiltInParameterGroupEnumValue);
                // This compares against the untrimmed input, unlike the type-id lookup above.
                // Surrounding spaces therefore make this stage miss.
                if (parameterGroup.EnumName.Equals(groupNameToFind, StringComparison.InvariantCultureIgnoreCase) ||
                    parameterGroup.DisplayName.Equals(groupNameToFind, StringComparison.InvariantCultureIgnoreCase))
                {
                    return groupTypeId.GetGroupTypeId();
                }
            }

            foreach (var groupTypeId in Common.GetDashboardDS().GroupTypeId)
            {
                if (groupTypeId.DisplayName.Equals(groupNameToFind, StringComparison.InvariantCultureIgnoreCase))
                {
                    return groupTypeId.GetGroupTypeId();
                }
            }


            // From here on, the order of the Contains tests decides the result, because the first
            // hit wins. "GEOMETRY" is tested before "MECHANICAL", so "MECHANICAL GEOMETRY" gives
            // Geometry.
            groupNameToFind = groupNameToFind.Trim().ToUpper();
            if (groupNameToFind == "AIRFLOW" || groupNameToFind == "MECHANICAL AIRFLOW")
                return GroupTypeId.MechanicalAirflow;
            if (groupNameToFind.Contains("GEOMETRY"))
                return GroupTypeId.Geometry;
            if (groupNameToFind.Contains("MECHANICAL"))
            {
                if (groupNameToFind.Contains("AIRFLOW"))
                    return GroupTypeId.MechanicalAirflow;
                if (groupNameToFind.Contains("LOADS"))
                    return GroupTypeId.MechanicalLoads;
                return GroupTypeId.Mechanical;
            }
            if (groupNameToFind.Contains("ELECTRICAL"))
            {
                if (groupNameToFind.Contains("LOADS"))
                    return GroupTypeId.ElectricalLoads;
                if (groupNameToFind.Contains("LIGHTS"))
                    return GroupTypeId.ElectricalLighting;
                if (groupNameToFind.Contains("ENGINEERING"))
                    return GroupTypeId.ElectricalEngineering;
                return GroupTypeId.Electrical;
            }
            // "MATERIAL" is tested after the mechanical and electrical blocks, so "ELECTRICAL
            // MATERIALS" gives Electrical.
            if (groupNameToFind.Contains("MATERIAL"))
                return GroupTypeId.Materials;
            if (groupNameToFind.Contains("IDENTITY"))
                return GroupTypeId.IdentityData;
            // Any name containing "ENERGY" returns here. The later test for "ENERGY" together with
            // "GREEN" can therefore never be reached.
            if (groupNameToFind.Contains("ENERGY"))
                return GroupTypeId.EnergyAnalysis;
            if (groupNameToFind.Contains("CONSTRAINTS"))
                return GroupTypeId.Constraints;
            if (groupNameToFind.Contains("CONSTRUCTION"))
                return GroupTypeId.Construction;
            // "STRUCT" also catches names with "ANALYTICAL" in them, such as "STRUCTURAL
            // ANALYTICAL", which then give StructuralAnalysis through the "ANAL" test.
            if (groupNameToFind.Contains("STRUCT"))
            {
                if (groupNameToFind.Contains("ANAL"))
                    return GroupTypeId.StructuralAnalysis;
                return GroupTypeId.Structural;
            }
            if (groupNameToFind.Contains("REBAR"))
            {
                if (groupNameToFind.Contains("LAYER"))
                    return GroupTypeId.RebarSystemLayers;
                return GroupTypeId.RebarArray;
            }
            // "GRAPH" is tested before "LIGHT", so a name containing both, such as "PHOTOGRAPH
            // LIGHT", gives Graphics.
            if (groupNameToFind.Contains("GRAPH"))
                return GroupTypeId.Graphics;
            if (groupNameToFind.Contains("PATTERN"))
                return GroupTypeId.PatternApplication;
            if (groupNameToFind.Contains("MOIRE"))
                return GroupTypeId.Pattern;
            if (groupNameToFind.Contains("PLUMBING"))
                return GroupTypeId.Plumbing;
            if (groupNameToFind.Contains("SLAB SHAPE"))
                return GroupTypeId.SlabShapeEdit;
            if (groupNameToFind.Contains("PHASING"))
                return GroupTypeId.Phasing;
            if (groupNameToFind.Contains("IFC"))
                return GroupTypeId.Ifc;
            if (groupNameToFind.Contains("FIRE"))
                return GroupTypeId.FireProtection;
            if (groupNameToFind.Contains("ANALYTICAL"))
                return GroupTypeId.AnalyticalModel;
            if (groupNameToFind.Contains("ENERGY") && groupNameToFind.Contains("GREEN"))
                return GroupTypeId.GreenBuilding;
            // "LIGHT" is reached only if "ELECTRICAL" was absent, so "ELECTRICAL LIGHTS" has
            // already given ElectricalLighting above.
            if (groupNameToFind.Contains("LIGHT"))
                return GroupTypeId.LightPhotometrics;
            if (groupNameToFind.Contains("ANALYSIS"))
                return GroupTypeId.AnalysisResults;
            if (groupNameToFind.Contains("..MODEL PARAMETERS"))
                return GroupTypeId.AdskModelProperties;
            if (groupNameToFind.Contains("TEXT") || groupNameToFind.Contains("TECHNICAL NOTE"))
                return GroupTypeId.Text;
            if (groupNameToFind.Contains("TITLE"))
                return GroupTypeId.Title;
            if (groupNameToFind.Contains("AREA"))
                return GroupTypeId.Area;
            // "GEOM" catches shortened forms such as "GEOM PARAMS" that the full "GEOMETRY" test
            // earlier did not.
            if (groupNameToFind.Contains("GEOM"))
                return GroupTypeId.Geometry;
            if (groupNameToFind.Contains("STAIR"))
            {
                if (groupNameToFind.Contains("RISERS"))
                    return GroupTypeId.StairRisers;
                if (groupNameToFind.Contains("TREADS"))
                    return GroupTypeId.StairTreads;
                // A stair name without "RISERS" or "TREADS" falls back to StairStringers.
                return GroupTypeId.StairStringers;
            }

            // Unmatched names fall back to General rather than failing, so callers always get a
            // usable group.
            return GroupTypeId.General;
        }


        #endregion GroupTypeId Functions


        #region ParameterType Functions


        /// <summary>Maps a spec string to the correct legacy parameter type value.</summary>
        /// <param name="parameterTypeName">The expected parameter type.</param>
        /// <returns>Returns the legacy parameter type value that corresponds to the given string.
        /// <para>Returns 0 if no corresponding match is found.</para></returns>
        public int GetLegacyParameterTypeValueByName(string parameterTypeName)
        {
            // 0 is the "no match" value that callers test for.
            var parameterType = InvalidParameterType;

            // A null parameterTypeName throws here. The name is compared in upper case against
            // both the shared-parameters string and the enum name.
            parameterTypeName = parameterTypeName.Trim().ToUpperInvariant();

            foreach (var dataRow in Common.GetDashboardDS().ParameterType.GetValidRows())
            {
                if (dataRow.SharedParametersFileString.ToUpperInvariant() == parameterTypeName)
                    return dataRow.ID;
            }


            // Removing "SPECTYPETYPE" lets a name with that prefix match the bare enum name, for
            // example "SPECTYPETYPELENGTH" becomes "LENGTH". The removal is done after
            // upper-casing, so the prefix is matched in any case.
            parameterTypeName = parameterTypeName.Replace("SPECTYPETYPE", "").ToUpper();
            foreach (var dataRow in Common.GetDashboardDS().ParameterType.GetValidRows())
            {
                if (dataRow.EnumName.ToUpperInvariant() == parameterTypeName)
                    return dataRow.ID;
            }


            if (parameterType == InvalidParameterType)
            {
                // "COMMAND" is checked only after both table searches fail, so a table row with
                // that name takes precedence over the fixed value 15.
                if (parameterTypeName == "COMMAND")
                {
                    parameterType = CommandParameterType;
                }
            }

            return parameterType;
        }


        #endregion ParameterType Functions



        #region SpecTypeId Functions

        /// <summary>Finds a SpecTypeId object from the Autodesk.Revit.DB.SpecTypeId object collection for the parameter string supplied.</summary>
        /// <param name="specTypeIdTypeId">The String value for the ForgeTypeId.  The string value of the ForgeTypeId may differ per version of Revit.)</param>
        /// <returns>Returns a ForgeTypeId object that is correct for the version of Revit that you are using.</returns>
        public static ForgeTypeId GetSpecTypeIdByTypeId(string specTypeIdTypeId)
        {
            // Both sides have the version removed before comparing, so the spec found is the one
            // used by the running Revit, whatever version the input id came from. The comparison
            // is case sensitive. Null is returned when nothing matches.
            string rawTypeID = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeIdTypeId);

            foreach (ForgeTypeId foundSpecTypeId in SpecUtils.GetAllSpecs())
            {
                string rawFoundTypeId = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(foundSpecTypeId.TypeId);

                if (rawFoundTypeId.Equals(rawTypeID))
                {
                    return foundSpecTypeId;
                }
            }
            return null;
        }

        /// <summary>Gets the translated name of the unit specified in the unitTypeId parameter.
        /// This name might not match the API name of the unit.  You should only compare values that have been converted using this method. 
        /// The reason is that the API names of things change from version to version, while things like SIUnitSymbolTypeSuperscript contains some numbers on older
        /// versions of Revit that are not present when using this method.</summary>
        /// <param name="unitTypeId">A valid Autodesk.Revit.ForgeTypeId object that represents the Revit Unit Type Id for the application (such as Autodesk.Revit.UnitTypeId.Meters).</param>
        /// <param name="forRevitVersion">The version of the Revit API to get the data for.</param>
        /// <returns>Returns the translated name of the unit type.</returns>
        public string GetUnitTypeIdDisplayName(ForgeTypeId unitTypeId, int forRevitVersion)
        {
            if (unitTypeId == null)
            {
                throw new ArgumentNullException(nameof(unitTypeId));
            }

            var translatedName = unitTypeId.TypeId;

            // Any failure during the lookup, such as having no data for forRevitVersion, is
            // swallowed. The raw TypeId is then returned in place of a display name.
            try
            {
                var searchTypeId = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId.TypeId);
                var unitTypeIdRow = Common.GetDashboardAccessLayer(forRevitVersion).UnitTypeId.FindByTypeId(searchTypeId);

                if (unitTypeIdRow != null)
                {
                    translatedName = unitTypeIdRow.DisplayName;
                }
            }
            catch
            {
                // ignored
            }

            return translatedName;
        }

        /// <summary>Gets the translated name of the unit specified in the unitTypeId parameter.
        /// This name might not match the API name of the unit.  You should only compare values that have been converted using this method. 
        /// The reason is that the API names of things change from version to version, while things lik eSIUnitSymbolTypeSuperscript contains some numbers on older
        /// versions of Revit that are not present when using this method.</summary>
        /// <param name="unitTypeId">A valid Autodesk.Revit.ForgeTypeId.TypeId object that represents the Revit Unit Type Id for the application (such as Autodesk.Revit.UnitTypeId.Meters).</param>
        /// <param name="forRevitVersion">The version of the Revit API to get the data for.</param>
        /// <returns>Returns the translated name of the unit type.</returns>
        public string GetUnitTypeIdDisplayName(string unitTypeId, int forRevitVersion)
        {
            if (unitTypeId == null)
            {
                throw new ArgumentNullException(nameof(unitTypeId));
            }

            // The fallback is the input string, including its version suffix. A caller therefore
            // cannot tell a translated name from an untranslated one.
            var translatedName = unitTypeId;

            try
            {
                var searchTypeId = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId);
                var unitTypeIdRow = Common.GetDashboardAccessLayer(forRevitVersion).UnitTypeId.FindByTypeId(searchTypeId);

                if (unitTypeIdRow != null)
                {
                    translatedName = unitTypeIdRow.DisplayName;
                }
            }
            catch
            {
                // ignored
            }

            return translatedName;
        }

        #endregion SpecTypeId Functions
    }
}
