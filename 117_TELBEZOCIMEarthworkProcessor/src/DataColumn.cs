/*
 * Describes one column of tabular data: its key name, displayed label, position and visibility,
 * plus a formatting object for numeric columns built from a default unit and a sign flag. Equality
 * and hashing use only Name, so two columns with the same name match in sets and lookups even when
 * their display settings differ. Clone gives the copy its own formatting object, while
 * CloneShallow shares it with the original.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor
{
    public class DataColumn
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public int DisplayOrder { get; set; }

        public bool IsDisplayed { get; set; }

        public bool IsNumeric { get; set; }

        public NumericFieldFormattings NumericFieldFormattings { get; set; }

        public DataColumn()
        {
        }

        public DataColumn(string name, int displayOrder, bool IsDisplayed = false)
        {
            Name = name;
            // The label starts out equal to the key name until a caller sets it.
            DisplayName = name;
            DisplayOrder = displayOrder;
            this.IsDisplayed = IsDisplayed;
        }

        public DataColumn(string name, int displayOrder, bool isNumeric, string defaultUnit = null, bool IsDisplayed = false, bool IncludeSign = false) :
            this(name, displayOrder, IsDisplayed)
        {
            IsNumeric = isNumeric;

            // Non-numeric columns keep a null formatting object, so callers should check IsNumeric
            // before using it.
            if (IsNumeric)
            {
                NumericFieldFormattings = new NumericFieldFormattings(defaultUnit, IncludeSign);
            }
        }

        // The callers read these fields under these names too.
        internal string Field => Name;
        internal string DataColumnName => Name;
        internal string DisplayedColumnName => DisplayName;
        internal bool Included => IsDisplayed;
        internal bool IsChecked => IsDisplayed;
        internal int Order => DisplayOrder;
        internal DataColumn Copy() => Clone();
        internal DataColumn GetClone() => Clone();

        internal DataColumn CloneShallow()
        {
            // MemberwiseClone copies references, so changes to the copy's formatting object also
            // show in the original.
            return (DataColumn)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            // Two columns whose names are both null also count as equal.
            return obj is DataColumn left && Name == left.Name;
        }

        /// <summary>
        /// Hashing the name alone keeps equal columns in the same hash bucket, and a null name
        /// hashes to 0.
        /// </summary>
        public override int GetHashCode() => Name?.GetHashCode() ?? 0;

        /// <summary>
        /// Produces a deep clone.
        /// </summary>
        internal DataColumn Clone()
        {
            // Every property is copied, so changing the copy's formatting leaves the original
            // unchanged.
            return new DataColumn
            {
                DisplayName = DisplayName,
                DisplayOrder = DisplayOrder,
                IsDisplayed = IsDisplayed,
                IsNumeric = IsNumeric,
                Name = Name,
                NumericFieldFormattings = IsNumeric ? NumericFieldFormattings.DeepClone() : null,
            };
        }
    }
}
