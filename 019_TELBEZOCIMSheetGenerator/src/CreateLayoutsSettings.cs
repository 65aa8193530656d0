/*
 * Settings for creating layouts. They add a layout name, a layouts-per-drawing count and a drawing
 * name template to the inherited LayoutsSettings, with defaults of "Layout", 10 and a template of
 * auto fields. Validate passes only when the base check passes and then each of these checks
 * passes in turn. The first failing check shows its message, only when showMessages is set, and
 * returns false.
 */
using TELBEZO.CIM.SheetGenerator.ENUMS;

using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class CreateLayoutsSettings : LayoutsSettings
    {
        public string LayoutName { get; set; } = "Layout";

        /// <summary>
        /// Values below 1, such as 0, fail validation.
        /// </summary>
        public int NumberOfLayoutsPerDrawing { get; set; } = 10;

        public string DrawingNameTemplate { get; set; } = "<DrawingName> <Number> (<AlignmentName> [<StartStation> - <EndStation>])";

        internal override bool Validate(GeneralSettings generalSettings, bool showMessages)
        {
            // The drawing name template is checked only when layouts are stored as a drawing sheet
            // set; in other storage modes a blank template passes.
            if (base.Validate(generalSettings, showMessages))
            {
                if (string.IsNullOrWhiteSpace(LayoutName))
                {
                    Common.ShowError("No layout has been selected.", showMessages);
                }
                else if (NumberOfLayoutsPerDrawing < 1)
                {
                    Common.ShowError("The number of layouts per drawing is invalid.", showMessages);
                }
                else if (generalSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet && string.IsNullOrWhiteSpace(DrawingNameTemplate))
                {
                    Common.ShowError("No drawing name template is empty.", showMessages);
                }
                else if (generalSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet && !Layouts.IsFileNameTemplateValid(DrawingNameTemplate, true))
                {
                    Common.ShowError($"The layout name template is invalid. In addition to valid characters, you may use the following auto fields:{Environment.NewLine}{Environment.NewLine}<DrawingName>{Environment.NewLine}<LayoutName>{Environment.NewLine}<Number>{Environment.NewLine}<AlignmentName>{Environment.NewLine}<StartStation>{Environment.NewLine}<EndStation>", showMessages);
                }
                else
                {
                    return true;
                }
            }

            return false;
        }
    }
}
