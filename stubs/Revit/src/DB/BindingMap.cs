// Stand-in for Revit's Autodesk.Revit.DB.BindingMap: the project parameters of a document and their bindings
// (Document.ParameterBindings); inserting a shared definition adds a SharedParameterElement to the document.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class BindingMap
    {
        private readonly Document document;

        internal BindingMap(Document document) { this.document = document; }

        public int Size => document.Elements.OfType<ParameterElement>().Count();

        public bool IsEmpty => Size == 0;

        public Binding this[Definition key] => ParameterElement.Find(document, key)?.GetBinding();

        public bool Contains(Definition key) => ParameterElement.Find(document, key) != null;

        public bool Insert(Definition key, Binding item) => Insert(key, item, new ForgeTypeId(DB.GroupTypeId.Data.TypeId));

        public bool Insert(Definition key, Binding item, ForgeTypeId groupTypeId)
        {
            if (key == null || item == null) throw new Exceptions.ArgumentNullException("The definition and binding must not be null.");
            document.CheckModifiable();
            if (ParameterElement.Find(document, key) != null) return false;
            ParameterElement element = key is ExternalDefinition external ? new SharedParameterElement { GuidValue = external.GUID } : new ParameterElement();
            element.Name = key.Name;
            element.DataType = key.GetDataType()?.TypeId ?? string.Empty;
            element.GroupTypeId = groupTypeId?.TypeId ?? string.Empty;
            element.SetBinding(item);
            document.Add(element);
            return true;
        }

        public bool ReInsert(Definition key, Binding item) => ReInsert(key, item, null);

        public bool ReInsert(Definition key, Binding item, ForgeTypeId groupTypeId)
        {
            ParameterElement element = ParameterElement.Find(document, key);
            if (element == null) return Insert(key, item, groupTypeId ?? new ForgeTypeId(DB.GroupTypeId.Data.TypeId));
            document.CheckModifiable();
            element.SetBinding(item);
            if (groupTypeId != null) element.GroupTypeId = groupTypeId.TypeId;
            document.MarkModified(element.Id);
            return true;
        }

        public bool Remove(Definition key)
        {
            ParameterElement element = ParameterElement.Find(document, key);
            if (element == null) return false;
            document.Delete(element.Id);
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(document.Elements.OfType<ParameterElement>().ToList());
    }
}
