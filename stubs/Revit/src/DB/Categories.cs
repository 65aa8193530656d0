// Stand-in for Revit's Autodesk.Revit.DB.Categories: the categories of a document.
namespace Autodesk.Revit.DB
{
    public partial class Categories
    {
        private readonly Document document;

        internal Categories(Document document) { this.document = document; }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Category this[BuiltInCategory category] => get_Item(category);

        public Category get_Item(BuiltInCategory category) =>
            System.Enum.IsDefined(typeof(BuiltInCategory), category) && category != BuiltInCategory.INVALID ? Category.GetCategory(document, category) : null;
    }
}
