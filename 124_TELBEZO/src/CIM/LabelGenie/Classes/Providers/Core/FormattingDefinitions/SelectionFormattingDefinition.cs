/*
 * Wraps a selection template as a named formatting definition whose options, default value and
 * validation all come from that template. Options and the default are computed lazily on first
 * read and recomputed only after Refresh, which the constructor calls. When the template cannot
 * supply a default, the first option is used instead. Stored property values are turned back into
 * database object ids through the template.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class SelectionFormattingDefinition : FormattingDefinition
    {
        private readonly ISelectionTemplate template;

        public bool IsEditable
        {
            get { return template.IsEditable; }
        }

        public SelectionFormattingDefinition(string name, string label, ISelectionTemplate selectionTemplate) : base(name, label)
        {
            template = selectionTemplate;

            // Must run before DefaultValue or Options is read, since both Lazy fields stay null
            // until it does.
            Refresh();
        }

        private Lazy<string> defaultValue;

        private Lazy<IEnumerable<string>> options;

        public string DefaultValue
        {
            get { return defaultValue.Value; }
        }

        public IEnumerable<string> Options => options.Value;

        public override string Validate(Database database, string val)
        {
            return template.Validate(database, val);
        }

        /// <summary>
        /// Without a database no lookup is possible, so this overload reports no error; null is the
        /// same no-error result the templates' Validate returns.
        /// </summary>
        public override string Validate(string val)
        {
            return null;
        }

        public void Refresh()
        {
            // New Lazy instances drop any cached list or default, so the template is queried again
            // on the next read.
            options = new Lazy<IEnumerable<string>>(template.GetOptions);
            defaultValue = new Lazy<string>(() => {
                try
                {
                    return template.GetDefaultValue();
                }
                catch
                {
                    // If the template throws, the first option is used; with no options First
                    // throws as well, and that exception surfaces from DefaultValue.
                    return Options.First();
                }
            });
        }

        public override FormattingProperty CreateFormattingProperty()
        {
            return new FormattingProperty(Name, DefaultValue);
        }

        public ObjectId GetObjectId(Database database, LabelSettings labelSettings)
        {
            // Matches the stored property to this definition by Name; the ?. check skips null
            // entries in the list.
            var property = labelSettings.FormattingProperties.FirstOrDefault(o => o?.Name == Name);
            return template.GetObjectId(database, property.Value);
        }

        public static SelectionFormattingDefinition Create(string name, ISelectionTemplate template)
        {
            return new SelectionFormattingDefinition(name, name, template);
        }

        public static SelectionFormattingDefinition Create(string name, string label, ISelectionTemplate template)
        {
            return new SelectionFormattingDefinition(name, label, template);
        }
    }
}
