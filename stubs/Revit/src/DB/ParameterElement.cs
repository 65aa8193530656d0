// Stand-in for Revit's Autodesk.Revit.DB.ParameterElement: a project parameter of a document, kept as an element
// (name, data type, group, the categories it is bound to, instance or type) so transactions and the document file hold it.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class ParameterElement : Element
    {
        public string DataType { get; set; } = string.Empty;

        public string GroupTypeId { get; set; } = string.Empty;

        public bool IsInstance { get; set; }

        public List<BuiltInCategory> BoundCategories { get; set; } = new List<BuiltInCategory>();

        public bool VariesAcrossGroups { get; set; }

        public InternalDefinition GetDefinition() => new InternalDefinition(this);

        /// <summary>The binding of this parameter, made from the categories and kind stored.</summary>
        internal ElementBinding GetBinding()
        {
            CategorySet categories = new CategorySet();
            categories.AddRange(BoundCategories.Select(c => Category.GetCategory(Document, c)));
            return IsInstance ? (ElementBinding)new InstanceBinding(categories) : new TypeBinding(categories);
        }

        internal void SetBinding(Binding binding)
        {
            ElementBinding elementBinding = binding as ElementBinding ?? throw new Exceptions.ArgumentException("The binding must be an instance or type binding.");
            IsInstance = elementBinding is InstanceBinding;
            BoundCategories = elementBinding.Categories.Select(c => c.BuiltInCategory).Distinct().ToList();
        }

        /// <summary>True when an element of the given category and kind carries this parameter.</summary>
        internal bool Applies(Element element) =>
            element.Category != null && BoundCategories.Contains(element.BuiltInCategory) && IsInstance == !(element is ElementType);

        /// <summary>The project parameter that a definition stands for: by GUID for a shared one, by name otherwise.</summary>
        internal static ParameterElement Find(Document document, Definition definition)
        {
            if (document == null || definition == null) return null;
            if (definition is InternalDefinition internalDefinition) return document.GetElement(internalDefinition.Id) as ParameterElement;
            IEnumerable<ParameterElement> all = document.Elements.OfType<ParameterElement>();
            if (definition is ExternalDefinition external) return all.OfType<SharedParameterElement>().FirstOrDefault(p => p.GuidValue == external.GUID);
            return all.FirstOrDefault(p => p.Name == definition.Name);
        }
    }
}
