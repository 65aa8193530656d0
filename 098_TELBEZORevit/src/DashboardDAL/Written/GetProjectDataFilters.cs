using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers: which data types, categories and parameters GetProjectData
    /// reads into the DashboardDS. Saved to and read from XML (snapshot settings, filter files).
    /// </summary>
    [Serializable]
    public class GetProjectDataFilters
    {
        public bool IncludeProjectFamilyDefinitions { get; set; } = true;
        public bool IncludeProjectFamilyTypes { get; set; } = true;
        public bool IncludeProjectFamilyInstances { get; set; } = true;
        public bool IncludeProjectFamilyParameterDefinitions { get; set; } = true;
        public bool IncludeProjectFamilyParameterValues { get; set; } = true;
        public bool IncludeProjectFamilyTypeParameterValues { get; set; } = true;
        public bool IncludeProjectFamilyInstanceParameterValues { get; set; } = true;
        public bool IncludeLastPhaseParameterValueAsInstanceValue { get; set; } = true;
        public bool IncludeAllVirtualParameterValues { get; set; } = true;
        public bool IncludeProjectLevels { get; set; } = true;
        public bool IncludeProjectViews { get; set; } = true;
        public bool IncludeProjectPhases { get; set; } = true;
        public bool IncludeProjectParameters { get; set; } = true;
        public bool IncludeProjectInfoParameters { get; set; } = true;
        public bool IncludeProjectWorksets { get; set; } = true;
        public bool IncludeProjectSubCategories { get; set; } = true;
        public bool IncludeProjectLinePatterns { get; set; } = true;
        public bool IncludeProjectLinePatternSegments { get; set; } = true;
        public bool IncludeProjectLineStyles { get; set; } = true;
        public bool IncludeProjectScheduleDefinition { get; set; } = true;
        public bool IncludeProjectScheduleField { get; set; } = true;
        public bool IncludeProjectKeyScheduleParameterValue { get; set; } = true;
        public bool IncludeProjectGroupTypes { get; set; } = true;
        public bool IncludeProjectGroupInstances { get; set; } = true;
        public bool IncludeProjectGroupParameterDefinitions { get; set; } = true;
        public bool IncludeProjectGroupInstanceParameterValues { get; set; } = true;
        public bool IncludeProjectImportsAndLinks { get; set; } = true;
        public bool IncludeProjectWarnings { get; set; } = true;
        public bool IncludeProjectScheduleFilter { get; set; } = true;
        public bool IncludeProjectScheduleGroup { get; set; } = true;
        public bool FindElementsForBuiltInCategories { get; set; } = true;
        public bool FindElementsForVirtualCategories { get; set; } = true;

        /// <summary>Only instances in the project's primary design options are read.</summary>
        public bool FilterProjectFamiliesByDesignOptionIsPrimary { get; set; }

        /// <summary>Only instances of the main model (in no design option) are read.</summary>
        public bool FilterProjectFamiliesByDesignOptionIsMainModel { get; set; }

        /// <summary>Phase names: only instances created in, demolished in, or existing in the named phase are read; empty reads all.</summary>
        public string FilterProjectFamiliesByPhaseCreatedName { get; set; } = string.Empty;
        public string FilterProjectFamiliesByPhaseDemolishedName { get; set; } = string.Empty;
        public string FilterProjectFamiliesByPhaseExistedName { get; set; } = string.Empty;

        /// <summary>Categories whose families are read; empty reads every category.</summary>
        public List<BuiltInCategory> FilterProjectFamiliesByBuiltInCategories { get; set; } = new List<BuiltInCategory>();

        /// <summary>Virtual categories (imports and links, keynote tables) whose families are read; empty reads every one.</summary>
        public List<VirtualCategory> FilterProjectFamiliesByVirtualCategories { get; set; } = new List<VirtualCategory>();

        /// <summary>Categories whose elements' built-in parameters are not read.</summary>
        public List<BuiltInCategory> ExcludeBuiltInParametersByBuiltInCategories { get; set; } = new List<BuiltInCategory>();

        /// <summary>Categories whose elements get no virtual parameter values.</summary>
        public List<BuiltInCategory> ExcludeVirtualParametersByBuiltInCategories { get; set; } = new List<BuiltInCategory>();

        /// <summary>Level names whose instances are read; empty reads every level.</summary>
        public List<string> FilterProjectFamiliesByLevelNames { get; set; } = new List<string>();

        /// <summary>Parameter names whose definitions and values are read; empty reads every parameter.</summary>
        public List<string> FilterParametersByName { get; set; } = new List<string>();

        // The view filters and virtual-parameter names ModelCompare reads and combines, and the filters' schema
        // version (2: with the view filters).
        public bool FilterProjectFamiliesOnlyOnTheActiveView { get; set; }
        public string FilterProjectFamiliesByViewTitle { get; set; } = string.Empty;
        public int? FilterProjectFamiliesByViewElementID { get; set; }
        public List<string> FilterVirtualParametersByName { get; set; } = new List<string>();
        public int SchemaVersion { get; set; } = 2;

        /// <summary>Sets every Include... data type at once.</summary>
        public void IncludeAllValues(bool include)
        {
            foreach (var property in typeof(GetProjectDataFilters).GetProperties())
            {
                if (property.PropertyType == typeof(bool) && property.Name.StartsWith("Include", StringComparison.Ordinal))
                    property.SetValue(this, include, null);
            }
        }

        /// <summary>Clears every filter (design options, phases, categories, levels, parameter names, views), so all
        /// elements of the data types included are read.</summary>
        public void ClearFilters()
        {
            FilterProjectFamiliesByDesignOptionIsPrimary = false;
            FilterProjectFamiliesByDesignOptionIsMainModel = false;
            FilterProjectFamiliesByPhaseCreatedName = FilterProjectFamiliesByPhaseDemolishedName = FilterProjectFamiliesByPhaseExistedName = string.Empty;
            FilterProjectFamiliesByBuiltInCategories.Clear();
            FilterProjectFamiliesByVirtualCategories.Clear();
            ExcludeBuiltInParametersByBuiltInCategories.Clear();
            ExcludeVirtualParametersByBuiltInCategories.Clear();
            FilterProjectFamiliesByLevelNames.Clear();
            FilterParametersByName.Clear();
            FilterProjectFamiliesOnlyOnTheActiveView = false;
            FilterProjectFamiliesByViewTitle = string.Empty;
            FilterProjectFamiliesByViewElementID = null;
            FilterVirtualParametersByName.Clear();
        }

        public bool IsCategoryIncluded(BuiltInCategory builtInCategory)
        {
            return FilterProjectFamiliesByBuiltInCategories.Contains(builtInCategory);
        }

        public bool IncludesCategory(BuiltInCategory builtInCategory)
        {
            return IsCategoryIncluded(builtInCategory);
        }

        public bool IncludesCategory(VirtualCategory virtualCategory)
        {
            return FilterProjectFamiliesByVirtualCategories.Contains(virtualCategory);
        }

        public bool IncludeElementLevel(Level level)
        {
            return FilterProjectFamiliesByLevelNames.Count == 0 || (level != null && FilterProjectFamiliesByLevelNames.Contains(level.Name));
        }

        public bool IsParameterIncluded(Parameter parameter)
        {
            return parameter != null && (FilterParametersByName.Count == 0 || FilterParametersByName.Contains(parameter.Definition.Name));
        }

        public bool IncludesParameter(Parameter parameter)
        {
            return IsParameterIncluded(parameter);
        }

        public bool IncludeParameter(Parameter parameter) { return IsParameterIncluded(parameter); }
        public bool PerformAdditionalParameterFiltering(Parameter parameter) { return IsParameterIncluded(parameter); }
        public bool ShouldParameterBeCollected(Parameter parameter) { return IsParameterIncluded(parameter); }

        /// <summary>Whether a parameter of this name (a virtual parameter's, say) is read.</summary>
        public bool IsIncludedParameterInResults(string parameterName)
        {
            return FilterParametersByName.Count == 0 || FilterParametersByName.Contains(parameterName);
        }

        public bool IncludesVirtualParameter(string parameterName) { return IsIncludedParameterInResults(parameterName); }
        public bool IsParameterNameForDisplay(string parameterName) { return IsIncludedParameterInResults(parameterName); }

        public string ToXML()
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(GetProjectDataFilters)).Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static GetProjectDataFilters FromXML(string xml)
        {
            // No settings yet (a pair not chosen, a snapshot without them): the default filters, as NewPairForm reads them.
            if (string.IsNullOrWhiteSpace(xml)) return new GetProjectDataFilters();
            using (StringReader reader = new StringReader(xml))
                return (GetProjectDataFilters)new XmlSerializer(typeof(GetProjectDataFilters)).Deserialize(reader);
        }

        public void Save(string fileName)
        {
            File.WriteAllText(fileName, ToXML());
        }

        public static GetProjectDataFilters Load(string fileName)
        {
            return FromXML(File.ReadAllText(fileName));
        }

        public static string GetFileDialogFilters(bool includeAllFiles)
        {
            return "Snapshot filter files (*.xml)|*.xml" + (includeAllFiles ? "|All files (*.*)|*.*" : string.Empty);
        }
    }
}
