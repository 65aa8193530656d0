/*
 * Declares the static state of MainForm: change flags, a list of SpreadsheetGear ranges, a list of
 * identifier strings and one workbook view. Because every member is static, all MainForm instances
 * share the same values, and the values last for the life of the process unless code resets them.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.CIM.PipeDesigner.Properties;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PartProperties = TELBEZO.Products.Data.PartProperties;
using Region = TELBEZO.Products.Data.Region;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Point2d = Autodesk.AutoCAD.Geometry.Point2d;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each flag except IsDropThresholdChanged starts false.
        /// </summary>
        internal static bool IsMainPipeStreamChanged = false;
        internal static bool IsOverridePipeStreamChanged = false;
        internal static bool IsMainBackwardSlopeChanged = false;
        internal static bool IsOverrideBackwardSlopeChanged = false;
        internal static bool IsMainForwardSlopeChanged = false;
        internal static bool IsOverrideForwardSlopeChanged = false;
        internal static bool IsStreamMoved = false;
        internal static bool IsDropChanged = false;
        /// <summary>
        /// Starts true, so it reads as changed before any code sets it.
        /// </summary>
        internal static bool IsDropThresholdChanged = true;

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to it or loop over it
        /// without a null check.
        /// </summary>
        internal static List<IRange> UpMainPipeIdentifierRanges = new List<IRange>();

        internal static List<string> InletOutletPairErrorIdentifier = new List<string>();

        /// <summary>
        /// Null until assigned, and private, so only MainForm code can reach it.
        /// </summary>
        private static WorkbookView wbView = null;
    }
}
