// Stand-in for Revit's Autodesk.Revit.DB.LinkNode: a linked document met while exporting a view.
namespace Autodesk.Revit.DB
{
    public class LinkNode
    {
        private readonly Document document;

        public LinkNode(Document document) { this.document = document; }

        public Document GetDocument() => document;
    }
}
