/*
 * Pairs a string id and a name with one value of any type T.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class GenericGroup<T>
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public T Value { get; set; }

        public GenericGroup() { }
    }
}
