// Stand-in for Revit's Autodesk.Revit.DB.PhaseArray (members the dashboard DAL calls): walking the phases in order.
namespace Autodesk.Revit.DB
{
    public partial class PhaseArray
    {
        public PhaseArrayIterator ForwardIterator() => new PhaseArrayIterator(phases);
    }
}
