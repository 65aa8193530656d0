/*
 * A single shared definition for line breaks. It creates NewlinePart instances, recognises them by
 * type and renders them as the platform line separator in both preview and field text.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class NewLineDefinition : IOverridePartDefinition
    {
        public static NewLineDefinition Instance { get; } = new NewLineDefinition();

        public EditBehavior EditBehavior => EditBehavior.None;

        public string DisplayName => "<New Line>";

        /// <summary>
        /// A private constructor, so the static Instance is the only object of this type.
        /// </summary>
        private NewLineDefinition() { }

        public OverridePart CreatePart(LabelSettings settings)
        {
            return new NewlinePart();
        }

        /// <summary>
        /// Ignores the part and returns Environment.NewLine, which is "\r\n" on Windows.
        /// </summary>
        public string GetPreviewFor(OverridePart part)
        {
            return Environment.NewLine;
        }

        /// <summary>
        /// The object id is not used. Field text gets the same separator as the preview.
        /// </summary>
        public string GetFieldTextFor(OverridePart part, ObjectId id)
        {
            return Environment.NewLine;
        }

        /// <summary>
        /// Matches on type alone, so every NewlinePart belongs to this one definition.
        /// </summary>
        public bool IsMatchFor(OverridePart part)
        {
            return part is NewlinePart;
        }

        public string GetDisplayNameFor(OverridePart part)
        {
            return DisplayName;
        }
    }
}
