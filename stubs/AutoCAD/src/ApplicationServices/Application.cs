// Stand-in for Autodesk.AutoCAD.ApplicationServices.Application: the same host as Core.Application.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static Version Version => Core.Application.Version;
        public static object AcadApplication => Core.Application.AcadApplication;

        public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);
        public static void SetSystemVariable(string name, object value) => Core.Application.SetSystemVariable(name, value);
        public static void ShowAlertDialog(string message) => Core.Application.ShowAlertDialog(message);
    }
}
