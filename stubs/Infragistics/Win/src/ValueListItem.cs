// Replacement for Infragistics.Win.ValueListItem: a value and the text it shows.
namespace Infragistics.Win
{
    public class ValueListItem
    {
        public ValueListItem(object dataValue) { DataValue = dataValue; }

        public object DataValue { get; }
        public string DisplayText => DataValue?.ToString() ?? string.Empty;
    }
}
