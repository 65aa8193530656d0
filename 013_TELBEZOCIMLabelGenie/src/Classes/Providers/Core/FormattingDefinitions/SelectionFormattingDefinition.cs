/*
 * Wraps an ISelectionTemplate as a formatting option whose allowed values come from a drawing,
 * such as block or style names. Options and the default are loaded lazily from the template and
 * cached until Invalidate replaces the caches; validation and parsing need a database and are
 * handed to the template.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class SelectionFormattingDefinition : Providers.Base.FormattingDefinition
    {
        private readonly ISelectionTemplate Template;

        public SelectionFormattingDefinition(string name, string serializedName, ISelectionTemplate template) :
            base(name, serializedName)
        {
            Template = template;
            // Builds the caches up front so DefaultItem and Options are usable right after
            // construction.
            Invalidate();
        }

        public bool CanTextEdit => Template.AllowTextEditing;

        private Lazy<string> DefaultValueCache { get; set; }
        private Lazy<IEnumerable<string>> ValuesCache { get; set; }

        public string DefaultItem => DefaultValueCache.Value;
        public IEnumerable<string> Options => ValuesCache.Value;

        public override string Validate(Database db, string value)
        {
            return Template.Validate(db, value);
        }

        public override string Validate(string value)
        {
            // Without a database there is nothing to check against, so any text passes here.
            return null;
        }

        public void Invalidate()
        {
            // New Lazy objects discard earlier results, so the next read of Options or DefaultItem
            // queries the template again.
            ValuesCache = new Lazy<IEnumerable<string>>(Template.GetOptions);
            DefaultValueCache = new Lazy<string>(() =>
            {
                try
                {
                    return Template.GetDefault();
                }
                catch
                {
                    // If the template's default throws, the first option is used; with no options
                    // First throws too.
                    return Options.First();
                }
            });
        }

        public override FormattingProperty GetDefaultProperty() => new(SerializedName, DefaultItem);

        public ObjectId Parse(Database db, LabelSettings settings)
        {
            var item =
                settings.FormattingProperties.FirstOrDefault(p => p?.Name == SerializedName);

            return Template.Parse(db, item.Value);
        }

        public static SelectionFormattingDefinition Create(string name, ISelectionTemplate template)
        {
            return new SelectionFormattingDefinition(name, name, template);
        }

        public static SelectionFormattingDefinition Create(string name, string serializedName, ISelectionTemplate template)
        {
            return new SelectionFormattingDefinition(name, serializedName, template);
        }
    }
}
