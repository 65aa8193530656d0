// Stand-in for Revit's Autodesk.Revit.UI.PushButton: a push button: pushing it runs the command class of its assembly.
using System;

namespace Autodesk.Revit.UI
{
    public class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData data) : base(data, RibbonItemType.PushButton)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
            AvailabilityClassName = data.AvailabilityClassName;
        }

        public string AssemblyName { get; }

        public string ClassName { get; }

        public string AvailabilityClassName { get; set; }
    }
}
