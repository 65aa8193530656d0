// Stand-in for Revit's Autodesk.Revit.DB.Grid: a grid line; its name is its label (the DATUM_TEXT parameter).
using System;

namespace Autodesk.Revit.DB
{
    public partial class Grid : Element
    {
        public override string Name
        {
            get => GetText(BuiltInParameter.DATUM_TEXT) ?? base.Name;
            set
            {
                if (get_Parameter(BuiltInParameter.DATUM_TEXT) == null && Document == null) { base.Name = value; return; }
                SetText(BuiltInParameter.DATUM_TEXT, "Name", value);
            }
        }

        /// <summary>Start and end of the grid line in plan (x, y), as written in the document file.</summary>
        public double[] Line { get; set; } = new double[4];

        public bool IsCurved { get; set; }
    }
}
