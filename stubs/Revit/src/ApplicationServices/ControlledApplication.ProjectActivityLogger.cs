// Stand-in for Revit's Autodesk.Revit.ApplicationServices.ControlledApplication: the document and application events an add-in subscribes to while Revit starts.
using System;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        public event EventHandler<ApplicationInitializedEventArgs> ApplicationInitialized;
        public event EventHandler<DocumentOpeningEventArgs> DocumentOpening;
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
        public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs;
        public event EventHandler<DocumentSavingEventArgs> DocumentSaving;
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved;
        public event EventHandler<DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral;
        public event EventHandler<DocumentSynchronizedWithCentralEventArgs> DocumentSynchronizedWithCentral;
        public event EventHandler<DocumentPrintingEventArgs> DocumentPrinting;
        public event EventHandler<DocumentPrintedEventArgs> DocumentPrinted;

        /// <summary>(Stand-in only) what Revit does at a document or application event: raises the event these arguments belong to.</summary>
        public void Raise(EventArgs args)
        {
            switch (args)
            {
                case ApplicationInitializedEventArgs a: ApplicationInitialized?.Invoke(Application, a); break;
                case DocumentOpeningEventArgs a: DocumentOpening?.Invoke(this, a); break;
                case DocumentOpenedEventArgs a: DocumentOpened?.Invoke(this, a); break;
                case DocumentClosingEventArgs a: DocumentClosing?.Invoke(this, a); break;
                case DocumentSavingAsEventArgs a: DocumentSavingAs?.Invoke(this, a); break;
                case DocumentSavedAsEventArgs a: DocumentSavedAs?.Invoke(this, a); break;
                case DocumentSavingEventArgs a: DocumentSaving?.Invoke(this, a); break;
                case DocumentSavedEventArgs a: DocumentSaved?.Invoke(this, a); break;
                case DocumentSynchronizingWithCentralEventArgs a: DocumentSynchronizingWithCentral?.Invoke(this, a); break;
                case DocumentSynchronizedWithCentralEventArgs a: DocumentSynchronizedWithCentral?.Invoke(this, a); break;
                case DocumentPrintingEventArgs a: DocumentPrinting?.Invoke(this, a); break;
                case DocumentPrintedEventArgs a: DocumentPrinted?.Invoke(this, a); break;
                case DocumentChangedEventArgs a: Application.OnDocumentChanged(a); break;
                default: throw new System.ArgumentException("No event of the application takes " + args.GetType().Name + ".");
            }
        }
    }
}
