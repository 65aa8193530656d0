/*
 * Declares a class marker attribute and an abstract base pairing a display name and serialized
 * name with an optional visibility predicate, two validation overloads and a default property
 * factory.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    /// <summary>
    /// Can be applied once per class, and subclasses of a marked class do not carry the mark.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal sealed class IgnoreProviderAttribute : Attribute { }

    internal abstract class FormattingDefinition
    {
        public string SerializedName { get; }
        public string DisplayName { get; }

        public Func<LabelSettings, bool> IsVisibleSelector { get; set; }

        public bool IsVisible(LabelSettings labelSettings)
        {
            // When no selector has been assigned, the definition counts as visible for any
            // settings.
            return IsVisibleSelector?.Invoke(labelSettings) ?? true;
        }

        protected FormattingDefinition(string displayName, string serializedName)
        {
            SerializedName = serializedName;
            DisplayName = displayName;
        }

        /// <summary>
        /// Subclasses supply both overloads; one of them also receives a drawing database.
        /// </summary>
        public abstract string Validate(Database db, string value);
        public abstract string Validate(string value);

        public abstract FormattingProperty GetDefaultProperty();
    }
}
