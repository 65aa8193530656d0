// Stand-in for Revit's Autodesk.Revit.DB.Category (members InvisibilityAdvisor calls): the category's line colour (kept by its document), visibility in a view, parent and subcategories.
namespace Autodesk.Revit.DB
{
    public partial class Category
    {
        private Document document;

        public Category Parent => null;

        public CategoryNameMap SubCategories => new CategoryNameMap();

        public Color LineColor
        {
            get => document != null && document.CategoryLineColors.TryGetValue(Id.Value, out Color color) ? color : new Color(0, 0, 0);
            set
            {
                document?.CheckModifiable();
                if (document != null) document.CategoryLineColors[Id.Value] = value;
            }
        }

        public bool get_Visible(View view) => !view.GetCategoryHidden(Id);

        public void set_Visible(View view, bool visible) => view.SetCategoryHidden(Id, !visible);
    }
}
