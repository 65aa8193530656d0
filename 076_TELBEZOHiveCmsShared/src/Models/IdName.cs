/*
 * Pairs a Guid identifier with a display name as a light reference to another entity, and ToString
 * returns the name so instances can be shown directly in lists.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class IdName
    {
        #region Properties

        public Guid Id { get; set; }
        public string Name { get; set; }

        #endregion Properties

        #region Constructors

        public IdName() { }

        public IdName(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Equality looks only at Id, so two instances with the same Id but different names compare
        /// equal. GetHashCode hashes Id alone to match, which keeps set and dictionary lookups
        /// consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            IdName other = obj as IdName;
            return other != null && other.Id == this.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion Methods
    }
}
