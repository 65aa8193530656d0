/*
 * Holds a drawing layer's name, description, visibility, lock and plot flags, linetype, colour and
 * lineweight as plain fields on a DWDBObject subclass.
 */
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.DataWizard
{
    internal partial class AutoCADLayer : DWDBObject
    {
        internal string
            Name,
            Description;

        internal bool 
            Frozen,
            Locked,
            IsPlottable,
            Off;

        internal string
            LinetypeName;

        /// <summary>
        /// Colour and lineweight use AutoCAD's own types rather than plain numbers.
        /// </summary>
        internal Autodesk.AutoCAD.Colors.Color
            Color;

        internal Autodesk.AutoCAD.DatabaseServices.LineWeight
            LineWeight;
    }
}
