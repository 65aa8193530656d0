/*
 * Sides of an object where a handle sits; the values are powers of two, so sides combine, e.g. Top
 * | Left = 5.
 */
using System;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum ObjectHandleLocation
    {
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8
    }
}
