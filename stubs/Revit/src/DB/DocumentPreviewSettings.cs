// Stand-in for Revit's Autodesk.Revit.DB.DocumentPreviewSettings: the view a document's preview image is made from.
namespace Autodesk.Revit.DB
{
    public class DocumentPreviewSettings
    {
        private readonly Document document;

        internal DocumentPreviewSettings(Document document) { this.document = document; }

        public ElementId PreviewViewId
        {
            get { return document.PreviewViewId; }
            set { document.CheckModifiable(); document.PreviewViewId = value ?? ElementId.InvalidElementId; }
        }

        /// <summary>Whether the preview is made again from the view on every save.</summary>
        public bool ForceViewUpdate(bool update)
        {
            document.CheckModifiable();
            document.ForcePreviewUpdate = update;
            return true;
        }
    }
}
