// Stand-in for Revit's Autodesk.Revit.DB.DefinitionGroups: the groups of a shared parameter file.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly List<DefinitionGroup> groups = new List<DefinitionGroup>();
        private readonly DefinitionFile file;

        internal DefinitionGroups(DefinitionFile file) { this.file = file; }

        public int Size => groups.Count;

        public DefinitionGroup get_Item(string name) => groups.FirstOrDefault(g => g.Name == name);

        public DefinitionGroup Create(string name)
        {
            if (get_Item(name) != null) throw new Exceptions.ArgumentException("A group named " + name + " already exists.");
            DefinitionGroup group = Add(name, groups.Count == 0 ? 1 : groups.Max(g => g.Id) + 1);
            file.Write();
            return group;
        }

        internal DefinitionGroup Add(string name, int id)
        {
            DefinitionGroup group = new DefinitionGroup(file, name, id);
            groups.Add(group);
            return group;
        }

        public IEnumerator<DefinitionGroup> GetEnumerator() => groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
