using System.Collections.Generic;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// The members of LinetypeManager its callers use and no file holds (written from them): the codes of a .lin
    /// definition, the valid names, and the side drawing the previews are plotted from.
    /// </summary>
    internal partial class LinetypeManager
    {
        /// <summary>Upper-case names of linetypes and text styles: letters, digits, spaces, "_", "-" and "$".</summary>
        internal static readonly Regex LinetypeNameRegex = new Regex(@"^[\p{Lu}\p{Nd}_\-\$ ]+$");

        /// <summary>The keys of a text or shape read back from a drawing's linetype record.</summary>
        internal static readonly Dictionary<string, string> PropertyCodes = new Dictionary<string, string>
        {
            { "HorizontalOffset", "X" },
            { "VerticalOffset", "Y" },
            { "Scale", "S" },
            { "Rotation", "R" }
        };

        /// <summary>The keys, in lower case, that a segment's properties are written under in its code.</summary>
        internal static readonly Dictionary<string, string> SegmentPropertiesMap = new Dictionary<string, string>
        {
            { LinetypeConstants.RotationAngle, "s" },
            { LinetypeConstants.XOffset, "x" },
            { LinetypeConstants.YOffset, "y" },
            { LinetypeConstants.ColorIndex, "u" },
            { LinetypeConstants.TrueColor, "a" },
            { LinetypeConstants.ByLayer, "r" }
        };

        /// <summary>The editor's three rotation choices: "1" upright (readable in plan), "2" relative to the line, "3" absolute.</summary>
        internal static readonly Dictionary<string, string> MultiplierModes = new Dictionary<string, string>
        {
            { "1", SegmentPropertiesMap[LinetypeConstants.ColorIndex] },
            { "2", SegmentPropertiesMap[LinetypeConstants.ByLayer] },
            { "3", SegmentPropertiesMap[LinetypeConstants.TrueColor] }
        };

        /// <summary>
        /// The side drawing the previews are plotted from, made on first use: a 20-unit line in model space, and the
        /// plot of its layout. Command dialogs are off until RestoreEnvironment closes it.
        /// </summary>
        internal static Database GetDatabaseForPreview()
        {
            if (_database == null)
            {
                _cmdDiaValue = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CMDDIA") ?? _cmdDiaValue;
                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("CMDDIA", 0);
                _database = new Database(true, true);
                using (var transaction = _database.TransactionManager.StartTransaction())
                {
                    var modelSpace = GetActiveSpaceBlockTableRecord(transaction, _database, OpenMode.ForWrite);
                    var line = new Line(new Point3d(0, 0, 0), new Point3d(20, 0, 0));
                    _plotLineObjectId = modelSpace.AppendEntity(line);
                    transaction.AddNewlyCreatedDBObject(line, true);
                    _plotInfo = new PlotInfo { Layout = modelSpace.LayoutId };
                    transaction.Commit();
                }
            }
            return _database;
        }
    }
}
