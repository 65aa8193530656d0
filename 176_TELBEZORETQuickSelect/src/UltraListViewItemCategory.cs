namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// Holds a name, a category id and a parameter name for one list entry, with no logic of its
    /// own.
    /// </summary>
    class UltraListViewItemCategory
    {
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
