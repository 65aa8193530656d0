/*
 * Base for one formatting option. Its display name and description are fixed when it is
 * constructed. Subclasses supply validation of a test text, with or without a drawing database,
 * and the FormattingProperty it produces.
 */
using System;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Formatting.Base
{
    internal abstract class FormattingDefinition
    {
        public Func<LabelSettings, bool> Visibility { get; set; }

        private readonly string _description;
        private readonly string _displayName;

        public abstract string Validate(Autodesk.AutoCAD.DatabaseServices.Database db, string testText);
        public abstract string Validate(string testText);
        public abstract Settings.FormattingProperty GetFormattingProperty();

        /// <summary>
        /// aliasName becomes DisplayName.
        /// </summary>
        public FormattingDefinition(string aliasName, string description)
        {
            _description = description;
            _displayName = aliasName;
        }

        public string Description
        {
            get { return _description; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        /// <summary>
        /// With no Visibility delegate set, the option is shown for every label settings.
        /// </summary>
        public bool IsVisible(LabelSettings labelStyle)
        {
            if (Visibility != null)
                return Visibility(labelStyle);
            else
                return true;
        }
    }
}
