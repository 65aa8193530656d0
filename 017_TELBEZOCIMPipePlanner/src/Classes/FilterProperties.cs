/*
 * Holds a filter's name and whether it is currently selected.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class FilterProperties
    {
        public string FilterName { get; set; }

        public bool IsSelected { get; set; }
    }
}
