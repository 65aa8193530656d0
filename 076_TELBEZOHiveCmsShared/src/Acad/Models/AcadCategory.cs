/*
 * Represents a category whose equality and hash code depend only on Id, so two instances with the
 * same Id but different names compare equal and collide in hash sets; ToString returns Name.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    public class AcadCategory
    {
        public AcadCategory()
        {
        }

        public AcadCategory(int id, string name)
        {
            // Only this constructor checks the name, and it throws ArgumentNullException for empty
            // or whitespace names too; the parameterless constructor and the Name setter accept
            // any value.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            Id = id;
            Name = name;
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            return obj is AcadCategory other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
