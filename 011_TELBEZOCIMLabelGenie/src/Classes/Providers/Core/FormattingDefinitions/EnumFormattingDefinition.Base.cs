using System;
using System.Collections.Generic;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.ViewModels;

/*
 * In order to render enum values for user modification, use the EnumFormattingDefinition<TEnumType> derived type
 */
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    #region Declaration
    /// <summary>
    /// Non-generic base so views can list enum settings and read their values without knowing the
    /// concrete enum type.
    /// </summary>
    internal abstract class EnumFormattingDefinition : FormattingDefinition
    {
        public EnumFormattingDefinition(string name, string label) : base(name, label)
        { }

        /// <summary>
        /// Dynamically renders Enum values for views to display
        /// </summary>
        public abstract IEnumerable<Item> DisplayableValues { get; }

        /// <summary>
        /// Returns the current, typed value of an Enum
        /// </summary>
        public abstract Enum Selection { get; }

        /// <summary>
        /// The default value falls back to default(TEnumType), which is whichever enum member has
        /// the value zero, if any.
        /// </summary>
        public static EnumFormattingDefinition<TEnumType> Create<TEnumType>(
            string name, string label, TEnumType defaultValue = default(TEnumType))
            where TEnumType : struct, Enum =>
            new EnumFormattingDefinition<TEnumType>(name, label, defaultValue);

        /// <summary>
        /// Uses the name as the label too.
        /// </summary>
        public static EnumFormattingDefinition<TEnumType> Create<TEnumType>(
            string name, TEnumType defaultValue = default(TEnumType))
            where TEnumType : struct, Enum =>
            new EnumFormattingDefinition<TEnumType>(name, name, defaultValue);
    }
    #endregion
}
