// Stand-in for Autodesk.AutoCAD.DatabaseServices.LayoutCopiedEventArgs: a layout copied by the layout manager.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LayoutCopiedEventArgs : EventArgs
    {
        public LayoutCopiedEventArgs(string oldLayoutName, string newLayoutName, ObjectId newLayoutBlockId)
        {
            OldLayoutName = oldLayoutName; NewLayoutName = newLayoutName; NewLayoutBlockId = newLayoutBlockId;
        }

        public string OldLayoutName { get; }
        public string NewLayoutName { get; }
        public ObjectId NewLayoutBlockId { get; }
    }

    public delegate void LayoutCopiedEventHandler(object sender, LayoutCopiedEventArgs e);
}
