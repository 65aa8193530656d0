/*
 * Collects layer properties of one polyline, line or arc as name/value pairs and tests property
 * values against comma-separated wildcard filters. The constructor picks a branch from the
 * object's runtime class, opens the entity and its layer once, and records only the layer name and
 * description. GetPropertyData looks a pair up by display name. The static ShouldInclude runs a
 * value through PropertyMatchesAnyFilters, MatchesWildCard and WildCardToRegex, where % matches
 * any run of characters and _ matches one.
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

namespace TELBEZO.CIM.AutoGrader
{
    public class NonFeatureLineObjectInfo
    {
        public List<PropertyData> Properties;
        public Handle Handle { get; set; }

        /// <summary>
        /// Classes are tested in the order Polyline, Line, Arc. For any other class, Properties
        /// stays empty and Handle keeps its default value. GetObject needs an open top transaction
        /// on the database.
        /// </summary>
        public NonFeatureLineObjectInfo(ObjectId objectId)
        {
            Properties = new List<PropertyData>();
            // ObjectClass is read from the id without opening the object, so the entity is opened
            // only once its type is known and the as-cast fits it.
            if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                using (var polyline = objectId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    Properties = new List<PropertyData>();
                    Handle = polyline.Handle;
                    // Each branch records just Layer Name then Layer Description. Lookups for Name
                    // or Description therefore return null.
                    using (var layerTR = polyline.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        Properties.Add(new PropertyData("Layer Name", layerTR.Name));
                        Properties.Add(new PropertyData("Layer Description", layerTR.Description));
                    }
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
            {
                using (var line = objectId.GetObject(OpenMode.ForRead) as Line)
                {
                    Properties = new List<PropertyData>();
                    Handle = line.Handle;
                    using (var layerTR = line.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        Properties.Add(new PropertyData("Layer Name", layerTR.Name));
                        Properties.Add(new PropertyData("Layer Description", layerTR.Description));
                    }
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
            {
                using (var arc = objectId.GetObject(OpenMode.ForRead) as Arc)
                {
                    Properties = new List<PropertyData>();
                    Handle = arc.Handle;
                    using (var layerTR = arc.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        Properties.Add(new PropertyData("Layer Name", layerTR.Name));
                        Properties.Add(new PropertyData("Layer Description", layerTR.Description));
                    }
                }
            }
        }

        /// <summary>
        /// Display names are compared ordinally and case-sensitively. The first match is returned,
        /// or null if none exists, which includes every lookup on an unsupported object type.
        /// </summary>
        public PropertyData GetPropertyData(string propertyName)
        {
            return Properties.FirstOrDefault(p => p.PropertyDisplayName.Equals(propertyName));
        }

        /// <summary>
        /// A value is kept only when it passes both tests. An empty or null include filter admits
        /// everything, and an empty or null exclude filter rejects nothing. Include "WALL%" with
        /// exclude "%TEMP" keeps "Wall-Main" but drops "wall-temp", since case is ignored.
        /// </summary>
        public static bool ShouldInclude(PropertyData propertyData, string includeFilter, string excludeFilter)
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
                // A value counts as excluded when any exclude pattern matches it.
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

        private static bool PropertyMatchesAnyFilters(string propertyStringValue, string filtersList)
        {
            // Splitting on commas and trimming turns " A% , B " into "A%" and "B". An empty entry,
            // from "A,,B", matches only an empty value.
            List<string> filters = filtersList.Split(',').Select(s => s.Trim()).ToList();
            foreach (var filter in filters)
            {
                // Returns on the first pattern that matches. Later patterns are not compiled or
                // tried.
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
        /// Regex.Escape does not touch % or _, so the later replacements still find them. For
        /// example, "L_%" becomes "^L..*$", which matches "L1" and "Lx-22" but not "L".
        /// </summary>
        private static string WildCardToRegex(string wildcard)
        {
            // first, escape any special Regex characters, and then handle the wildcard
            return "^" + System.Text.RegularExpressions.Regex.Escape(wildcard).Replace(@"%", ".*").Replace(@"_", ".") + "$";
        }
    }
}
