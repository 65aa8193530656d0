/*
 * Settings for creating layouts: a layout name template, the number of layouts per drawing and a
 * drawing name template, each with a default set in the constructor. Validate runs the base checks
 * first, then tests each property in turn. It reports only the first problem through ShowMessage
 * and returns true only when every check passes.
 */
using System;
using System.Linq;
using TELBEZO.Util.xProperties;
using TELBEZO.Authentication.Shared;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Xml.Serialization;
using TELBEZO.UI.Util;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class CreateLayoutsSettings : LayoutsSettings
    {
        #region Properties
        /// <summary>
        /// The name of the layouts. Supports ${} tokens.
        /// </summary>
        public string LayoutName { get; set; }

        /// <summary>
        /// The number of layouts with LayoutName to create
        /// </summary>
        public int NumberOfLayoutsPerDrawing { get; set; }

        /// <summary>
        /// Drawing names can include tokens like ${} 
        /// </summary>
        public string DrawingNameTemplate { get; set; }
        #endregion Properties
        #region Constructors
        public CreateLayoutsSettings() : base()
        {
            LayoutName = "sheet ${#}";
            NumberOfLayoutsPerDrawing = 10;
            // In string.Format, "{{" and "}}" produce literal braces, so "${{{0}}}" becomes "${"
            // followed by the key and "}". The result is a path under Sheets/ that joins five
            // profile view property tokens with underscores.
            DrawingNameTemplate = string.Format("Sheets/${{{0}}}_${{{1}}}_${{{2}}}_${{{3}}}_${{{4}}}", 
                ProfileSheetGenerator.ProfileViewFriendlyNamePropertyKey, ProfileSheetGenerator.ProfileViewStationStartPropertyKey, 
                ProfileSheetGenerator.ProfileViewStationEndPropertyKey, ProfileSheetGenerator.ProfileViewElevationMinPropertyKey, 
                ProfileSheetGenerator.ProfileViewElevationMaxPropertyKey);
        }
        #endregion Constructors
        #region Method Overrides
        internal override bool Validate(GeneralSettings generalSettings, bool showMessages)
        {
            // When the base checks fail, the checks below are skipped and false is returned.
            bool valid = base.Validate(generalSettings, showMessages);

            if (valid)
            {
                // The else-if chain stops at the first failing check, so this part shows at most
                // one message per call. showMessages is passed through, so validation can also run
                // silently.
                if (string.IsNullOrWhiteSpace(LayoutName))
                    ShowMessage("The LayoutName is not valid.", showMessages);
                else if (NumberOfLayoutsPerDrawing < 1)
                    ShowMessage("The NumberOfLayoutsPerDrawing must be at least 1.", showMessages);
                else if (string.IsNullOrWhiteSpace(DrawingNameTemplate))
                    ShowMessage("You must specify a value for DrawingNameTemplate.", showMessages);
                else if (!Layouts.ContainsValidFileNameCharacters(DrawingNameTemplate, allowPathSeparator: true))
                    ShowMessage("File names cannot contain any of the following characters:" + Environment.NewLine +
                        Environment.NewLine + @" \ / : * ? "" < > |" +
                        Environment.NewLine + "except as part of an extension or directory path separator." +
                        Environment.NewLine + "Examples: C:\\Temp  C:/Temp" +
                        Environment.NewLine + "You also cannot use a period (.) in the name as part of a file name instead of using it to separate the extension from the name.", showMessages);
                else
                    return true;
            }

            return false;
        }
        #endregion Method Overrides
    }
}
