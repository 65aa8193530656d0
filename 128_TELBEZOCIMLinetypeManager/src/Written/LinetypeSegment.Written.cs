namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>The member of LinetypeSegment the linetype editor uses and no file holds: its row's check box.</summary>
    internal partial class LinetypeSegment
    {
        private bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
