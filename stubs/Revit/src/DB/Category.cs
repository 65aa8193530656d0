// Stand-in for Revit's Autodesk.Revit.DB.Category: a category; its name is made from the built-in category's name.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Category
    {
        private Category(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
            Id = new ElementId(builtInCategory);
            string name = builtInCategory.ToString();
            Name = name.StartsWith("OST_") ? name.Substring(4) : name;
        }

        public string Name { get; }

        public ElementId Id { get; }

        public BuiltInCategory BuiltInCategory { get; }

        public CategoryType CategoryType => BuiltInCategory == BuiltInCategory.INVALID ? CategoryType.Invalid : CategoryType.Model;

        public static Category GetCategory(Document document, BuiltInCategory categoryId) => new Category(categoryId) { document = document };

        public static Category GetCategory(Document document, ElementId categoryId) => new Category((BuiltInCategory)categoryId.IntegerValue) { document = document };

        public override bool Equals(object obj) => obj is Category other && other.BuiltInCategory == BuiltInCategory;

        public override int GetHashCode() => BuiltInCategory.GetHashCode();
    }
}
