// Stand-in for Revit's Autodesk.Revit.DB.SpecTypeId: the ids of parameter data types, with the data type tokens of
// shared parameter files they are written as.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class SpecTypeId
    {
        public static ForgeTypeId Number => new ForgeTypeId("autodesk.spec.aec:number-2.0.0");
        public static ForgeTypeId Length => new ForgeTypeId("autodesk.spec.aec:length-2.0.0");
        public static ForgeTypeId Area => new ForgeTypeId("autodesk.spec.aec:area-2.0.0");
        public static ForgeTypeId Volume => new ForgeTypeId("autodesk.spec.aec:volume-2.0.0");
        public static ForgeTypeId Angle => new ForgeTypeId("autodesk.spec.aec:angle-2.0.0");
        public static ForgeTypeId Slope => new ForgeTypeId("autodesk.spec.aec:slope-2.0.0");

        public static partial class Int
        {
            public static ForgeTypeId Integer => new ForgeTypeId("autodesk.spec:spec.int64-2.0.0");
        }

        public static class Boolean
        {
            public static ForgeTypeId YesNo => new ForgeTypeId("autodesk.spec:spec.bool-1.0.0");
        }

        public static class String
        {
            public static ForgeTypeId Text => new ForgeTypeId("autodesk.spec:spec.string-2.0.0");
            public static ForgeTypeId Url => new ForgeTypeId("autodesk.spec:spec.string.url-2.0.0");
        }

        private static readonly Dictionary<string, ForgeTypeId> Tokens = new Dictionary<string, ForgeTypeId>
        {
            { "TEXT", String.Text }, { "URL", String.Url }, { "INTEGER", Int.Integer }, { "NUMBER", Number },
            { "LENGTH", Length }, { "AREA", Area }, { "VOLUME", Volume }, { "ANGLE", Angle }, { "SLOPE", Slope }, { "YESNO", Boolean.YesNo }
        };

        /// <summary>The data type a shared parameter file's DATATYPE token stands for.</summary>
        internal static ForgeTypeId FromSharedParameterToken(string token) =>
            Tokens.TryGetValue(token, out ForgeTypeId id) ? id : new ForgeTypeId("autodesk.spec:" + token.ToLowerInvariant());

        internal static string ToSharedParameterToken(ForgeTypeId id)
        {
            string token = Tokens.Where(t => t.Value.Equals(id)).Select(t => t.Key).FirstOrDefault();
            if (token != null) return token;
            return id.TypeId.StartsWith("autodesk.spec:") ? id.TypeId.Substring("autodesk.spec:".Length).ToUpperInvariant() : id.TypeId;
        }
    }
}
