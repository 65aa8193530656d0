// Replacement for Infragistics.Win.ValueListItem: a value and the text it shows (the value's text unless one is given),
// and, in a combo editor with check boxes, whether it is checked.
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class ValueListItem
    {
        private string _displayText;

        public ValueListItem() { }

        public ValueListItem(object dataValue) { DataValue = dataValue; }

        public ValueListItem(object dataValue, string displayText) : this(dataValue) { _displayText = displayText; }

        public object DataValue { get; set; }

        public string DisplayText
        {
            get => _displayText ?? DataValue?.ToString() ?? string.Empty;
            set => _displayText = value;
        }

        public CheckState CheckState { get; set; }

        public override string ToString() => DisplayText;
    }
}
