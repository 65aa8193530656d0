/*
 * Collects display properties of a Civil 3D feature line and filters property values by wildcard
 * patterns. The constructor opens the line read-only, stores its handle and fills Properties in a
 * fixed order: layer name, layer description, name, description with line breaks flattened, style
 * name and site name. GetPropertyData looks up an entry by its display name. The static
 * ShouldInclude tests a PropertyData value against comma-separated include and exclude patterns,
 * which are turned into anchored, case-insensitive regular expressions.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.AutoGrader
{
    public class FeatureLineObjectInfo
    {
        private Handle _handle;
        public List<PropertyData> Properties = new List<PropertyData>();

        public FeatureLineObjectInfo(ObjectId objectId)
        {
            // The id must refer to a FeatureLine; any other object makes the cast yield null, and
            // the next member access throws.
            using (FeatureLine sourceLine = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                Properties = new List<PropertyData>();
                this.Handle = sourceLine.Handle;

                using (LayerTableRecord stationLayer = sourceLine.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                {
                    Properties.Add(new PropertyData("Layer", stationLayer.Name));
                    Properties.Add(new PropertyData("Layer Description", stationLayer.Description));
                }

                Properties.Add(new PropertyData("Name", sourceLine.Name));

                if (string.IsNullOrEmpty(sourceLine.Description) == false)
                {
                    // CR and LF each become a space so a multi-line description stays on one line;
                    // "a\r\nb" becomes "a  b", with two spaces.
                    string resultDesc = sourceLine.Description.Replace("\r", " ");
                    resultDesc = resultDesc.Replace("\n", " ");
                    Properties.Add(new PropertyData("Object Description", resultDesc));
                }
                else
                {
                    Properties.Add(new PropertyData("Object Description", sourceLine.Description));
                }
                
                Properties.Add(new PropertyData("Style", sourceLine.StyleName));

                if (sourceLine.SiteId != ObjectId.Null)
                {
                    using (Site site = (sourceLine.SiteId.GetObject(OpenMode.ForRead) as Site))
                    {
                        Properties.Add(new PropertyData("Site", site.Name));
                    }
                }
                else
                {
                    Properties.Add(new PropertyData("Site", "<none>"));
                }

            }
        }

        public Handle Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public PropertyData GetPropertyData(string propertyName)
        {
            // The match on the display name is exact and case-sensitive; the method returns null
            // when no entry has that name.
            return this.Properties.FirstOrDefault(p => p.PropertyDisplayName.Equals(propertyName));
        }
        
        /// <summary>
        /// Checks whether or not the specified property data should be included with 
        /// the include and exclude filters applied.
        /// </summary>
        /// <param name="propertyData"></param>
        /// <param name="includeFilter">The value of the filter that includes property data.</param>
        /// <param name="excludeFilter">The value of the filter that excludes property data.</param>
        /// <returns></returns>
        public static bool ShouldInclude(PropertyData propertyData, string includeFilter, string excludeFilter)
        {
            bool result = false;
            bool includesFine = false;
            bool excludesFine = false;

            // determine if included
            if (string.IsNullOrEmpty(includeFilter))
            {
                // An empty or null include filter accepts every value, and an empty exclude filter
                // rejects none, so two empty filters return true.
                includesFine = true;
            }
            else
            {
                if (MatchesAnyCommaSeparatedPatterns(propertyData.StringValue, includeFilter))
                {
                    includesFine = true;
                }
            }

            // try exclusion
            if (string.IsNullOrEmpty(excludeFilter))
            {
                excludesFine = true;
            }
            else
            {
                if (MatchesAnyCommaSeparatedPatterns(propertyData.StringValue, excludeFilter) == false)
                {
                    excludesFine = true;
                }
            }

            // The value passes only if it matches some include pattern and no exclude pattern.
            // With include "EX*" and exclude "*TMP", "ex-road" passes and "EX-TMP" fails.
            if (includesFine && excludesFine)
                result = true;

            return result;
        }

        /// <summary>
        /// Determines whether or not any (comma separated) patterns in the specified filter 
        /// matches the specified value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static bool MatchesAnyCommaSeparatedPatterns(string value, string filter)
        {
            // Each segment is trimmed, so "A, B" tests "A" and "B". An empty segment, such as the
            // middle of "A,,B", becomes "^$" and matches only an empty value.
            var patterns = filter.Split(',').Select(s => s.Trim()).ToList();

            // check comma separated patterns
            foreach (string pattern in patterns)
            {
                if (MatchesPattern(value, pattern))
                    return true;
            }

            return false;
        }

        private static bool MatchesPattern(string value, string pattern)
        {
            // convert wild card characters (i.e.: * and ?) to their regex equivalents
            pattern = ConvertWildCardsToRegularCharacters(pattern);

            // perform comparison
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }

        private static string ConvertWildCardsToRegularCharacters(string value)
        {
            // Escaping first keeps every other regex character literal, and only the escaped * and
            // ? are turned back into .* and the single-character dot. For example, "P?-1*" becomes
            // "^P.-1.*$", and "A.B" matches only the exact text A.B.
            return "^" + Regex.Escape(value).Replace(@"\?", ".").Replace(@"\*", ".*") + "$";
        }
    }
}
