// Stand-in for Revit's Autodesk.Revit.DB.ExternalResourceReference: a reference to a file outside the document.
namespace Autodesk.Revit.DB
{
    public class ExternalResourceReference
    {
        private ExternalResourceReference(ExternalResourceType resourceType, string inSessionPath, PathType pathType)
        {
            ExternalResourceType = resourceType;
            InSessionPath = inSessionPath;
            PathType = pathType;
        }

        public ExternalResourceType ExternalResourceType { get; }

        public string InSessionPath { get; }

        public PathType PathType { get; }

        public static ExternalResourceReference CreateLocalResource(Document document, ExternalResourceType resourceType, ModelPath path, PathType pathType)
        {
            if (document == null) throw new System.ArgumentNullException(nameof(document));
            if (path == null || path.Empty) throw new Exceptions.ArgumentException("The path is empty.");
            return new ExternalResourceReference(resourceType, ModelPathUtils.ConvertModelPathToUserVisiblePath(path), pathType);
        }
    }
}
