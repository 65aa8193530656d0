/*
 * Turns a drawing object into a serializable record of its handle, name, description, layer,
 * style, style layers and a type label. The id constructor decides which kind of record to build
 * by testing the object's runtime class against a fixed chain of Civil 3D and AutoCAD types, then
 * opens the object for read to copy its data. For the 2D and 3D polyline branches, the name comes
 * from the first string entry in the object's XData. Display-style layers are gathered by calling
 * the style's display-style getters through reflection. The static filter methods test names and
 * descriptions against comma-separated wildcard patterns through IsMatch, which hands each piece
 * to IsMatchFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.ApplicationServices;


namespace TELBEZO.CIM.CorridorMapper.Classes
{
    /// <summary>
    /// Only the id constructor fills the properties; the parameterless one leaves every string and
    /// DisplayStyleLayers null, Id unset and isXref false.
    /// </summary>
    [Serializable]
    public class TargetObject
    {
        // AutoCAD object identifier
        public ObjectId Id { get; set; }

        // Name of a Civil entity
        public string Name { get; set; }

        // AutoCAD assigned entity handle
        public string Handle { get; set; }

        // Style name of a Civil entity
        public string Style { get; set; }

        // Layer of the entity
        public string Layer { get; set; }

        // Description of a Civil entity
        public string Description { get; set; }

        // Type of a target object
        public string Type { get; set; }

        // Boolean value that identifies if the object is coming from an Xref
        public bool isXref { get; set; }

        // Layers used by the display styles of the entity's style
        public List<string> DisplayStyleLayers { get; set; }

        // Subentity path of the target
        public FullSubentityPath Path;

        /// <summary>
        /// Constructor for new TargetObject
        /// </summary>
        public TargetObject()
        {
            // Path starts as the null subentity path, and nothing in this class sets it later.
            Path = FullSubentityPath.Null;
        }

        /// <summary>
        /// Constructor for new TargetObject with input parameters
        /// </summary>
        public TargetObject(ObjectId id)
        {
            // Neither constructor sets a real subentity path, so Path always starts null.
            Path = FullSubentityPath.Null;

            // The branches are checked in order and only the first class match is used. If no
            // branch matches, every property keeps its default: null strings, a null list, an
            // unset Id and isXref false.
            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Alignment))))
            {
                // The object is opened read-only and cast with 'as'. The using block disposes the
                // opened wrapper once its values have been copied out.
                using (Alignment align = id.GetObject(OpenMode.ForRead) as Alignment)
                {
                    Id = id;
                    Handle = align.Handle.ToString();
                    // Falls back to DisplayName when Name is null, empty or whitespace only.
                    Name = String.IsNullOrWhiteSpace(align.Name) ? align.DisplayName : align.Name;
                    Description = align.Description;
                    // Any object whose database differs from the active document's database counts
                    // as external, which includes objects reached through an attached reference.
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = align.Layer;
                    // External objects get a marked style text, so "Basic" becomes "(Xref) Basic"
                    // and Style no longer holds the bare style name.
                    Style = isXref ? "(Xref) " + align.StyleName : align.StyleName;
                    DisplayStyleLayers = GetDisplayStyleLayers(align);
                    Type = MapperStatics.Alignment;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(SurveyFigure))))
            {
                using (SurveyFigure fig = id.GetObject(OpenMode.ForRead) as SurveyFigure)
                {
                    Id = id;
                    Handle = fig.Handle.ToString();
                    Name = String.IsNullOrWhiteSpace(fig.Name) ? fig.DisplayName : fig.Name;
                    Description = fig.Description;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = fig.Layer;
                    Style = isXref ? "(Xref) " + fig.StyleName : fig.StyleName;
                    DisplayStyleLayers = GetDisplayStyleLayers(fig);
                    Type = MapperStatics.SurveyFigure;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
            {
                using (FeatureLine fl = id.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    Id = id;
                    Handle = fl.Handle.ToString();
                    Name = String.IsNullOrWhiteSpace(fl.Name) ? fl.DisplayName : fl.Name;
                    Description = fl.Description;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = fl.Layer;
                    Style = isXref ? "(Xref) " + fl.StyleName : fl.StyleName;
                    DisplayStyleLayers = GetDisplayStyleLayers(fl);
                    Type = MapperStatics.FeatureLine;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(GridSurface))))
            {
                // Grid surfaces, and TIN surfaces further down, are given an empty
                // DisplayStyleLayers list without their style being read.
                using (GridSurface obj = id.GetObject(OpenMode.ForRead) as GridSurface)
                {
                    Id = id;
                    Handle = obj.Handle.ToString();
                    Name = String.IsNullOrWhiteSpace(obj.Name) ? obj.DisplayName : obj.Name;
                    Description = obj.Description;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = obj.Layer;
                    Style = isXref ? "(Xref) " + obj.StyleName : obj.StyleName;
                    DisplayStyleLayers = new List<string>();
                    Type = MapperStatics.GridSurface;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                using (Polyline pl = id.GetObject(OpenMode.ForRead) as Polyline)
                {
                    Id = id;
                    Handle = pl.Handle.ToString();
                    // The name comes from the polyline's XData; with no string entry there, the
                    // MapperStatics.Polyline label is used as the name.
                    string name = GetPolylineName(pl);
                    Name = String.IsNullOrEmpty(name) ? MapperStatics.Polyline : name;
                    Description = string.Empty;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = pl.Layer;
                    Style = string.Empty;
                    DisplayStyleLayers = new List<string>();
                    Type = MapperStatics.Polyline;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
            {
                using (Polyline3d pl = id.GetObject(OpenMode.ForRead) as Polyline3d)
                {
                    Id = id;
                    Handle = pl.Handle.ToString();
                    string name = GetPolyline3dName(pl);
                    Name = String.IsNullOrEmpty(name) ? MapperStatics.Polyline3d : name;
                    Description = string.Empty;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = pl.Layer;
                    Style = string.Empty;
                    DisplayStyleLayers = new List<string>();
                    Type = MapperStatics.Polyline3d;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Profile))))
            {
                using (Profile prof = id.GetObject(OpenMode.ForRead) as Profile)
                {
                    Id = id;
                    Handle = prof.Handle.ToString();
                    Name = String.IsNullOrWhiteSpace(prof.Name) ? prof.DisplayName : prof.Name;
                    Description = prof.Description;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = prof.Layer;
                    Style = isXref ? "(Xref) " + prof.StyleName : prof.StyleName;
                    DisplayStyleLayers = GetDisplayStyleLayers(prof);
                    Type = MapperStatics.Profile;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(TinSurface))))
            {
                using (TinSurface tSurface = id.GetObject(OpenMode.ForRead) as TinSurface)
                {
                    Id = id;
                    Handle = tSurface.Handle.ToString();
                    Name = String.IsNullOrWhiteSpace(tSurface.Name) ? tSurface.DisplayName : tSurface.Name;
                    Description = tSurface.Description;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = tSurface.Layer;
                    Style = isXref ? "(Xref) " + tSurface.StyleName : tSurface.StyleName;
                    DisplayStyleLayers = new List<string>();
                    Type = MapperStatics.TinSurface;
                }
            }
            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PolylineVertex3d))))
            {
                // For a single 3D polyline vertex, the local name is always empty, so Name becomes
                // the Polyline3d label. Type is also recorded as Polyline3d, while Id and Handle
                // are those of the vertex itself.
                using (PolylineVertex3d plv3d = id.GetObject(OpenMode.ForRead) as PolylineVertex3d)
                {
                    Id = id;
                    Handle = plv3d.Handle.ToString();
                    string name = "";
                    Name = String.IsNullOrEmpty(name) ? MapperStatics.Polyline3d : name;
                    Description = string.Empty;
                    isXref = !id.Database.Equals(Application.DocumentManager.CurrentDocument.Database);
                    Layer = plv3d.Layer;
                    Style = string.Empty;
                    DisplayStyleLayers = new List<string>();
                    Type = MapperStatics.Polyline3d;
                }
            }
        }

        /// <summary>
        /// Gets polyline name.
        /// </summary>
        /// <param name="polyline">The polyline.</param>
        /// <returns>System.String.</returns>
        public string GetPolylineName(Polyline polyline)
        {
            // Walks the XData entries in order and returns the first one with group code 1000 (a
            // string), whatever application registered it. For XData [1001 "APP", 1000 "Edge A"]
            // the result is "Edge A". With no XData, or no string entry, it returns an empty
            // string.
            string name = "";

            // Get the XData
            ResultBuffer resBuf = polyline.XData;

            if (resBuf != null)
            {
                ResultBufferEnumerator resEnt = resBuf.GetEnumerator();

                while (resEnt.MoveNext())
                {
                    TypedValue tv = resEnt.Current;

                    if (tv.TypeCode == 1000)
                    {
                        return tv.Value.ToString();
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Gets polyline3d name.
        /// </summary>
        /// <param name="polyline3d">The polyline3d.</param>
        /// <returns>System.String.</returns>
        public string GetPolyline3dName(Polyline3d polyline3d)
        {
            // Works the same way as GetPolylineName, returning the first group-code-1000 string in
            // the 3D polyline's XData or an empty string.
            string name = "";

            // Get the XData
            ResultBuffer resBuf = polyline3d.XData;

            if (resBuf != null)
            {
                ResultBufferEnumerator resEnt = resBuf.GetEnumerator();

                while (resEnt.MoveNext())
                {
                    TypedValue tv = resEnt.Current;

                    if (tv.TypeCode == 1000)
                    {
                        return tv.Value.ToString();
                    }
                }
            }

            return name;
        }

        /// <summary>
        /// Lists the layers of the display styles reached from the entity's style by reflection.
        /// Every public method whose name contains "DisplayStyle" but not "Copy" is considered. A
        /// method with no parameters is called once. A method with one enum parameter is called
        /// once for each enum value. Methods with more parameters, or with a single non-enum
        /// parameter, are ignored. Layers are added in call order, and duplicates are kept.
        /// </summary>
        private List<string> GetDisplayStyleLayers(Autodesk.Civil.DatabaseServices.Entity ent)
        {
            List<string> displayStyleLayers = new List<string>();

            // When the style id's text equals this literal, no style is opened and the method
            // returns an empty list.
            if (ent.StyleId.ToString() != "(ObjectId 0x0)")
            {
                using (var style = ent.StyleId.GetObject(OpenMode.ForRead) as StyleBase)
                {
                    var displayStyleMethods = style.GetType().GetMethods().Where(
                        m => m.Name.Contains("DisplayStyle") && !m.Name.Contains("Copy"));
                    foreach (var m in displayStyleMethods)
                    {
                        var parameters = m.GetParameters();
                        if (parameters.Length <= 1)
                        {
                            if (parameters.Length == 0)
                            {
                                // A result that is not a DisplayStyle becomes null through 'as'
                                // and is skipped.
                                var displayStyle = m.Invoke(style, new object[] { }) as DisplayStyle;
                                if (displayStyle != null)
                                {
                                    displayStyleLayers.Add(displayStyle.Layer);
                                }
                            }
                            else
                            {
                                var param = parameters[0];
                                if (param.ParameterType.IsEnum)
                                {
                                    // A failure for one enum value is swallowed inside the loop,
                                    // so the remaining values are still tried.
                                    foreach (var enumValue in Enum.GetValues(param.ParameterType))
                                    {
                                        try
                                        {
                                            var displayStyle = m.Invoke(style, new object[] { enumValue }) as DisplayStyle;
                                            // The getter has already run by this point; a value
                                            // whose name contains "Default" only has its result
                                            // discarded.
                                            if (displayStyle == null || enumValue.ToString().Contains("Default"))
                                                continue;
                                            displayStyleLayers.Add(displayStyle.Layer);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return displayStyleLayers;
        }

        /// <summary>
        /// Returns false when both filters are empty, so an empty filter includes nothing. With
        /// only a name filter it tests the name, and with only a description filter it tests the
        /// description. With both filters set, it tests only the name and ignores the description
        /// filter. For name filter "EP*", description filter "Road", name "EP-1" and description
        /// "Ditch", the result is true.
        /// </summary>
        public static bool ShouldIncludeName(string targetName, string includeNameFilter,
            string targetDescription, string includeDescriptionFilter)
        {
            var res = false;

            var includeFilter = false;
            if (string.IsNullOrEmpty(includeNameFilter) && string.IsNullOrEmpty(includeDescriptionFilter))
            {
                includeFilter = false;
            }
            else if (!string.IsNullOrEmpty(includeNameFilter) && string.IsNullOrEmpty(includeDescriptionFilter))
            {
                if (IsMatch(targetName, includeNameFilter))
                {
                    includeFilter = true;
                }
            }
            else if (string.IsNullOrEmpty(includeNameFilter) && !string.IsNullOrEmpty(includeDescriptionFilter))
            {
                if (IsMatch(targetDescription, includeDescriptionFilter))
                {
                    includeFilter = true;
                }
            }
            else
            {
                // The description filter is not consulted in this branch.
                if (IsMatch(targetName, includeNameFilter))
                {
                    includeFilter = true;
                }
            }

            if (includeFilter)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Behaves like ShouldIncludeName except when both filters are set, where only the
        /// description is tested. With the same inputs as that example (name "EP-1", description
        /// "Ditch", filters "EP*" and "Road"), the result here is false.
        /// </summary>
        public static bool ShouldIncludeDesc(string targetName, string includeNameFilter, string targetDescription, string includeDescriptionFilter)
        {
            var res = false;

            var includeFilter = false;
            if (string.IsNullOrEmpty(includeNameFilter) && string.IsNullOrEmpty(includeDescriptionFilter))
            {
                includeFilter = false;
            }
            else if (!string.IsNullOrEmpty(includeNameFilter) && string.IsNullOrEmpty(includeDescriptionFilter))
            {
                if (IsMatch(targetName, includeNameFilter))
                {
                    includeFilter = true;
                }
            }
            else if (string.IsNullOrEmpty(includeNameFilter) && !string.IsNullOrEmpty(includeDescriptionFilter))
            {
                if (IsMatch(targetDescription, includeDescriptionFilter))
                {
                    includeFilter = true;
                }
            }
            else
            {
                // The name filter is not consulted in this branch.
                if (IsMatch(targetDescription, includeDescriptionFilter))
                {
                    includeFilter = true;
                }
            }

            if (includeFilter)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// An empty or null filter gives false rather than including every property; otherwise the
        /// property is tested against the comma-separated patterns.
        /// </summary>
        public static bool ShouldInclude(string property, string includeFilter)
        {
            var res = false;

            var includeSettingFilter = false;
            if (string.IsNullOrEmpty(includeFilter))
            {
                includeSettingFilter = false;
            }
            else if (IsMatch(property, includeFilter))
            {
                includeSettingFilter = true;
            }

            if (includeSettingFilter)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Splits the pattern on commas, trims each piece, and returns true at the first piece that
        /// matches. For example, "AL*, FL?" tests "AL*" and then "FL?". An empty piece, such as one
        /// left by a trailing comma, matches only an empty string. A null pattern fails at Split,
        /// so callers check for empty filters first.
        /// </summary>
        private static bool IsMatch(string str, string pattern)
        {
            foreach (string filter in pattern.Split(',').Select(s => s.Trim()).ToList())
            {
                if (IsMatchFilter(str, filter))
                    return true;
            }

            return false;
        }

        private static bool IsMatchFilter(string str, string pattern)
        {
            // Escapes the whole pattern so regex characters are treated literally, then turns the
            // escaped * into .* and the escaped ? into a single-character dot. The result is
            // anchored at both ends so the entire string must match. For example, "al?gn*" becomes
            // "^al.gn.*$", which matches "ALIGN-01" because IgnoreCase is used.
            pattern = "^" + Regex.Escape(pattern).Replace(@"\*", @".*").Replace(@"\?", @".") + "$";
            // A null str makes Regex.IsMatch throw, for example when a target has no Description.
            return Regex.IsMatch(str, pattern, RegexOptions.IgnoreCase);
        }
    }
}
