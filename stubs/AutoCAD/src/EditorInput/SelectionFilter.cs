// Stand-in for Autodesk.AutoCAD.EditorInput.SelectionFilter: the stand-in reads its Start (0)
// entries as the allowed DXF names (any of them, wildcards "*" allowed) and its LayerName (8) entries
// as allowed layers; operator entries only group and are not needed for that reading.
using System;
using System.Linq;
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

        private static bool Wild(string patterns, string value) =>
            (patterns ?? string.Empty).Split(',').Any(p =>
                Regex.IsMatch(value ?? string.Empty, "^" + Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));
    }
}
