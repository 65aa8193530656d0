// Stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectContextCollection: the contexts of one kind a drawing knows.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectContextCollection : IEnumerable<ObjectContext>
    {
        internal readonly List<ObjectContext> Contexts = new List<ObjectContext>();

        internal ObjectContextCollection(string name) { Name = name; }

        public string Name { get; }
        public ObjectContext CurrentContext { get; set; }

        public bool HasContext(string name) => Contexts.Any(c => c.Name == name);
        public ObjectContext GetContext(string name) => Contexts.FirstOrDefault(c => c.Name == name);
        public void AddContext(ObjectContext context) { if (!HasContext(context.Name)) Contexts.Add(context); }

        public IEnumerator<ObjectContext> GetEnumerator() => Contexts.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
