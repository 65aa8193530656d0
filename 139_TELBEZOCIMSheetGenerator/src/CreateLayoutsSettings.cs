/*
 * Settings for creating new layouts: a layout name, a count of layouts per drawing and a drawing
 * file name template, with defaults set in the constructor and checked by IsValid.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class CreateLayoutsSettings : LayoutsSettings
    {
        public string LayoutName { get; set; }
        public int NumberOfLayoutsPerDrawing { get; set; }
        public string DrawingNameTemplate { get; set; }

        internal override bool IsValid(GeneralSettings generalSettings, bool showMessages)
        {
            // Checks run in order and stop at the first failure, base settings first; each failure
            // passes showMessages on to Common.ShowErrorMessage and returns false.
            if (base.IsValid(generalSettings, showMessages))
            {
                if (string.IsNullOrWhiteSpace(LayoutName))
                {
                    Common.ShowErrorMessage("Please enter a layout name.", showMessages);
                    return false;
                }
                else if (NumberOfLayoutsPerDrawing < 1)
                {
                    Common.ShowErrorMessage("Please enter a valid number of sheets per drawing.", showMessages);
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(DrawingNameTemplate))
                {
                    Common.ShowErrorMessage("Please enter a valid drawing file name template.", showMessages);
                    return false;
                }
                else if (!Layouts.IsValidTemplate(DrawingNameTemplate, true))
                {
                    Common.ShowErrorMessage("Please enter a valid drawing file name template." + Environment.NewLine + Environment.NewLine +
                        "{D}" + Environment.NewLine +
                        "{W}" + Environment.NewLine +
                        "{S}" + Environment.NewLine +
                        "{O}" + Environment.NewLine +
                        "{P}" + Environment.NewLine +
                        "{N}", showMessages);
                    return false;
                }
                return true;
            }
            return false;
        }

        public CreateLayoutsSettings()
        {
            LayoutName = "NEW_SHEET";
            NumberOfLayoutsPerDrawing = 10;
            // The format yields the template {D}_{S}_{O}_{P}_{N}; the placeholders go in as
            // arguments so string.Format does not read their braces as format items, which would
            // throw.
            DrawingNameTemplate = string.Format("{0}_{1}_{2}_{3}_{4}", "{D}", "{S}", "{O}", "{P}", "{N}");
        }
    }
}
