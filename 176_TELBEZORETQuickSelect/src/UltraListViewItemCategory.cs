/*
 * Holds a name, category ID, parameter name, category name and a version number as plain settable
 * values, with no logic or validation. Three of them use explicit private backing fields and two
 * are auto-properties.
 */
namespace TELBEZO.RET.QuickSelect
{
    class UltraListViewItemCategory
    {
        /// <summary>
        /// These are read and written only through the matching properties below, so setting one
        /// value changes nothing else.
        /// </summary>
        private string UltraListViewItemCategoryName;
        private int UltraListViewItemCategoryCategoryID;
        private string UltraListViewItemCategoryParameterName;
        public string Name
        {
            get
            {
                return UltraListViewItemCategoryName;
            }
            set
            {
                UltraListViewItemCategoryName = value;
            }
        }
        public int CategoryID
        {
            get
            {
                return UltraListViewItemCategoryCategoryID;
            }
            set
            {
                UltraListViewItemCategoryCategoryID = value;
            }
        }
        /// <summary>The "Category: name" text the item's searches share, and the number of this one among them.</summary>
        public string CategoryName { get; set; }
        public int UltraListViewItemVersion { get; set; }
        public string ParameterName
        {
            get
            {
                return UltraListViewItemCategoryParameterName;
            }
            set
            {
                UltraListViewItemCategoryParameterName = value;
            }
        }
    }
}
