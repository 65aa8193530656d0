/*
 * Holds the layout-creation settings for one site (layout name, layouts per drawing and drawing
 * name template) and checks them before use. Validate runs the base class checks first, then tests
 * these fields one at a time, shows a message through Common.ShowMessage for the first failure and
 * returns false. The template is only required and checked when the site stores layouts in a
 * drawing sheet set. The constructor fills in defaults, so a new instance already has a name and a
 * count of at least 1.
 */
using System;
using System.IO;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    [Serializable]
    public class CreateLayoutsSiteSettings : SiteLayoutsSettings
    {
        private string layoutName;
        private int numberOfLayoutsPerDrawing;
        private string drawingNameTemplate;

        public string LayoutName
        {
            get { return layoutName; }
            set { layoutName = value; }
        }

        public int NumberOfLayoutsPerDrawing
        {
            get { return numberOfLayoutsPerDrawing; }
            set { numberOfLayoutsPerDrawing = value; }
        }

        public string DrawingNameTemplate
        {
            get { return drawingNameTemplate; }
            set { drawingNameTemplate = value; }
        }

        /// <summary>
        /// A false result from the base check skips every check here, and the method also returns
        /// false without showing a message of its own.
        /// </summary>
        internal override bool Validate(SiteSettings siteSettings, bool showMessages)
        {
            bool val = base.Validate(siteSettings, showMessages);

            if (val == true)
            {
                // The checks run in a fixed order and stop at the first failure, so only one
                // message is shown per call: blank layout name, then a count below 1, then, only
                // in DrawingSheetSet mode, a blank template, then a template that
                // SiteLayouts.IsValidNameTemplate rejects.
                if (string.IsNullOrWhiteSpace(LayoutName))
                {
                    Common.ShowMessage("You must enter a Layout Name", showMessages);
                    return false;
                }
                else if (NumberOfLayoutsPerDrawing < 1)
                {
                    Common.ShowMessage("Number of Layouts per Drawing must be an integer greater 0", showMessages);
                    return false;
                }
                else if (siteSettings.LayoutStorageMode == TELBEZO.CIM.SheetGenerator.ENUMS.LayoutStorageType.DrawingSheetSet && string.IsNullOrWhiteSpace(DrawingNameTemplate))
                {
                    Common.ShowMessage("You must define the naming format of the Layout within the drawing sheet set", showMessages);
                    return false;
                }
                else if (siteSettings.LayoutStorageMode == TELBEZO.CIM.SheetGenerator.ENUMS.LayoutStorageType.DrawingSheetSet && !SiteLayouts.IsValidNameTemplate(DrawingNameTemplate, true))
                {
                    // The message lists the tokens the template may use and the separators allowed
                    // between them.
                    Common.ShowMessage("The string you entered does not match the required naming convention. The naming convention is limited to:"
                        + Environment.NewLine + Environment.NewLine + "___Disc"
                        + Environment.NewLine + "___Discipline"
                        + Environment.NewLine + "___DiscNum"
                        + Environment.NewLine + "___Sh"
                        + Environment.NewLine + @"The user can choose any order and add '_' or '-' to separate. You can try one of these options to correct this issue: 1) Enter a value for DrawingNameTemplate using the appropriate naming convention; or 2) Disable the File Management setting 'Auto. Delete DXF/PDF/DWFs with Drawing Prefix'.", showMessages);
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        public CreateLayoutsSiteSettings()
        {
            // The defaults give 10 layouts per drawing under the name "Sheets".
            layoutName = "Sheets";
            numberOfLayoutsPerDrawing = 10;
            // The three tokens are joined with single underscores, so the default template is
            // "___Disc____DiscNum____Sh".
            drawingNameTemplate = string.Format("{0}_{1}_{2}", "___Disc", "___DiscNum", "___Sh");
        }
    }
}
