/*
 * Pairs a display description with an optional decimal background value, both set only by the
 * constructor. Equality and hashing use both fields, so two instances with the same text and
 * value, including two null values, count as equal in collections and lookups.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class DisplayBackgroundValue
    {
        public string Description { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public decimal? BackgroundValue { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DisplayBackgroundValue(string Description, decimal? BackgroundValue) 
        {
            //populate fields
            {
                this.Description = Description;
                this.BackgroundValue = BackgroundValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            DisplayBackgroundValue dbv = obj as DisplayBackgroundValue;

            if (dbv == null) { return false; }

            return (this.Description == dbv.Description && this.BackgroundValue == dbv.BackgroundValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // With a value, the hash is the sum of both parts' hashes; with none, only the
            // description's hash is used, which still agrees with Equals.
            if (this.BackgroundValue != null)
            { return this.Description.GetHashCode() + this.BackgroundValue.GetHashCode(); }
            else
            { return this.Description.GetHashCode(); }
        }
    }
}
