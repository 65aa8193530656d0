// Stand-in for Revit's Autodesk.Revit.DB.LinkLoadResult: the outcome of loading a link.
namespace Autodesk.Revit.DB
{
    public class LinkLoadResult
    {
        internal LinkLoadResult(LinkLoadResultType loadResult) { LoadResult = loadResult; }

        public LinkLoadResultType LoadResult { get; }
    }
}
