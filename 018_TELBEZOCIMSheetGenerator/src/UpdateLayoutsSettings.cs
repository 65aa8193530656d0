using System;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Class UpdateLayoutsSettings.
    /// Implements the <see cref="TELBEZO.CIM.SheetGenerator.LayoutsSettings" />
    /// </summary>
    /// <seealso cref="TELBEZO.CIM.SheetGenerator.LayoutsSettings" />
    [Serializable()]
    public class UpdateLayoutsSettings : LayoutsSettings
    {
        /// <summary>
        /// Default starting layout used when the settings are first created.
        /// </summary>
        public string StartLayoutName { get; set; } = "L6";

        /// <summary>
        /// Gets or sets the start station.
        /// </summary>
        public string StartStation { get; set; } = "9+75.00";

        /// <summary>
        /// Gets or sets the end station.
        /// </summary>
        public string EndStation { get; set; } = "29+25.00";

        /// <summary>
        /// Default source name for the view shape and print block.
        /// </summary>
        public string ViewshapeAndPrintBlockSource { get; set; } = "C3DAR24_CEBS1";

        public bool ProfileBlockAndLayerSameAsPlan { get; set; }

        /// <summary>
        /// Determines whether this instance is valid the specified general settings.
        /// </summary>
        /// <param name="generalSettings">The general settings.</param>
        /// <param name="showMessages">if set to <c>true</c> [show messages].</param>
        /// <returns>Boolean.</returns>
        internal override bool Validate(GeneralSettings generalSettings, bool showMessages)
        {
            // The base settings are checked first; if they fail, the method returns false without
            // showing any of the messages below.
            if (base.Validate(generalSettings, showMessages))
            {
                // Checks run in order and stop at the first failure, so at most one message is
                // shown per call.
                if (String.IsNullOrWhiteSpace(StartLayoutName))
                {
                    Common.ShowError("Provided start layout name is not valid.", showMessages);
                }
                else if (String.IsNullOrWhiteSpace(StartStation))
                {
                    Common.ShowError("Provided start station name is not valid.", showMessages);
                }
                else if (String.IsNullOrWhiteSpace(EndStation))
                {
                    Common.ShowError("Provided end station name is not valid.", showMessages);
                }
                else if (String.IsNullOrWhiteSpace(generalSettings.LayoutNameTemplate))
                {
                    Common.ShowError("Provided layout name template is not valid.", showMessages);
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
