/*
 * Validates the text a user enters for a custom paper-size or filter settings file, and converts
 * the Revit export enums PropOverrideMode, TextTreatment and LineScaling to and from the ints and
 * display strings the UI uses. The custom-file display-name list and value list are built in the
 * same order, so an index picked in one finds the matching marker in the other. The display list
 * ends with an extra custom-file entry that has no value. Each enum has four helpers: int to
 * member, member to string, a list of distinct strings, and string back to member; the last two
 * both rely on the member-to-string switch.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class VectorExportCustomSettingsUtils
    {
        /// <summary>
        /// This function validate input string for PaperSizeCustomFilePath and
        /// FilterCustomFilePath.
        /// Accept following formats for input:
        /// 1. null - Default for Folder level Settings.
        /// 2. "" - Allowed.
        /// 3. (Default)(Filter) - Default for the settings.
        /// 4. Resolveable path - Should be valid file at the moment.
        /// </summary>
        /// <param name="customFile">A custom file path.</param>
        /// <param name="nullAllowed">Null is allowed.</param>
        /// <returns>Empty if input string is valid. Error message if it is not.</returns>
        internal static string ValidateCustomInputFile(string customFile, bool nullAllowed)
        {
            // A null value is accepted only when nullAllowed is set, and rejected otherwise. The
            // flag also governs the default marker string.
            if (customFile == null)
            {
                if (nullAllowed)
                { return string.Empty; }
                throw new ArgumentNullException(
                  Resource.ArgumentNullExceptionMessage);
            }

            //remove leading or ending whitespace
            customFile = customFile.Trim();

            // Every accepted case returns this empty string, so an empty result means valid and
            // any other text is the error message to show.
            string errStr = string.Empty;

            //--> Can be empty if user deletes out for now.
            if (customFile == string.Empty)
            { return errStr; }

            // The upper-cased copy is used only for marker comparisons, so markers match in any
            // casing as long as the resources are stored upper case. The trimmed original, with
            // its casing, goes to the path checks.
            var upperCustomFile = customFile.ToUpperInvariant();

            // When nullAllowed is false, the default marker is not special. It falls through to
            // the path checks and normally fails the rooted test.
            if (nullAllowed && upperCustomFile == Resource.DefaultFilePath)  //Default Option
            {
                return errStr;
            }
            else if (upperCustomFile == Resource.DwgPaperSettingFilePath ||
                     upperCustomFile == Resource.DwgFilterSettingFilePath ||
                     upperCustomFile == Resource.PdfPaperSettingFilePath ||
                     upperCustomFile == Resource.PdfFilterSettingFilePath)
            {   // Special valid values for convenience for the user.
                return errStr;
            }
            else
            {   // Either a valid file path or invalid
                // The rooted check comes first so a relative entry gets its own message. For
                // example, "plot.txt" fails here, while "C:\plot.txt" moves on to the existence
                // check.
                if (!System.IO.Path.IsPathRooted(customFile))
                {
                    errStr = string.Format(Resource.PathNotRootedErrorMessage, customFile);
                    return errStr;
                }

                // File.Exists is also false for a folder path or a file that cannot be reached.
                // The file only has to exist at the moment of validation.
                if (!File.Exists(customFile))
                {
                    errStr = string.Format(Resource.PathNotFoundForCustomFileErrorMessage, customFile);
                    return errStr;
                }
            }

            return errStr;
        }
        /// <summary>
        /// For the GUI, the "names" of the custom file options to show in the UI.
        /// </summary>
        internal static List<string> CreateCustomFileDisplayNameDataSource(bool nullAllowed)
        {
            // This order must stay in step with CreateCustomFileValueDataSource, because entries
            // are paired by position.
            var options = new List<string>();

            //--> The default option is only offered where null is allowed.
            if (nullAllowed)
            { options.Add(Resource.DefaultFilePathDisplayName); }

            options.Add(Resource.DwgPaperSettingFileDisplayName);
            options.Add(Resource.PdfFilterSettingFileDisplayName);
            options.Add(Resource.DwgFilterSettingFileDisplayName);
            options.Add(Resource.PdfPaperSettingFileDisplayName);
            // This last entry has no counterpart in the value list. With nullAllowed true, the
            // display list has 6 items and the value list has 5.
            options.Add(Resource.CustomFileDisplayName);

            return options;
        }
        /// <summary>
        /// The special custom file values that match the names shown in the UI.
        /// </summary>
        internal static List<string> CreateCustomFileValueDataSource(bool nullAllowed)
        {
            var options = new List<string>();

            //--> The default option is only offered where null is allowed.
            if (nullAllowed)
            { options.Add(Resource.DefaultFilePath); }

            // Same order as the display names, so index 1 (or 0 without the default entry) is the
            // DWG paper marker in both lists.
            options.Add(Resource.DwgPaperSettingFilePath);
            options.Add(Resource.PdfFilterSettingFilePath);
            options.Add(Resource.DwgFilterSettingFilePath);
            options.Add(Resource.PdfPaperSettingFilePath);

            return options;
        }
        internal static string GetCustomFileValueFromDisplayName(string displayName)
        {
            // The custom-file display name and any unknown text map to an empty string. The
            // default display name maps to its marker whatever nullAllowed was.
            string value = string.Empty;

            if (displayName == Resource.DefaultFilePathDisplayName)
            {
                value = Resource.DefaultFilePath;
            }
            else if (displayName == Resource.DwgPaperSettingFileDisplayName)
            {
                value = Resource.DwgPaperSettingFilePath;
            }
            else if (displayName == Resource.PdfFilterSettingFileDisplayName)
            {
                value = Resource.PdfFilterSettingFilePath;
            }
            else if (displayName == Resource.DwgFilterSettingFileDisplayName)
            {
                value = Resource.DwgFilterSettingFilePath;
            }
            else if (displayName == Resource.PdfPaperSettingFileDisplayName)
            {
                value = Resource.PdfPaperSettingFilePath;
            }

            return value;
        }
        /// <summary>
        /// Searching the defined members, instead of casting, makes an int outside the enum return
        /// null rather than an undefined member.
        /// </summary>
        internal static PropOverrideMode? GetPropOverrideModeFromEnumValue(int enumVal)
        {
            PropOverrideMode? propOverrideMode = null;
            Array objArray = Enum.GetValues(typeof(PropOverrideMode));

            foreach (PropOverrideMode currEnum in objArray)
            {
                if ((int)currEnum == enumVal)
                {
                    propOverrideMode = currEnum;
                    break;
                }
            }

            return propOverrideMode;
        }
        internal static string GetPropOverrideModeStringFromEnumValue(PropOverrideMode enumVal)
        {
            // Members without a resource string fall back to the enum member's own name.
            switch (enumVal)
            {
                case PropOverrideMode.ByEntity:
                    return Resource.PropOverrideModeByEntity;
                case PropOverrideMode.ByLayer:
                    return Resource.PropOverrideModeByLayer;
                case PropOverrideMode.NewLayer:
                    return Resource.PropOverrideModeNewLayer;
                default:
                    return enumVal.ToString();
            }
        }
        /// <summary>
        /// Duplicates are skipped in case two members yield the same text, for example if a
        /// fallback name equals a resource string. The order follows Enum.GetValues, which is by
        /// underlying value.
        /// </summary>
        internal static List<string> CreatePropOverrideModeNamesFromCombinedList()
        {
            List<string> propOverrideModeNames = new List<string>();

            Array objArray = Enum.GetValues(typeof(PropOverrideMode));

            string propOverrideModeName = string.Empty;

            foreach (PropOverrideMode currEnum in objArray)
            {
                propOverrideModeName = GetPropOverrideModeStringFromEnumValue(currEnum);

                if (!propOverrideModeNames.Contains(propOverrideModeName))
                {
                    propOverrideModeNames.Add(propOverrideModeName);
                }
            }

            return propOverrideModeNames;
        }
        /// <summary>
        /// This reverses GetPropOverrideModeStringFromEnumValue with an exact, case-sensitive
        /// match. It returns null when no member's text matches, and the first member in value
        /// order when several share the text.
        /// </summary>
        internal static PropOverrideMode? GetPropOverrideModeFromName(string name)
        {
            PropOverrideMode? propOverrideMode = null;

            Array objArray = Enum.GetValues(typeof(PropOverrideMode));

            string propOverrideModeName = string.Empty;

            foreach (PropOverrideMode currEnum in objArray)
            {
                propOverrideModeName = GetPropOverrideModeStringFromEnumValue(currEnum);

                if (propOverrideModeName == name)
                {
                    propOverrideMode = currEnum;
                    break;
                }
            }

            return propOverrideMode;
        }
        /// <summary>
        /// Same search as the PropOverrideMode version. An int that no TextTreatment member has
        /// returns null.
        /// </summary>
        internal static TextTreatment? GetTextTreatmentFromEnumValue(int enumVal)
        {
            TextTreatment? textTreatment = null;
            Array objArray = Enum.GetValues(typeof(TextTreatment));

            foreach (TextTreatment currEnum in objArray)
            {
                if ((int)currEnum == enumVal)
                {
                    textTreatment = currEnum;
                    break;
                }
            }

            return textTreatment;
        }
        /// <summary>
        /// Exact and Approximate use resource strings. Any other member shows its enum name.
        /// </summary>
        internal static string GetTextTreatmentStringFromEnumValue(TextTreatment enumVal)
        {
            switch (enumVal)
            {
                case TextTreatment.Exact:
                    return Resource.TextTreatmentExact;
                case TextTreatment.Approximate:
                    return Resource.TextTreatmentApproximate;
                default:
                    return enumVal.ToString();
            }
        }
        /// <summary>
        /// Distinct display strings in underlying-value order, ready to bind to a list control.
        /// </summary>
        internal static List<string> CreateTextTreatmentNamesFromCombinedList()
        {
            List<string> textTreatmentNames = new List<string>();

            Array objArray = Enum.GetValues(typeof(TextTreatment));

            string textTreatmentName = string.Empty;

            foreach (TextTreatment currEnum in objArray)
            {
                textTreatmentName = GetTextTreatmentStringFromEnumValue(currEnum);

                if (!textTreatmentNames.Contains(textTreatmentName))
                {
                    textTreatmentNames.Add(textTreatmentName);
                }
            }

            return textTreatmentNames;
        }
        /// <summary>
        /// A case-sensitive match against the same strings the names list shows. Null means the
        /// text matched no member.
        /// </summary>
        internal static TextTreatment? GetTextTreatmentFromName(string name)
        {
            TextTreatment? textTreatment = null;

            Array objArray = Enum.GetValues(typeof(TextTreatment));

            string textTreatmentName = string.Empty;

            foreach (TextTreatment currEnum in objArray)
            {
                textTreatmentName = GetTextTreatmentStringFromEnumValue(currEnum);

                if (textTreatmentName == name)
                {
                    textTreatment = currEnum;
                    break;
                }
            }

            return textTreatment;
        }
        /// <summary>
        /// Same search pattern. An undefined int gives null.
        /// </summary>
        internal static LineScaling? GetLineScalingFromEnumValue(int enumVal)
        {
            LineScaling? lineScaling = null;
            Array objArray = Enum.GetValues(typeof(LineScaling));

            foreach (LineScaling currEnum in objArray)
            {
                if ((int)currEnum == enumVal)
                {
                    lineScaling = currEnum;
                    break;
                }
            }

            return lineScaling;
        }
        /// <summary>
        /// PaperSpace, ModelSpace and ViewScale use resource strings. Any other member falls back
        /// to its enum name.
        /// </summary>
        internal static string GetLineScalingStringFromEnumValue(LineScaling enumVal)
        {
            switch (enumVal)
            {
                case LineScaling.PaperSpace:
                    return Resource.PaperSpcae;
                case LineScaling.ModelSpace:
                    return Resource.ModelSpace;
                case LineScaling.ViewScale:
                    return Resource.ViewScale;
                default:
                    return enumVal.ToString();
            }
        }
        /// <summary>
        /// Distinct display strings, in underlying-value order, built from the switch above.
        /// </summary>
        internal static List<string> CreateLineScalingNamesFromCombinedList()
        {
            List<string> lineScalingNames = new List<string>();

            Array objArray = Enum.GetValues(typeof(LineScaling));

            string lineScalingName = string.Empty;

            foreach (LineScaling currEnum in objArray)
            {
                lineScalingName = GetLineScalingStringFromEnumValue(currEnum);

                if (!lineScalingNames.Contains(lineScalingName))
                {
                    lineScalingNames.Add(lineScalingName);
                }
            }

            return lineScalingNames;
        }
        /// <summary>
        /// This reverses the switch above with an exact, case-sensitive match and returns null when
        /// nothing matches.
        /// </summary>
        internal static LineScaling? GetLineScalingFromName(string name)
        {
            LineScaling? lineScaling = null;

            Array objArray = Enum.GetValues(typeof(LineScaling));

            string lineScalingName = string.Empty;

            foreach (LineScaling currEnum in objArray)
            {
                lineScalingName = GetLineScalingStringFromEnumValue(currEnum);

                if (lineScalingName == name)
                {
                    lineScaling = currEnum;
                    break;
                }
            }

            return lineScaling;
        }
    }
}
