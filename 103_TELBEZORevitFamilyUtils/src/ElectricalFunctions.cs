/*
 * Reads electrical data out of Revit family documents. Load classifications and demand factor
 * definitions are gathered with element collectors, and GetFamilyElectricalData bundles them into
 * a FamilyElectricalData object. It can also descend into editable nested families, opening each
 * one and recursing. ElectricalValuesFilter selects which of the two lists are collected. An
 * instance is created either with a key, validated on the spot, or without one, which needs an
 * earlier successful Authorize call.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public class ElectricalFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElectricalFunctions(string authorizationKey)
        {
            // Validates the key directly instead of checking the shared Authorization flag, and
            // leaves that flag unchanged.
            Common.ValidateAuthorizationKey(authorizationKey);

            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElectricalFunctions()
        {
            Authorization.VerifyAuthorized();

            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElectricalLoadClassification> GetLoadClassifications(Document familyDocument)
        {
            Common.ValidateFamilyDocument(familyDocument);

            List <ElectricalLoadClassification> returnValue = new List<ElectricalLoadClassification>();
            // OfClass narrows the collector to a single element class, so the cast in the foreach
            // matches every returned element.
            FilteredElementCollector collector = new FilteredElementCollector(familyDocument);
            collector.OfClass(typeof(ElectricalLoadClassification));

            foreach (ElectricalLoadClassification classification in collector)
            {
                returnValue.Add(classification);
            }

            // A family with no such elements yields an empty list, not null.
            return returnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElectricalDemandFactorDefinition> GetDemandFactorDefinitions(Document familyDocument)
        {
            Common.ValidateFamilyDocument(familyDocument);

            List<ElectricalDemandFactorDefinition> returnValue = new List<ElectricalDemandFactorDefinition>();
            FilteredElementCollector collector = new FilteredElementCollector(familyDocument);
            collector.OfClass(typeof(ElectricalDemandFactorDefinition));

            foreach (ElectricalDemandFactorDefinition definition in collector)
            {
                returnValue.Add(definition);
            }

            return returnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyElectricalData GetFamilyElectricalData(Document familyDocument, ElectricalValuesFilter filters, bool searchNestedFamilies)
        {
            // Uses the validation-functions object rather than the static check the list methods
            // use; those methods validate the same document again.
            Common.GetValidationFunctions().ValidateFamilyDocument(familyDocument);

            // check filters
            if (filters == null)
            {
                // A null filter means both lists are collected, since a new filter starts with
                // both flags true.
                filters = new ElectricalValuesFilter();
            }


            FamilyElectricalData newData = new FamilyElectricalData();
            newData.FamilyDocument = familyDocument;
            // The file name without its extension; for nested families this is replaced below by
            // the family's own name.
            newData.FamilyDisplayName = Path.GetFileNameWithoutExtension(familyDocument.PathName);

            // get Electrical Load Classifications
            if (filters.IncludeLoadClassifications)
            {
                // When the filter excludes a list, the property keeps whatever value
                // FamilyElectricalData gives it.
                newData.ElectricalLoadClassifications = this.GetLoadClassifications(familyDocument);
            }

            // get Electrical Demand Factor Definitions
            if (filters.IncludeDemandFactorDefinitions)
            {
                newData.ElectricalDemandFactorDefinitions = this.GetDemandFactorDefinitions(familyDocument);
            }

            // get nested family data (recursive)
            if (searchNestedFamilies)
            {
                foreach (Family family in Common.GetNestedFamilyFunctions().GetNestedFamilyDefinitions(familyDocument))
                {
                    // Only editable families are opened, and one family whose name equals a
                    // looked-up string is skipped.
                    if (family.IsEditable && !family.Name.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(208)))
                    {
                        // EditFamily opens the nested family as its own document, and recursing
                        // with the same filter and flag walks the nesting depth first. For
                        // example, a family nesting A, which nests B, yields data holding A's
                        // entry, which holds B's.
                        Document nestedFamilyDocument = familyDocument.EditFamily(family);
                        FamilyElectricalData nestedFamilyElectricalData = this.GetFamilyElectricalData(nestedFamilyDocument, filters, searchNestedFamilies);
                        nestedFamilyElectricalData.FamilyDisplayName = family.Name;
                        newData.NestedElectricalData.Add(nestedFamilyElectricalData);
                    }
                }
            }

            return newData;
        }
    }

    /// <summary>
    /// Chooses which lists GetFamilyElectricalData collects; both start enabled.
    /// </summary>
    public class ElectricalValuesFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElectricalValuesFilter()
        {
            includeLoadClassifications = true;
            includeDemandFactorDefinitions = true;
        }
        public bool IncludeLoadClassifications
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return includeLoadClassifications;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                includeLoadClassifications = value;
            }
        }

        public bool IncludeDemandFactorDefinitions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return includeDemandFactorDefinitions;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                includeDemandFactorDefinitions = value;
            }
        }

        private bool includeLoadClassifications;

        private bool includeDemandFactorDefinitions;
    }
}
