/*
 * Acts as a Revit export context that records, for each document path, which element ids the
 * exporter visits while walking a 3D view, so IsElementVisibleIn can answer afterwards. A stack
 * tracks which document is being walked. The host document is pushed at construction, each link is
 * pushed in OnLinkBegin and popped in OnLinkEnd, and OnElementBegin files each id under the
 * document on top. Faces and instances are skipped, while views, links and link instances proceed.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class ElementVisibilityIn3DModel : IExportContext
    {
        private Stack<Document> documents;
        /// <summary>
        /// Keyed by Document.PathName, so any documents that share a path also share one list.
        /// </summary>
        private Dictionary<string, List<ElementId>> elementVisibilityInDocument;

        internal ElementVisibilityIn3DModel(Document document)
        {
            documents = new Stack<Document>();
            elementVisibilityInDocument = new Dictionary<string, List<ElementId>>();
            documents.Push(document);
            elementVisibilityInDocument.Add(document.PathName, new List<ElementId>());
        }

        internal bool IsElementVisibleIn(Document doc, ElementId id)
        {
            List<ElementId> visibleElements;
            // A document the export never entered reports all of its elements as invisible.
            if (!elementVisibilityInDocument.TryGetValue(doc.PathName, out visibleElements))
                return false;
            return visibleElements.Contains(id);
        }

        #region IExportContext Members

        public void Finish()
        {
        }

        public bool IsCanceled()
        {
            return false;
        }

        /// <summary>
        /// Records the element under the document currently on top of the stack, then skips its
        /// geometry because only visibility is needed; link instances proceed so the link is entered.
        /// </summary>
        public RenderNodeAction OnElementBegin(ElementId elementId)
        {
            elementVisibilityInDocument[documents.Peek().PathName].Add(elementId);
            if (documents.Peek().GetElement(elementId) is RevitLinkInstance)
                return RenderNodeAction.Proceed;
            return RenderNodeAction.Skip;
        }

        public void OnElementEnd(ElementId elementId)
        {
        }

        public RenderNodeAction OnFaceBegin(FaceNode node)
        {
            return RenderNodeAction.Skip;
        }

        public void OnFaceEnd(FaceNode node)
        {
        }

        public RenderNodeAction OnInstanceBegin(InstanceNode node)
        {
            return RenderNodeAction.Skip;
        }

        public void OnInstanceEnd(InstanceNode node)
        {
        }

        public void OnLight(LightNode node)
        {
        }

        public RenderNodeAction OnLinkBegin(LinkNode node)
        {
            Document doc = node.GetDocument();
            documents.Push(doc);
            // One link document can be entered once for each of its instances; the existing list
            // is reused, so the same id can appear more than once.
            if (!elementVisibilityInDocument.ContainsKey(doc.PathName))
                elementVisibilityInDocument.Add(doc.PathName, new List<ElementId>());
            return RenderNodeAction.Proceed;
        }

        public void OnLinkEnd(LinkNode node)
        {
            // Makes the host or outer link the target again for the elements that follow.
            documents.Pop();
        }

        public void OnMaterial(MaterialNode node)
        {
        }

        public void OnPolymesh(PolymeshTopology node)
        {
        }

        public void OnRPC(RPCNode node)
        {
        }

        public RenderNodeAction OnViewBegin(ViewNode node)
        {
            // Proceeding lets the exporter walk the elements of the view.
            return RenderNodeAction.Proceed;
        }

        public void OnViewEnd(ElementId elementId)
        {
        }

        public bool Start()
        {
            // Returning true allows the export to begin.
            return true;
        }

        #endregion
    }
}
