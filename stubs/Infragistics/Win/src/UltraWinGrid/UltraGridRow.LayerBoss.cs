// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGridRow: whether it is selected, and deleting it (with
// its data row).
namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridRow
    {
        private bool _selected;

        public bool Selected
        {
            get => Index < Grid.View.Rows.Count ? Grid.View.Rows[Index].Selected : _selected;
            set
            {
                _selected = value;
                if (Index < Grid.View.Rows.Count) Grid.View.Rows[Index].Selected = value;
            }
        }

        public bool Delete(bool displayPrompt)
        {
            Data.Delete();
            Grid.RemoveRow(this);
            return true;
        }
    }
}
