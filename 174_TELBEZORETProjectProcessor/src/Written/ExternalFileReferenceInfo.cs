using Autodesk.Revit.DB;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// A document's reference to an external file, as the link filter reads it: the referring element, the kind of
    /// file and its path. Written from its callers.
    /// </summary>
    internal class ExternalFileReferenceInfo
    {
        internal ExternalFileReferenceInfo(ElementId elementId, ExternalFileReferenceType type, string path)
        {
            ElementId = elementId;
            Type = type;
            Path = path;
        }

        internal ElementId ElementId { get; }

        internal ExternalFileReferenceType Type { get; }

        internal string Path { get; }
    }
}
