/*
 * Pairs a name with an integer value; both are unchecked get/set properties, and the constructor
 * leaves them as null and zero.
 */
namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    public class AcadInsertProperty
    {
        private string _name;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        private int _value;
        public int Value
        {
            get => _value;
            set => _value = value;
        }

        public AcadInsertProperty()
        {

        }

    }
}
