// Stand-in for Autodesk.AutoCAD.EditorInput.SelectionFilter: the stand-in reads its Start (0)
// entries as the allowed DXF names and its LayerName (8) entries as allowed layers, both as AutoCAD
// wildcard patterns (",", "*", "?", "#", "@", ".", "~", "[...]", and "`" to take the next character
// as it is); operator entries only group and are not needed for that reading.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.EditorInput
{
    public class SelectionFilter
    {
        private readonly TypedValue[] _values;

        public SelectionFilter(TypedValue[] value) { _values = value ?? new TypedValue[0]; }

        public TypedValue[] GetFilter() => _values;

        internal bool Matches(DBObject obj)
        {
            var names = _values.Where(v => v.TypeCode == (short)DxfCode.Start).Select(v => v.Value as string).ToList();
            if (names.Count > 0 && !names.Any(n => Wild(n, RXClass.GetClass(obj.GetType()).DxfName))) return false;
            var layers = _values.Where(v => v.TypeCode == (short)DxfCode.LayerName).Select(v => v.Value as string).ToList();
            if (layers.Count > 0 && !(obj is Entity e && layers.Any(l => Wild(l, e.Layer)))) return false;
            return true;
        }

        private static bool Wild(string patterns, string value)
        {
            patterns = patterns ?? string.Empty;
            int start = 0;
            for (int i = 0; i <= patterns.Length; i++)
            {
                if (i < patterns.Length && patterns[i] == '`') { i++; continue; }
                if (i < patterns.Length && patterns[i] != ',') continue;
                if (WildOne(patterns.Substring(start, i - start).Trim(), value ?? string.Empty)) return true;
                start = i + 1;
            }
            return false;
        }

        private static bool WildOne(string p, string value)
        {
            bool not = p.StartsWith("~");
            var rx = new StringBuilder("^");
            for (int i = not ? 1 : 0; i < p.Length; i++)
            {
                char c = p[i];
                int end = c == '[' ? p.IndexOf(']', i + 2) : -1;
                if (c == '`' && i + 1 < p.Length) rx.Append(Regex.Escape(p[++i].ToString()));
                else if (c == '*') rx.Append(".*");
                else if (c == '?') rx.Append('.');
                else if (c == '#') rx.Append("[0-9]");
                else if (c == '@') rx.Append("[A-Za-z]");
                else if (c == '.') rx.Append("[^A-Za-z0-9]");
                else if (end > 0)
                {
                    var set = p.Substring(i + 1, end - i - 1);
                    bool none = set.Length > 1 && set[0] == '~';
                    rx.Append(none ? "[^" : "[").Append((none ? set.Substring(1) : set).Replace("\\", "\\\\").Replace("^", "\\^").Replace("[", "\\[")).Append(']');
                    i = end;
                }
                else rx.Append(Regex.Escape(c.ToString()));
            }
            return Regex.IsMatch(value, rx.Append('$').ToString(), RegexOptions.IgnoreCase) != not;
        }
    }
}
