/*
 * Reads a drawing entity by its ObjectId and, when it is a polyline, line or arc, records its
 * handle plus its layer's name and description as named text properties. ShouldInclude then tests
 * a property's text against comma-separated include and exclude wildcard patterns, each turned
 * into an anchored, case-insensitive regular expression. PropertyData pairs a display name with an
 * untyped value and gives typed views of it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.AutoGrader
{
    public class NonFeatureLineObjectInfo
    {




        /// <summary>
        /// Filled by the constructor; stays empty, with Handle left at its default, for any entity
        /// that is not one of the three handled classes.
        /// </summary>
        public List<PropertyData> Properties;



        public NonFeatureLineObjectInfo(ObjectId objectId)
        {
            Properties = new List<PropertyData>();

            // The class is checked before opening, so the later "as" casts cannot yield null for
            // the branch taken.
            if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                // ObjectId.GetObject opens through the database's top transaction, so callers must
                // have one running.
                using (Polyline line = objectId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    Properties = new List<PropertyData>();
                    Handle = line.Handle;
                    // Only layer data is recorded, so the entity itself needs nothing beyond its
                    // handle and LayerId.
                    using (var layer = line.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        Properties.Add(new PropertyData("Layer", layer.Name));
                        Properties.Add(new PropertyData("Description", layer.Description));
                    }
                }

            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
            {
                using (Line line = objectId.GetObject(OpenMode.ForRead) as Line)
                {
                    Properties = new List<PropertyData>();
                    Handle = line.Handle;
                    using (var layer = line.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        Properties.Add(new PropertyData("Layer", layer.Name));
                        Properties.Add(new PropertyData("Description", layer.Description));
                    }
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
            {
                using (Arc line = objectId.GetObject(OpenMode.ForRead) as Arc)
                {
                    Properties = new List<PropertyData>();
                    Handle = line.Handle;
                    using (var layer = line.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        Properties.Add(new PropertyData("Layer", layer.Name));
                        Properties.Add(new PropertyData("Description", layer.Description));
                    }
                }
            }
        }

        public Handle Handle { get; set; }

        /// <summary>
        /// Matching is ordinal and case-sensitive and returns the first hit or null, so "layer"
        /// finds nothing where "Layer" does.
        /// </summary>
        public PropertyData GetPropertyData(string propertyName)
        {
            return Properties.FirstOrDefault(p => p.PropertyDisplayName.Equals(propertyName));
        }

        /// <summary>
        /// Passes when the include list is empty or any pattern matches, and the exclude list is
        /// empty or no pattern matches. With include "A-*" and exclude "A-TEMP", "A-WALL" passes
        /// while "a-temp" fails, since case is ignored.
        /// </summary>
        public static bool ShouldInclude(PropertyData propertyData, string includeFilter, string excludeFilter)
        {
            bool shouldInclude = false;
            bool hasInclude = false;
            bool hasExclude = false;
            if (string.IsNullOrEmpty(includeFilter))
            {
                hasInclude = true;
            }
            else
            {
                if (MultipleFilterRegex(propertyData.StringValue, includeFilter))
                {
                    hasInclude = true;
                }
            }
            if (string.IsNullOrEmpty(excludeFilter))
            {
                hasExclude = true;
            }
            else
            {
                if (!MultipleFilterRegex(propertyData.StringValue, excludeFilter))
                {
                    hasExclude = true;
                }
            }
            if (hasInclude && hasExclude)
            {
                shouldInclude = true;
            }
            return shouldInclude;

        }


        private static bool MultipleFilterRegex(string source, string delimitedFilterString)
        {
            // Each trimmed piece is tried in order and the first match ends the loop; an empty
            // piece, as from a trailing comma, becomes "^$" and matches only empty text.
            foreach (var filter in delimitedFilterString.Split(',').Select(s => s.Trim()).ToList())
            {
                if (MatchesFilterRegex(source, filter))
                {
                    return true;
                }


            }
            return false;
        }
        private static bool MatchesFilterRegex(string source, string filter)
        {
            filter = ConvertToRegexMatchString(filter);
            return Regex.IsMatch(source, filter, RegexOptions.IgnoreCase);
        }

        private static string ConvertToRegexMatchString(string filter)
        {
            // Escaping makes every other character literal, then "\*" becomes ".*" and "@" a word
            // boundary; anchors force a whole-value match, so "A-*" becomes "^A-.*$".
            return $"^{Regex.Escape(filter).Replace(@"\*", ".*").Replace("@", @"\b")}$";

        }
    }


    public class PropertyData
    {
        public PropertyData(string displayName, string value)
        {
            PropertyDisplayName = displayName;
            Value = value;
        }
        public string PropertyDisplayName { get; set; }


        public object Value { get; set; }

        public double DoubleValue
        {
            get
            {
                // A boxed value of any other type, such as an int, fails this cast.
                var value = Value as double?;
                if (value == null)
                {
                    // NaN marks a missing or non-double value, so comparisons against it are
                    // always false.
                    return double.NaN;
                }
                return value.GetValueOrDefault();
            }
        }

        public string StringValue
        {
            get { return Value as string; }
        }
        // The filters read a property's text where they keep it in a string, and hand that string back to ShouldInclude.
        public static implicit operator string(PropertyData propertyData) => propertyData?.StringValue;

        /// <summary>
        /// The converted value gets a null display name.
        /// </summary>
        public static implicit operator PropertyData(string value) => new PropertyData(null, value);
    }


}
