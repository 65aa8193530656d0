using System;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Flags enum that identifies were an object was found on the document
    /// </summary>
    [Flags]
    internal enum ObjectHostStatus
    {
        /// <summary>
        /// Object is a direct child of the document object
        /// </summary>
        Direct = 1,

        /// <summary>
        /// Object is a child of a host object
        /// </summary>
        Nested = 2,

        /// <summary>
        /// Both of the above
        /// </summary>
        All = Direct | Nested
    }
}
