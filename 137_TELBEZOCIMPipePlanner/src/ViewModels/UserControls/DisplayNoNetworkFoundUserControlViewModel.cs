/*
 * Holds one settable message string on a view model built on the shared Civil view model base, and
 * adds no behaviour of its own.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Data.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Views;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal class DisplayNoNetworkFoundUserControlViewModel : CivilViewModelBase
    {
        public string DisplayMessage { get; set; }
    }
}
