// Stands in for Microsoft.Win32.TaskScheduler.FullDateTimePicker: the prompt of its UTC choice (none when empty; this
// picker keeps local times).
namespace Microsoft.Win32.TaskScheduler
{
    public partial class FullDateTimePicker
    {
        public string UTCPrompt { get; set; } = string.Empty;
    }
}
