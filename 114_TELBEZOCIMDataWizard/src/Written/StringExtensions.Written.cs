using System.IO;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the callers call on strings and classes and StringExtensions doesn't hold (written from them).</summary>
    internal static partial class StringExtensions
    {
        /// <summary>The value a property holds when it was left empty on purpose; every text condition passes it.</summary>
        internal const string EmptyStringSpecialCase = "<Empty>";

        /// <summary>A drawing's name as the sources list it: its file name without folder and extension.</summary>
        internal static string GetDrawingName(this string fileName) => Path.GetFileNameWithoutExtension(fileName ?? string.Empty);

        /// <summary>Whether objects of the class lie in a plane (curves, hatches and texts).</summary>
        internal static bool IsPlanar(this RXClass objectClass) =>
            objectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Curve)))
            || objectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Hatch)))
            || objectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.DBText)));
    }
}
