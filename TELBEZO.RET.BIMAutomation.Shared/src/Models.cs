using System.Collections.Generic;
using TELBEZO.RET.BIMAutomation.Shared.Families;

namespace TELBEZO.RET.BIMAutomation.Shared.Models
{
    public class XYZDto
    {
        public XYZDto(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    public class BoundingBoxXYZDto
    {
        public BoundingBoxXYZDto(XYZDto min, XYZDto max)
        {
            Min = min;
            Max = max;
        }

        public XYZDto Min { get; set; }

        public XYZDto Max { get; set; }
    }

    public class CategoryDto
    {
        public CategoryDto(long id, string name)
        {
            Id = id;
            Name = name;
        }

        public long Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A parameter of an element: its value in each storage form that applies (doubles in Revit's internal units) and
    /// as the text Revit shows.
    /// </summary>
    public class ParameterDto
    {
        public ParameterDto(long id, string name, bool hasValue, bool isShared, bool isReadOnly, string storageType)
        {
            Id = id;
            Name = name;
            HasValue = hasValue;
            IsShared = isShared;
            IsReadOnly = isReadOnly;
            StorageType = storageType;
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public bool HasValue { get; set; }

        public bool IsShared { get; set; }

        public bool IsReadOnly { get; set; }

        public string StorageType { get; set; }

        public string ValueAsString { get; set; }

        public int? ValueAsInt { get; set; }

        public long? ValueAsElementId { get; set; }

        public double? ValueAsDouble { get; set; }
    }

    public class ElementDto
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public CategoryDto Category { get; set; }

        public IReadOnlyCollection<ParameterDto> Parameters { get; set; }
    }

    public class ElementTypeDto : ElementDto
    {
        public FamilyDto Family { get; set; }
    }

    public class ElementInstanceDto : ElementDto
    {
        public XYZDto Location { get; set; }

        public BoundingBoxXYZDto BoundingBoxXYZ { get; set; }

        public ElementTypeDto Type { get; set; }
    }

    /// <summary>
    /// A parameter's new value: for a number, the text as the user would type it (with units), or, with SetAsDouble,
    /// the number in Revit's internal units.
    /// </summary>
    public class UpdateParameterRequest
    {
        public object Value { get; set; }

        public bool SetAsDouble { get; set; }
    }

    public class ChangeElementTypeRequest
    {
        public long TypeId { get; set; }
    }

    /// <summary>
    /// An element of the active project to copy into another open project (named by its path or title); a sheet is
    /// copied with its drafting and legend views, less the viewports listed.
    /// </summary>
    public class CopyElementRequest
    {
        public long ElementId { get; set; }

        public string TargetProject { get; set; }

        public List<long> ViewportIdsToExclude { get; set; }
    }
}
