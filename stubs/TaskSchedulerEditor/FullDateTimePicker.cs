// Stands in for Microsoft.Win32.TaskScheduler.FullDateTimePicker of the task scheduler editor library: one picker
// for the date and the time of day, on a WinForms DateTimePicker.
using System.Windows.Forms;

namespace Microsoft.Win32.TaskScheduler
{
    public partial class FullDateTimePicker : DateTimePicker
    {
        public FullDateTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy-MM-dd HH:mm:ss";
        }
    }
}
