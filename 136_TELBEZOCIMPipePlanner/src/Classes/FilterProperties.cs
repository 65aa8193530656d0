/*
 * Holds a filter's name and whether it is selected, as a mutable pair with no validation or change
 * notification.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class FilterProperties
    {
        private string filterName;

        private bool isSelected;

        public string FilterName
        {
            get
            {
                return filterName;
            }
            set
            {
                filterName = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
            }
        }

        /// <summary>
        /// Sets nothing, so a new instance has a null FilterName and IsSelected false until a
        /// caller assigns them.
        /// </summary>
        public FilterProperties()
        {
        }
    }
}
