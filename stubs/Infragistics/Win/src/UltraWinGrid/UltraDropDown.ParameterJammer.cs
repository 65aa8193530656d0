// Replacement for Infragistics.Win.UltraWinGrid.UltraDropDown: the list a grid cell drops down, bound to a list of values
// or objects (one band of them); the grid offers its items in the cell.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraDropDown : Control, IValueList
    {
        private IList _list;

        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public int DropDownWidth { get; set; }
        public object DataSource => _list;

        public int ItemCount => _list?.Count ?? 0;

        public object GetValue(int index) => _list[index];

        public void SetDataBinding(object dataSource, string dataMember)
        {
            _list = dataSource as IList;
            DisplayLayout.ObjectBands.Clear();
            if (_list != null) DisplayLayout.ObjectBands.Add(new UltraGridBand(null, 0, UltraGridBand.ItemType(_list)));
        }
    }
}
