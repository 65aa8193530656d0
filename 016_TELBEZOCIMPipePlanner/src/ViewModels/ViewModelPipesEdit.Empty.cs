using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Classes.Singleton;
using TELBEZO.CIM.PipePlanner.Properties;
using TELBEZO.CIM.PipePlanner.UserControls;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.Util.DebugTools;
using System;
using Exception = System.Exception;
using View = Autodesk.AutoCAD.DatabaseServices.View;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
    }
}
