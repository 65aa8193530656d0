// Stand-in for Revit's Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs: Revit has finished starting.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class ApplicationInitializedEventArgs : EventArgs { }
}
