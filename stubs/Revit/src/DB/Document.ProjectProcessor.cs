// Stand-in for Revit's Autodesk.Revit.DB.Document (members ProjectProcessor calls): the elements a purge would
// remove. In the stand-in these are the types, graphics styles, line and fill patterns and materials that no other
// element refers to: by its type, an element id it holds (level, owner view, line style, template, ...) or the
// element id value of one of its parameters.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The unused elements of the given categories (of every category when the set is empty).</summary>
        public ISet<ElementId> GetUnusedElements(ISet<ElementId> categories)
        {
            HashSet<ElementId> referenced = new HashSet<ElementId>();
            foreach (Element element in Elements)
            {
                foreach (PropertyInfo property in element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.Name == nameof(Element.Id) || property.GetIndexParameters().Length > 0) continue;
                    if (property.PropertyType != typeof(ElementId) && !typeof(IEnumerable<ElementId>).IsAssignableFrom(property.PropertyType)) continue;
                    object value;
                    try { value = property.GetValue(element); } catch (TargetInvocationException) { continue; }
                    if (value is ElementId id) referenced.Add(id);
                    else if (value is IEnumerable<ElementId> ids) referenced.UnionWith(ids);
                }
                foreach (Parameter parameter in element.Parameters)
                {
                    if (parameter.StorageType == StorageType.ElementId) referenced.Add(parameter.AsElementId());
                }
            }
            return new HashSet<ElementId>(Elements
                .Where(e => e is ElementType || e is GraphicsStyle || e is LinePatternElement || e is FillPatternElement || e is Material)
                .Where(e => categories.Count == 0 || categories.Contains(new ElementId(e.BuiltInCategory)))
                .Select(e => e.Id)
                .Where(id => !referenced.Contains(id)));
        }
    }
}
