/*
 * Base for formatting definitions whose value is picked from an enum, so callers can read the
 * choices and default through this non-generic type without knowing the enum. The static Create
 * helpers build the generic EnumFormattingDefinition<T>, which supplies these members.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal abstract class EnumFormattingDefinition : FormattingDefinition
    {
        public abstract IEnumerable<Item> Values { get; }
        /// <summary>
        /// Typed as Enum so code holding only this base type can read the default as a boxed value.
        /// </summary>
        public abstract Enum DefaultValue { get; }

        public EnumFormattingDefinition(string displayName, string serializedName) : base(displayName, serializedName) { }

        /// <summary>
        /// If defaultValue is omitted it is default(T), the enum's zero value, whether or not the
        /// enum declares a member for it.
        /// </summary>
        public static EnumFormattingDefinition<T> Create<T>(string displayName, string serializedName, T defaultValue = default) where T : struct, Enum
        {
            return new EnumFormattingDefinition<T>(displayName, serializedName, defaultValue);
        }
        /// <summary>
        /// Uses one name for both the display and serialized name, e.g. Create("Align", v) sets
        /// both to "Align".
        /// </summary>
        public static EnumFormattingDefinition<T> Create<T>(string name, T defaultValue = default) where T : struct, Enum
        {
            return new EnumFormattingDefinition<T>(name, name, defaultValue);
        }
    }
}
