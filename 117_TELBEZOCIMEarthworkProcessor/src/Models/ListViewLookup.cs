/*
 * Plain holder that pairs a Name with a SetName. Both are freely settable and start null.
 */
namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    class ListViewLookup
    {
        private string _Name;
        private string _SetName;
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }
        public string SetName
        {
            get => _SetName;
            set => _SetName = value;
        }
    }
}
