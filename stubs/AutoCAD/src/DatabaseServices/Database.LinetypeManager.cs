// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database: closing a drawing read from a file, and the
// pattern line of a .lin definition read into a linetype's dashes ("A,.5,-.25,["GAS",STANDARD,S=.1,R=0,X=-.1,Y=-.05],-.25";
// a text or shape goes with the dash before it, and a shape file's style is made when the drawing has none).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        /// <summary>The stand-in reads a drawing whole, so there is no file to let go of.</summary>
        public void CloseInput(bool closeFile) { }

        private void AddDashes(LinetypeTableRecord record, string pattern, string filename)
        {
            if (!pattern.StartsWith("A", StringComparison.OrdinalIgnoreCase)) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "Bad pattern of " + record.Name + " in " + filename);
            foreach (var item in Split(pattern.Substring(1), ',').Where(i => i.Trim().Length > 0))
            {
                if (!item.StartsWith("["))
                {
                    record.Dashes.Add(new LinetypeTableRecord.Dash { Length = Number(item) });
                    continue;
                }
                if (record.Dashes.Count == 0) record.Dashes.Add(new LinetypeTableRecord.Dash());
                var dash = record.Dashes.Last();
                var parts = Split(item.Trim('[', ']'), ',');
                var styles = (TextStyleTable)Lookup(TextStyleTableId.Handle.Value);
                if (parts[0].StartsWith("\""))
                {
                    dash.Text = parts[0].Trim('"');
                    if (!styles.Has(parts[1])) throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, "Text style " + parts[1] + " is not in the drawing.");
                    dash.StyleName = ((TextStyleTableRecord)Lookup(styles[parts[1]].Handle.Value)).Name;
                }
                else
                {
                    var file = parts[1];
                    var style = AllObjects.OfType<TextStyleTableRecord>().FirstOrDefault(s => string.Equals(s.FileName, file, StringComparison.OrdinalIgnoreCase));
                    if (style == null)
                    {
                        style = new TextStyleTableRecord { Name = Path.GetFileNameWithoutExtension(file), FileName = file };
                        styles.Add(style);
                    }
                    if (!style.ShapeNames.Contains(parts[0], StringComparer.OrdinalIgnoreCase)) style.ShapeNames.Add(parts[0]);
                    dash.StyleName = style.Name;
                    dash.ShapeNumber = style.ShapeNames.FindIndex(n => string.Equals(n, parts[0], StringComparison.OrdinalIgnoreCase)) + 1;
                }
                foreach (var pair in parts.Skip(2).Select(p => p.Split('=')).Where(p => p.Length == 2))
                {
                    var value = Number(pair[1]);
                    switch (pair[0].Trim().ToUpperInvariant())
                    {
                        case "S": dash.Scale = value; break;
                        case "X": dash.OffsetX = value; break;
                        case "Y": dash.OffsetY = value; break;
                        case "R": case "U": dash.Rotation = value * Math.PI / 180; break;
                        case "A": dash.Rotation = value * Math.PI / 180; dash.IsUcsOriented = true; break;
                    }
                }
            }
        }

        private static double Number(string text) => double.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);

        /// <summary>Splits at the separator where it is neither inside quotes nor inside brackets.</summary>
        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            int depth = 0;
            foreach (var c in text)
            {
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '[') depth++;
                else if (!quoted && c == ']') depth--;
                if (c == separator && !quoted && depth == 0)
                {
                    parts.Add(current.ToString().Trim());
                    current.Clear();
                }
                else current.Append(c);
            }
            parts.Add(current.ToString().Trim());
            return parts;
        }
    }
}
