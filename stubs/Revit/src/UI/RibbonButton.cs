// Stand-in for Revit's Autodesk.Revit.UI.RibbonButton: a button on a ribbon panel.
using System;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class RibbonButton : RibbonItem
    {
        internal RibbonButton(ButtonData data, RibbonItemType itemType) : base(data, itemType)
        {
            ItemText = data.Text;
            Image = data.Image;
            LargeImage = data.LargeImage;
        }

        public ImageSource Image { get; set; }

        public ImageSource LargeImage { get; set; }
    }
}
