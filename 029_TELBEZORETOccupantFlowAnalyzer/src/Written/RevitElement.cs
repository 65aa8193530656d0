using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // The members the kept pieces call on RevitElement under their names: the id INamedElement asks for and the
    // element as BaseObject.
    internal partial class RevitElement
    {
        public ElementId Id => GetId();

        internal Element BaseObject => Element;
    }
}
