// Stand-in for Autodesk.AutoCAD.DatabaseServices.Field: a field code and the text it evaluates to. Object property
// fields (%<\AcObjProp Object(%<\_ObjId HANDLE>%).Property \f "%prN">%) read the property of the object of that handle
// in the field's drawing (the working drawing when the field is in none); a number is written with N decimals.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Field : DBObject
    {
        private static readonly Regex ObjectProperty = new Regex(
            @"%<\\AcObjProp[^ ]* Object\(%<\\_ObjId (?<id>-?\d+) ?>%\)\.(?<prop>[\w.]+)(?<format>[^>]*)>%");

        public Field() { }
        public Field(string code) { FieldCode = code; }

        public string FieldCode { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;

        public void SetFieldCode(string code) => FieldCode = code;
        public string GetFieldCode() => FieldCode;
        public string GetStringValue() => Value;

        public void Evaluate()
        {
            var db = Database ?? HostApplicationServices.WorkingDatabase;
            Value = ObjectProperty.Replace(FieldCode, m => Read(db, long.Parse(m.Groups["id"].Value), m.Groups["prop"].Value, m.Groups["format"].Value));
        }

        private static string Read(Database db, long handle, string property, string format)
        {
            object value = db?.Lookup(handle);
            foreach (var name in property.Split('.'))
            {
                var info = value?.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.GetIndexParameters().Length == 0);
                if (info == null) return "####";
                value = info.GetValue(value);
            }

            var precision = Regex.Match(format, @"%pr(\d+)");
            if (value is double d && precision.Success) return d.ToString("F" + precision.Groups[1].Value, CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
