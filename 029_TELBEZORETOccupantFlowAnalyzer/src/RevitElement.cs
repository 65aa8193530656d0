/*
 * Wraps a Revit element with a display name fixed at construction, and compares wrappers by
 * element id. Spatial elements take their name from RevitSpatialElement, while other elements get
 * a formatted name built from an optional family prefix, the element name and the id.
 */
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
  internal partial class RevitElement : INamedElement
  {
    internal Element Element;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal RevitElement(Element element)
    {
      Element = element;
      Name = GetDisplayName(element);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetDisplayName(Element element)
    {
      SpatialElement spatialElement = element as SpatialElement;
      string result;
      if (spatialElement != null)
      {
        result = RevitSpatialElement.GetDisplayName(spatialElement);
      }
      else
      {
        ElementType elementType = element as ElementType;
        // Only element types get a family-name prefix with a separator appended; other elements
        // pass an empty string to the format.
        string familyName = (elementType != null) ? (elementType.FamilyName + StringTable.Get(12690)) : string.Empty;
        result = string.Format(StringTable.Get(14506), familyName, element.Name, element.Id);
      }
      return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ElementId GetId()
    {
      return Element.Id;
    }
    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return Name;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      // Any two wrappers whose element ids hash alike count as equal, regardless of Name.
      return obj is RevitElement && GetHashCode().Equals(obj.GetHashCode());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      return Element.Id.GetHashCode();
    }
  }
}
