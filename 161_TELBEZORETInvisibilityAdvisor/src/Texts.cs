namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>Texts of the error dialogs the helpers show.</summary>
    internal static class CommonDialogWindows
    {
        internal const string FixabilityProblemText = "Could not fix the issue: ";
        internal const string AlwaysHideProblemText = "Could not hide the element: ";
    }

    /// <summary>Tags naming where an error of the options window happened.</summary>
    internal static class ExceptionTags
    {
        internal const string INFVIS_OPTIONSFORM_BTN_CLOSE = "INFVIS_OPTIONSFORM_BTN_CLOSE";
        internal const string INFVIS_OPTIONSFORM_BTN_SAVE = "INFVIS_OPTIONSFORM_BTN_SAVE";
        internal const string INFVIS_OPTIONSFORM_BTN_LOCATE_HELPLINKS = "INFVIS_OPTIONSFORM_BTN_LOCATE_HELPLINKS";
    }

    internal static class InvisibilityAdvisorConstants
    {
        /// <summary>Name of the transaction that unhides an element.</summary>
        internal const string TransactionParameter_UnHideElement = "Unhide Element";
    }

    internal static class Constants
    {
        /// <summary>Ending of the user settings file's name.</summary>
        internal const string settingsConfigFilename = ".UserSettings.xml";
    }

    internal static class LocalizationExtensions
    {
        /// <summary>
        /// Accessor of the texts the helpers read by key: a stand-in text made from the key alone.
        /// </summary>
        internal static string Localize(this string key, object arguments) => key;
    }

    internal static class Helper
    {
        /// <summary>Whether there is something to work on.</summary>
        internal static bool HasValue(object value) => value != null;
    }
}

namespace TELBEZO.RET.InvisibilityAdvisor.Properties
{
    /// <summary>Localized names of the UI Automation control types the guided fixes look for.</summary>
    internal static class ControlType
    {
        internal const string TabControl = "tab";
        internal const string Group = "group";
        internal const string Button = "button";
        internal const string Menu = "menu";
    }
}

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>Accessor of hidden texts by id: a stand-in text made from the id alone.</summary>
    internal static class StringDecoder
    {
        internal static string Decode(int id) => id.ToString();
    }

    /// <summary>Accessor of hidden texts by id: a stand-in text made from the id alone.</summary>
    internal static class StringDecryptor
    {
        internal static string Decrypt(int id) => id.ToString();
    }

    internal static class Utilities
    {
        /// <summary>The signature of the method that reads it, for trace output.</summary>
        internal static string DEBUG_METHOD_SIGNATURE => new System.Diagnostics.StackFrame(1).GetMethod()?.ToString();
    }

    internal static class PreloadedConstants
    {
        /// <summary>The automation id of the view control bar's button that ends temporary hide/isolate.</summary>
        internal const string RemoveTempHiddenIsolationID = "ResetTemporaryHideIsolate";
    }
}
