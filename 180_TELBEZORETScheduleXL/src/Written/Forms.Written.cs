using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>The names MainForm, App and ScheduleXL give the forms' and the application's members, joined here.</summary>
    internal partial class MainForm
    {
        internal void ProcessCommand(AddInRevitCommand command) => HandleRevitCMD(command);
    }

    internal partial class frmProgress
    {
        internal ProcessResult GetResult() => GetProcessResult();
    }

    public partial class frmReplacePath
    {
        internal Dictionary<ScheduleXLView, string> PathReplacements => Result();
    }

    internal partial class AddInRevitCommandInfo
    {
        internal void RouteRevitCommand(AddInRevitCommand command) => SetAddInRevitCommand(command);
    }

    public partial class App
    {
        internal static AddInRevitCommandInfo ModelessEventHandler => CommandInfo;
        internal static Autodesk.Revit.UI.ExternalEvent ModelessExternalEvent => RevitCommandEvent;

        /// <summary>While set, document changes are ScheduleXL's own (IgnoreDocumentChanges under the names the pieces use).</summary>
        internal static bool IgnoreChanges { get => IgnoreDocumentChanges; set => IgnoreDocumentChanges = value; }
        internal static bool IsUpdating { get => IgnoreDocumentChanges; set => IgnoreDocumentChanges = value; }
        internal static bool CalledFromRibbon { get => IgnoreDocumentChanges; set => IgnoreDocumentChanges = value; }

        /// <summary>Set while the changes of edited tables are being recorded, so that recording doesn't start again.</summary>
        internal static bool IsProcessingTableChanges { get; set; }
    }

    internal static partial class Common
    {
        /// <summary>Where the product's user guide is (the product data names it).</summary>
        internal static string GetProductAssembly() => getProductDeploymetData().GetUserGuideLocation();
    }

    internal static class TableStatusDescriptions
    {
        internal static string GetDescription(this TableStatus status) => status.Description();
    }

    public partial class SpreadsheetSegmentProperties
    {
        internal bool IsMatch(string name) => NameEquals(name);
        internal bool IsWorksheetNameValid(string name) => NameEquals(name);
    }

    /// <summary>
    /// The options under the names the forms and App use. An application-wide options file in the product's common data
    /// folder, when there is one, takes precedence over the user's.
    /// </summary>
    public partial class ScheduleXLOptions
    {
        internal static ScheduleXLOptions Load() => GetValue(out bool applicationWide);

        internal static ScheduleXLOptions GetValue(out bool applicationWide)
        {
            string path = Path.Combine(Common.GetDirectory_ProgramData(), "ScheduleXLOptions.xml");
            applicationWide = File.Exists(path);
            if (!applicationWide) return Open();
            using (var reader = new StreamReader(path))
            {
                return (ScheduleXLOptions)new XmlSerializer(typeof(ScheduleXLOptions)).Deserialize(reader);
            }
        }

        internal static void SetValue(ScheduleXLOptions value) => Save(value);
    }

    /// <summary>The user's settings, under each name the forms and ScheduleXL use for the one instance.</summary>
    public partial class UserSettings
    {
        internal static UserSettings Load() => Settings;
        internal static UserSettings GetDefault() => Settings;
        internal static UserSettings GetInstance() => Settings;
        internal static UserSettings GetValues() => Settings;
        internal static UserSettings Default => Settings;
        internal static UserSettings HopperSettings => Settings;

        internal void SaveAll() => Save();
    }
}
