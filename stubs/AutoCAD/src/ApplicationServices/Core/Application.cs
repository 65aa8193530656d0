// Stand-in for Autodesk.AutoCAD.ApplicationServices.Core.Application: the running host: its version,
// documents, system variables and COM application object.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.StandIn;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static partial class Application
    {
        private static readonly Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "CVPORT", 2 }, { "TILEMODE", 1 }, { "PICKFIRST", 1 }, { "CMDECHO", 1 },
            // The view direction: looking down on the plan.
            { "VIEWDIR", new Geometry.Point3d(0, 0, 1) }
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>Host version: AutoCAD 2025 (25.0) unless a run sets another.</summary>
        public static Version Version { get; set; } = new Version(25, 0, 0, 0);

        public static object AcadApplication { get; } = new Interop.AcadApplication();

        public static object GetSystemVariable(string name) => Variables.TryGetValue(name, out var v) ? v : null;
        public static void SetSystemVariable(string name, object value) => Variables[name] = value;

        public static void ShowAlertDialog(string message)
        {
            DocumentManager.MdiActiveDocument?.Editor.WriteMessage("\n[Alert] " + message);
            if (DocumentManager.MdiActiveDocument == null && Session.EchoToConsole) Console.WriteLine("[Alert] " + message);
        }
    }
}
