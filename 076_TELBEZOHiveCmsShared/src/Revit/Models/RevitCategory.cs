using System;

namespace TELBEZO.Hive.Cms.Shared.Revit.Models
{
    /// <summary>
    /// This class provides a base Revit category class.
    /// </summary>
    public class RevitCategory
    {
        #region Properties
        /// <summary>
        /// Gets or sets the Revit category Id.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the Revit category name.
        /// </summary>
        public string Name { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RevitCategory() { }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        public RevitCategory(int id, string name)
        {
            // Whitespace-only names are rejected as well as null or empty, both reported as
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException("name");
            this.Id = id;
            this.Name = name;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Returns a string representation of the class.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Equality uses Id only, so two categories with different names but the same Id are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            RevitCategory other = obj as RevitCategory;
            return other != null && other.Id == this.Id;
        }

        /// <summary>
        /// Hashes by Id to stay consistent with Equals, so instances behave correctly as dictionary
        /// keys or set members.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        #endregion
    }
}
