using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.AutoGrader
{
     public class FeatureLineObjectInfo
    {
        Handle _handle;

        public List<PropertyData> Properties = new List<PropertyData>();

        public Handle Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public PropertyData GetPropertyData( string propertyName )
        {
            // Matching is exact and case-sensitive on the display name. Returns null when no
            // property has that name, such as "Layer Name" or "Site Name".
            return Properties.FirstOrDefault(p => p.PropertyDisplayName.Equals(propertyName));
        }


        public FeatureLineObjectInfo( ObjectId objectId )
        {
            // This could throw if constructed for an object not of this type (an "as" cast will return null)
            //    Also could be for an empty objectid...
            using (FeatureLine feature = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                // Rebuilt here so each instance holds exactly one entry per property, added in a
                // fixed order: layer name, layer description, name, description, style name, site
                // name.
                Properties = new List<PropertyData>();

                Handle = feature.Handle;

                using (LayerTableRecord layer = feature.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord )
                {
                    Properties.Add(new PropertyData("Layer Name", layer.Name));
                    Properties.Add(new PropertyData("Layer Description", layer.Description ));
                }

                Properties.Add(new PropertyData("Name", feature.Name));
                if (!(String.IsNullOrEmpty(feature.Description)))
                {
                    // Turns the description into a single line. A "\r\n" pair becomes "; ; "
                    // because the two characters are replaced one after the other.
                    string Description = feature.Description.Replace("\n", "; ");
                     Description = Description.Replace("\r", "; ");
                    Properties.Add(new PropertyData("Description", Description));
                } else {
                    Properties.Add(new PropertyData("Description", feature.Description));
                }

                Properties.Add(new PropertyData("Style Name", feature.StyleName));
                // A feature line with no site still gets a "Site Name" entry holding the literal
                // "Empty", so site filters can match it.
                if ( feature.SiteId != ObjectId.Null )
                {
                    using ( Site site = feature.SiteId.GetObject(OpenMode.ForRead) as Site )
                    {
                        Properties.Add(new PropertyData("Site Name", site.Name));
                    }
                }
                else
                {
                    Properties.Add(new PropertyData("Site Name", "Empty"));
                }

            }




        }


        /// <summary>
        /// Checks whether the property value matches the include filter and does not match the exclude filter,
        /// using the * and ? wildcards
        /// </summary>
        /// <param name="propertyData">The property whose value is checked</param>
        /// <param name="includeFilter">Comma separated wildcard patterns; empty includes everything</param>
        /// <param name="excludeFilter">Comma separated wildcard patterns; empty excludes nothing</param>
        /// <returns>True if the property should be included</returns>
        public static bool ShouldInclude(PropertyData propertyData,  string includeFilter,  string excludeFilter )
        {
            bool included = false;
            bool gotIncluded = false;
            bool notExcluded = false;
            if (string.IsNullOrEmpty(includeFilter) )
            {
                gotIncluded = true;
            } else
            {
                if ( MatchItems(propertyData.StringValue, includeFilter) )
                {
                    gotIncluded = true;
                }
            }
            if (string.IsNullOrEmpty(excludeFilter) )
            {
                notExcluded = true;
            } else
            {
                if (!MatchItems(propertyData.StringValue, excludeFilter) )
                {
                    notExcluded = true;
                }                
            }
            // A value must pass both filters. An exclude match wins over an include match, so
            // "Road*" included with "Road2" excluded drops "Road2".
            if ( gotIncluded && notExcluded )
            {
                included = true;
            }

            return included;
        }

        static bool MatchItems(string word, string filter)
        {

            // "A*, B?" gives the trimmed patterns "A*" and "B?". An empty item between two commas
            // becomes an empty pattern, which matches only an empty value.
            List<string> words = filter.Split(',').Select(s => s.Trim()).ToList();
            foreach (string pattern in words)
            {
                if (VerifyExpression(word, pattern))
                {
                    return true;
                }
            }
            return false;
        }

        static bool VerifyExpression(string word, string pattern)
        {

            pattern = RegexExpr(pattern);

            // Case is ignored, so "road*" matches "Road1".
            return Regex.IsMatch(word, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Keeps the wildcard input togther and returns the string to .NET readable regular expression.
        /// </summary>
        private static string RegexExpr(string pattern)
        {
            // Escape keeps every other character literal, and the anchors force a match on the
            // whole value. For example "Road*" becomes "^Road.*$" and "L?" becomes "^L.$".
            return "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        }

    }
}
