// Stand-in for Revit's Autodesk.Revit.DB.Category (members the family utilities call).
using System;

namespace Autodesk.Revit.DB
{
    public partial class Category
    {
        /// <summary>The built-in category of a family category type id (e.g. autodesk.revit.category.family:doors-1.0.0 is OST_Doors).</summary>
        public static BuiltInCategory GetBuiltInCategory(ForgeTypeId categoryTypeId)
        {
            if (!IsBuiltInCategory(categoryTypeId)) throw new Exceptions.ArgumentException("The type id is not a category type id.");
            string name = categoryTypeId.TypeId.Substring(categoryTypeId.TypeId.IndexOf(':') + 1);
            int dash = name.LastIndexOf('-');
            if (dash > 0) name = name.Substring(0, dash);
            if (Enum.TryParse("OST_" + name, true, out BuiltInCategory category)) return category;
            throw new Exceptions.ArgumentException("The type id is not a category type id.");
        }
    }
}
