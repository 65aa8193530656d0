// Stand-in for Revit's Autodesk.Revit.DB.WorksharingUtils (members the project file upgrader uses): giving back
// what the user borrowed from central.
namespace Autodesk.Revit.DB
{
    public static partial class WorksharingUtils
    {
        /// <summary>The stand-in keeps no ownership of elements or worksets, so nothing is borrowed and nothing is given back.</summary>
        public static void RelinquishOwnership(Document document, RelinquishOptions generalCategories, TransactWithCentralOptions options)
        {
            if (document == null) throw new Exceptions.ArgumentNullException(nameof(document));
            if (generalCategories == null) throw new Exceptions.ArgumentNullException(nameof(generalCategories));
        }
    }
}
