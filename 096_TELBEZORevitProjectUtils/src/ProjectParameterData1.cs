/*
 * Plain holder pairing a definition with its binding and sharing details; callers fill every
 * member, and nothing is validated.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.Revit.ProjectUtils
{
    public class ProjectParameterData1
    {
        public Definition Definition { get; set; }

        public ElementBinding Binding;

        public string Name;
        public bool IsSharedStatusKnown;
        public bool IsShared;
        public string GUID;
    }
}
