// Stand-in for Revit's Autodesk.Revit.DB.Material (members the family utilities call): colour, transparency, creation.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Material
    {
        public Color Color { get; set; } = new Color(127, 127, 127);

        public int Transparency { get; set; }

        /// <summary>Adds a material of a new name to the document.</summary>
        public static ElementId Create(Document document, string name)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new Exceptions.ArgumentException("The name of the material is empty.");
            if (document.Elements.OfType<Material>().Any(m => m.Name == name)) throw new Exceptions.ArgumentException("A material of that name exists.");
            return document.Add(new Material { Name = name }).Id;
        }
    }
}
