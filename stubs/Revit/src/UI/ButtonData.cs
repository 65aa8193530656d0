// Stand-in for Revit's Autodesk.Revit.UI.ButtonData: the data a button is made from.
using System;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }

        public string Text { get; set; }

        public ImageSource Image { get; set; }

        public ImageSource LargeImage { get; set; }
    }
}
