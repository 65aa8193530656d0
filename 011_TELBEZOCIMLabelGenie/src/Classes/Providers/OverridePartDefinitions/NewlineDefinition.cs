using System;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
/// <summary>
    /// Override part definition for a new line.
    /// </summary>
    internal class NewLineDefinition : IOverridePartDefinition
    {
        /// <summary>
        /// The single instance of the <see cref="NewLineDefinition"/>.
        /// </summary>
        private static readonly NewLineDefinition INSTANCE = new NewLineDefinition();

        /// <summary>
        /// Gets the instance of the <see cref="NewLineDefinition"/>.
        /// </summary>
        /// <returns>The instance of the <see cref="NewLineDefinition"/>.</returns>
        public static NewLineDefinition Instance
        {
            // Callers get this shared instance because the constructor is private, so reference
            // comparison with Instance identifies a new line definition.
            get => INSTANCE;
        }

        /// <summary>
        /// Gets the edit behavior of the <see cref="NewLineDefinition"/> - always <see cref="EditBehavior.None"/>.
        /// </summary>
        /// <returns>The edit behavior of the <see cref="NewLineDefinition"/>.</returns>
        public EditBehavior EditBehavior
        {
            get => EditBehavior.None;
        }

        /// <summary>
        /// Gets the display name of the <see cref="NewLineDefinition"/>, always "New line".
        /// </summary>
        /// <returns>The display name of the <see cref="NewLineDefinition"/>.</returns>
        public string DisplayName
        {
            get
            {
                return "New line";
            }
        }

        /// <summary>
        /// Private constructor for a new <see cref="NewLineDefinition"/>.
        /// </summary>
        private NewLineDefinition()
        {
        }

        /// <summary>
        /// Gets the corresponding part for the <see cref="NewLineDefinition"/>.
        /// </summary>
        /// <param name="settings">The settings associated with the part.</param>
        /// <returns>The <see cref="OverridePart"/> for the provided settings.</returns>
        public OverridePart ToOverridePart(Settings.LabelSettings settings)
        {
            // A new NewlinePart is created on every call even though the definition itself is
            // shared.
            return new NewlinePart();
        }

        /// <summary>
        /// Always gets a new line as the value of the <see cref="NewLineDefinition"/>.
        /// </summary>
        /// <param name="part">The part to get the value for.</param>
        /// <returns>Always a new line.</returns>
        public string GetValue(OverridePart part)
        {
            // Environment.NewLine is "\r\n" on Windows, so a label with one new line part gains
            // two characters.
            return Environment.NewLine;
        }

        /// <summary>
        /// Always a new line as the value of the <see cref="NewLineDefinition"/>.
        /// </summary>
        /// <param name="part">The part to get the value for.</param>
        /// <param name="objectId">The object to get the value for.</param>
        /// <returns>Always a new line.</returns>
        public string GetValue(OverridePart part, ObjectId objectId)
        {
            // The object is ignored; every drawing object gets the same line break.
            return Environment.NewLine;
        }

        /// <summary>
        /// Gets whether the provided part is a <see cref="NewlinePart"/>.
        /// </summary>
        /// <param name="part">The part to check.</param>
        /// <returns>Whether the part is a <see cref="NewlinePart"/></returns>
        public bool Equals(OverridePart part)
        {
            // Matches any NewlinePart, whichever definition created it, since new line parts carry
            // no data to compare.
            return part is NewlinePart;
        }

        /// <summary>
        /// Gets the display name of the provided part.
        /// </summary>
        /// <param name="part">The part to get the display name for.</param>
        /// <returns>The display name for the provided part.</returns>
        public string GetDisplayName(OverridePart part)
        {
            // The part is ignored, so every new line part shows the same name.
            return DisplayName;
        }
    }

}
