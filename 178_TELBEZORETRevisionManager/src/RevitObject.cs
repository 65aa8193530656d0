/*
 * Abstract base that holds a Revit element id and shows it in ToString as its integer value.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
    internal abstract class RevitObject
    {
        internal ElementId Id;

        internal RevitObject(ElementId objectId)
        {
            Id = objectId;
        }

        public override string ToString()
        {
            return Id.IntegerValue.ToString();
        }
    }
}
