using System.Linq;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>The members of Linetype the lists and dialogs use and no file holds (written from them).</summary>
    public partial class Linetype
    {
        private bool _IsChecked;
        private bool _IsSelected;

        /// <summary>Ticked in the import list: the linetype is to be imported.</summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>Selected in a list (the main window's, the correction window's).</summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Gives every text and shape the kind of rotation chosen (its key: upright, absolute or relative), which
        /// settles a rotation read from a drawing.
        /// </summary>
        internal void SetRotationType(string rotationType)
        {
            foreach (LinetypeSegment segment in Segments.Where(s => s.IsShapeOrText))
            {
                segment.GetSegmentPropertyByName(LinetypeConstants.Color).Value = rotationType;
            }
            this.IsUndeterminedRotation = false;
        }
    }
}
