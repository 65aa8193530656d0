// Stand-in for Revit's Autodesk.Revit.DB.Family (members the family utilities call): the family category.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Family
    {
        /// <summary>The category of the family; setting it on a family document's own family sets the document's category.</summary>
        [JsonIgnore]
        public Category FamilyCategory
        {
            get => BuiltInCategory == BuiltInCategory.INVALID ? null : Category.GetCategory(Document, BuiltInCategory);
            set
            {
                if (value == null) throw new System.ArgumentNullException(nameof(value));
                if (Document != null && Document.IsFamilyDocument && ReferenceEquals(Document.OwnerFamily, this))
                {
                    Document.CheckModifiable();
                    Document.FamilyCategory = value.BuiltInCategory;
                }
                BuiltInCategory = value.BuiltInCategory;
            }
        }
    }
}
