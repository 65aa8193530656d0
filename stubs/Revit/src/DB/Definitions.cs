// Stand-in for Revit's Autodesk.Revit.DB.Definitions: the definitions of one group of a shared parameter file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Definitions : IEnumerable<Definition>
    {
        private readonly DefinitionFile file;
        private readonly DefinitionGroup group;
        internal readonly List<Definition> Items = new List<Definition>();

        internal Definitions(DefinitionFile file, DefinitionGroup group) { this.file = file; this.group = group; }

        public int Size => Items.Count;

        public Definition get_Item(string name) => Items.FirstOrDefault(d => d.Name == name);

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            if (get_Item(options.Name) != null) throw new Exceptions.ArgumentException("A definition named " + options.Name + " already exists in the group.");
            ExternalDefinition definition = new ExternalDefinition(options.Name, options.GUID == Guid.Empty ? Guid.NewGuid() : options.GUID, options.Type, group)
            {
                Visible = options.Visible,
                Description = options.Description ?? string.Empty,
                UserModifiable = options.UserModifiable,
                HideWhenNoValue = options.HideWhenNoValue
            };
            Items.Add(definition);
            file.Write();
            return definition;
        }

        public IEnumerator<Definition> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
