
namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// The combo box item class
    /// </summary>
    internal partial class ComboBoxItem 
    {
        /// <summary>
        /// The m text
        /// </summary>
        private string mText;
        /// <summary>
        /// The m value
        /// </summary>
        private object mValue;
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        internal string Text
        {
            get => mText; 
            set => mText = value;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        internal object Value
        {
            get => mValue;
            set => mValue = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxItem"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="value">The value.</param>
        internal ComboBoxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }
        /// <summary>
        /// Returns a <see cref="T:System.String" /> that represents this <see cref="ComboBoxItem"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // A null Text is replaced by an empty string and stored, so the combo box never shows
            // a null entry.
            return Text ?? (Text = string.Empty);
        }

    }
}
