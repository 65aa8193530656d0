// Stand-in for Revit's Autodesk.Revit.DB.ElementType (members FireRating calls): copying a type under a new name, and
// the types it can be swapped with (those of its class and category, itself included).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ElementType
    {
        public ElementType Duplicate(string name)
        {
            Document.CheckModifiable();
            if (string.IsNullOrWhiteSpace(name) || GetSimilarTypes().Any(id => Document.GetElement(id).Name == name && ((ElementType)Document.GetElement(id)).FamilyName == FamilyName))
                throw new Exceptions.ArgumentException("The name " + name + " is already in use for this family.");
            JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            ElementType copy = (ElementType)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(this, settings), GetType(), settings);
            copy.Name = name;
            return Document.Add(copy);
        }

        public ICollection<ElementId> GetSimilarTypes() =>
            Document.Elements.OfType<ElementType>().Where(t => t.GetType() == GetType() && t.BuiltInCategory == BuiltInCategory).Select(t => t.Id).ToList();
    }
}
