// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application (members the file opener uses): opening a model with options.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Document OpenDocumentFile(ModelPath modelPath, OpenOptions openOptions)
        {
            Document document = Document.Open(modelPath, openOptions, this);
            OpenDocuments.Add(document);
            return document;
        }
    }
}
