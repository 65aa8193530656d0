/*
 * Collects display properties of one Civil 3D feature line as name/value pairs and tests property
 * values against comma-separated wildcard filters. The constructor reads the feature line, its
 * layer and its parent site once, so the list is a snapshot taken at construction. GetPropertyData
 * looks one pair up by display name. The static ShouldInclude passes a value through
 * PropertyMatchesAnyFilters, MatchesWildCard and WildCardToRegex, where % stands for any run of
 * characters and _ for exactly one.
 */
using System.Collections.Generic;
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using System.Windows;
using TELBEZO.AutoCAD.Storage;
using System.Windows.Documents;
using System.Linq;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.AutoGrader
{
    public class FeatureLineObjectInfo
    {
        /// <summary>
        /// The constructor fills this in a fixed order: Layer Name, Layer Description, Name,
        /// Description, Feature Line Style, Parent Site.
        /// </summary>
        public List<PropertyData> Properties;
        public Handle Handle { get; set; }

        /// <summary>
        /// GetObject reads through the database's top transaction, so the caller needs one open
        /// while this runs.
        /// </summary>
        public FeatureLineObjectInfo(ObjectId objectId)
        {
            Properties = new List<PropertyData>();

            using (var featureLine = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                Properties = new List<PropertyData>();
                Handle = featureLine.Handle;
                using (var layerTR = featureLine.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                {
                    Properties.Add(new PropertyData("Layer Name", layerTR.Name));
                    Properties.Add(new PropertyData("Layer Description", layerTR.Description));
                }
                Properties.Add(new PropertyData("Name", featureLine.Name));
                if(!string.IsNullOrEmpty(featureLine.Description))
                {
                  // Every ^ in the description becomes TX, so "A^B" is stored as "ATXB". Null or
                  // empty descriptions are stored unchanged.
                  string desc = featureLine.Description.Replace("^", "TX");
                  desc = featureLine.Description.Replace("^", "TX");
                  Properties.Add(new PropertyData("Description", desc));
                }
                else
                {
                  Properties.Add(new PropertyData("Description", featureLine.Description));
                }
                
                Properties.Add(new PropertyData("Feature Line Style", featureLine.StyleName));
                // A feature line without a site has a null SiteId, and the pair then holds
                // "(None)" instead of a site name.
                if (featureLine.SiteId != ObjectId.Null) {
                  using (var site = featureLine.SiteId.GetObject(OpenMode.ForRead) as Site)
                  {
                      Properties.Add(new PropertyData("Parent Site", site.Name));
                  }
                }
                else
                {
                  Properties.Add(new PropertyData("Parent Site", "(None)"));
                }
            }
        }

        /// <summary>
        /// Uses ordinal, case-sensitive equality and returns the first matching pair, or null when
        /// no pair has that name.
        /// </summary>
        public PropertyData GetPropertyData(string propertyName)
        {
            return Properties.FirstOrDefault(p => p.PropertyDisplayName.Equals(propertyName));
        }

        /// <summary>
        /// Both tests must pass. An empty include filter admits every value, and an empty exclude
        /// filter removes none. With include "EX%" and exclude "EX-OLD", "ex-new" is kept and
        /// "Ex-Old" is dropped, because matching ignores case.
        /// </summary>
        public static bool ShouldInclude(PropertyData propertyData, string includeFilter, string excludeFilter )
        {
            bool result = false;
            bool includeResult = false;
            bool excludeResult = false;
            if (string.IsNullOrEmpty(includeFilter))
            {
                includeResult = true;
            }
            else
            {
                if (PropertyMatchesAnyFilters(propertyData.StringValue, includeFilter))
                {
                    includeResult = true;
                }
            }

            if (string.IsNullOrEmpty(excludeFilter))
            {
                excludeResult = true;
            }
            else
            {
                if (!PropertyMatchesAnyFilters(propertyData.StringValue, excludeFilter))
                {
                    excludeResult = true;
                }
            }

            if (includeResult && excludeResult)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Entries are split on commas and trimmed, so "A%, B%" gives two patterns. An empty entry,
        /// as in "A,,B", matches only an empty value.
        /// </summary>
        private static bool PropertyMatchesAnyFilters(string propertyStringValue, string filtersList)
        {
            List<string> filters = filtersList.Split(',').Select(s => s.Trim()).ToList();
            foreach (var filter in filters)
            {
                if (MatchesWildCard(propertyStringValue, filter))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool MatchesWildCard(string propertyStringValue, string wildcard)
        {
            wildcard = WildCardToRegex(wildcard);
            return System.Text.RegularExpressions.Regex.IsMatch(propertyStringValue, wildcard, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Regex.Escape leaves % and _ untouched, so they can still be swapped afterwards: "C-%_"
        /// becomes "^C-.*.$". The anchors make the whole value match, not just part of it.
        /// </summary>
        private static string WildCardToRegex(string wildcard)
        {
            // first, escape any special Regex characters, and then handle the wildcard
            return "^" + System.Text.RegularExpressions.Regex.Escape(wildcard).Replace(@"%", ".*").Replace(@"_", ".") + "$";
        }
    }
}
