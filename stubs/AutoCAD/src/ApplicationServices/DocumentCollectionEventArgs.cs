// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs and its handler delegate.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
