// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application (members the shared libraries call): the shared
// parameter file, the creation factory and the open documents.
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        internal readonly List<Document> OpenDocuments = new List<Document>();

        public string SharedParametersFilename { get; set; } = string.Empty;

        public Creation.Application Create { get; } = new Creation.Application();

        public DocumentSet Documents => new DocumentSet(OpenDocuments);

        /// <summary>The shared parameter file named by SharedParametersFilename; null when none is named or it is missing.</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrWhiteSpace(SharedParametersFilename) || !File.Exists(SharedParametersFilename)) return null;
            return new DefinitionFile(SharedParametersFilename);
        }

        public Document OpenDocumentFile(string fileName)
        {
            Document document = Document.Open(fileName, this);
            OpenDocuments.Add(document);
            return document;
        }
    }
}
