// Stand-in for Revit's Autodesk.Revit.ApplicationServices.ControlledApplication: the failures-processing event.
using System;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        public event EventHandler<FailuresProcessingEventArgs> FailuresProcessing;
    }
}
