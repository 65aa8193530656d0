/*
 * Holds the electrical load classifications and demand factor definitions read from one family
 * document, plus the same data for each nested family, forming a tree. ToString walks that tree
 * recursively, indenting each nested level and prefixing each nested family with the chain of its
 * parents' names. ToString reads every list's Count without a null check, so setting any list
 * property to null makes it throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELBEZO.Util.LoggingTools;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Electrical;
using TELBEZO.Revit.FileReader;

namespace TELBEZO.Revit.FamilyUtils
{
    public class FamilyElectricalData
    {
        private Document _familyDocument;

        private string _familyDisplayName;

        private List<ElectricalLoadClassification> _electricalLoadClassifications;

        private List<ElectricalDemandFactorDefinition> _electricalDemandFactorDefinitions;
        
        /// <summary>
        /// Child entries for families nested in this one; ToString prints each of them, one level
        /// deeper, under this entry's "Nested Families:" heading.
        /// </summary>
        public List<FamilyElectricalData> NestedElectricalData;

        public Document FamilyDocument
        {
            get { return _familyDocument; }
            set { _familyDocument = value; }
        }

        public string FamilyDisplayName
        {
            get { return _familyDisplayName; }
            set { _familyDisplayName = value; }
        }

        public List<ElectricalLoadClassification> ElectricalLoadClassifications
        {
            get { return _electricalLoadClassifications; }
            set { _electricalLoadClassifications = value; }
        }

        public List<ElectricalDemandFactorDefinition> ElectricalDemandFactorDefinitions
        {
            get { return _electricalDemandFactorDefinitions; }
            set { _electricalDemandFactorDefinitions = value; }
        }

        public override string ToString()
        {
            return ToString(0);
        }

        /// <summary>
        /// An empty or whitespace parentPath marks the root, which gets the "Electrical Data:"
        /// heading; any other value prints as a path ending in this family's name.
        /// </summary>
        internal string ToString(int depth, string parentPath = "")
        {
            string tabDepth = "";
            if (depth > 0)
            {
                // Each level adds three spaces, so depth 2 gives six spaces before every line of
                // that entry.
                tabDepth = string.Concat(Enumerable.Repeat("   ", depth));
            }

            StringBuilder stringBuilder = new StringBuilder();
            if (string.IsNullOrWhiteSpace(parentPath))
            {
                stringBuilder.AppendLine($"{tabDepth}Electrical Data: {FamilyDisplayName}");
            }
            else
            {
                stringBuilder.AppendLine($"{tabDepth}{parentPath} -> {FamilyDisplayName}");
            }

            if (ElectricalLoadClassifications.Count > 0)
            {
                stringBuilder.AppendLine($"{tabDepth}   Load Classifications:");
                foreach (ElectricalLoadClassification electricalLoadClassification in ElectricalLoadClassifications)
                {
                    // Items sit at the same indent as their heading, not one step further in.
                    stringBuilder.AppendLine($"{tabDepth}   {electricalLoadClassification.Name}");
                }
            }

            if (ElectricalDemandFactorDefinitions.Count > 0)
            {
                stringBuilder.AppendLine($"{tabDepth}   Demand Factor Definitions:");
                foreach (ElectricalDemandFactorDefinition electricalDemandFactorDefinition in ElectricalDemandFactorDefinitions)
                {
                    stringBuilder.AppendLine($"{tabDepth}   {electricalDemandFactorDefinition.Name}");
                }
            }

            if (NestedElectricalData.Count > 0)
            {
                stringBuilder.AppendLine($"{tabDepth}   Nested Families:");
                foreach (FamilyElectricalData nestedElectricalData in NestedElectricalData)
                {
                    // The root's parentPath is empty, so a root "A" passes " -> A", and its child
                    // "B" prints as "    -> A -> B" (three spaces of indent plus the path's own
                    // leading space); the path keeps growing one name per level.
                    stringBuilder.Append(nestedElectricalData.ToString(depth + 1, $"{parentPath} -> {FamilyDisplayName}"));
                }
            }

            return stringBuilder.ToString();
        }

        #region Constructors

        /// <summary>
        /// Every list starts empty and the name starts as an empty string, so ToString can run on a
        /// fresh instance.
        /// </summary>
        public FamilyElectricalData()
        {
            _familyDisplayName = string.Empty;
            _electricalLoadClassifications = new List<ElectricalLoadClassification>();
            _electricalDemandFactorDefinitions = new List<ElectricalDemandFactorDefinition>();
            NestedElectricalData = new List<FamilyElectricalData>();
        }

        #endregion
    }
}
