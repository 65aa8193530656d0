/*
 * Holds the storage bag that Commands.Initialize opens at load, as a static field on a class that
 * derives from ProgressReporter.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Storage.Exceptions;
using TELBEZO.AutoCAD.Storage.Fields;
using TELBEZO.AutoCAD.Storage.Forms;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.Wpf.Shared;
using System.Windows;
using TELBEZO.Util.CommonDialogs;
using System.Windows.Threading;


namespace TELBEZO.CIM.PipePlanner
{
    class PipePlanner : ProgressReporter
    {
        /// <summary>
        /// Shared across all documents; null until Initialize assigns it.
        /// </summary>
        internal static StorageBag DbStorageBag;
    }
}
