// Stand-in for Revit's Autodesk.Revit.DB.DefinitionGroup: a named group of a shared parameter file.
namespace Autodesk.Revit.DB
{
    public class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name, int id)
        {
            Name = name;
            Id = id;
            Definitions = new Definitions(file, this);
        }

        public string Name { get; }

        internal int Id { get; }

        public Definitions Definitions { get; }
    }
}
