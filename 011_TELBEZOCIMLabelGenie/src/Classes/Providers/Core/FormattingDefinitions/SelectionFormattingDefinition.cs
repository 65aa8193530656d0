/*
 * Wraps an ISelectionTemplate as a formatting option: the options and the default selection come
 * from the template lazily, validation that needs a drawing is passed to it, and ResolveObjectId
 * turns the stored property text back into an object id through the same template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    #region Declaration
    internal class SelectionFormattingDefinition : FormattingDefinition
    {
        public static SelectionFormattingDefinition Create(string name, ISelectionTemplate selectionTemplate) => new SelectionFormattingDefinition(name, name, selectionTemplate);
        public static SelectionFormattingDefinition Create(string name, string label, ISelectionTemplate selectionTemplate) => new SelectionFormattingDefinition(name, label, selectionTemplate);

        private readonly ISelectionTemplate template;
        private Lazy<string> selection;
        private Lazy<IEnumerable<string>> options;

        public SelectionFormattingDefinition(string name, string label, ISelectionTemplate template) : base(name, label)
        {
            this.template = template;
            // Init must run before Selection or Options are read, since it is the only place that
            // assigns both Lazy fields.
            Init();
        }

        public bool CanEdit => template.CanEdit;
        public string Selection => selection.Value;
        public IEnumerable<string> Options => options.Value;

        /// <summary>
        /// Replaces both Lazy values, so calling it again discards cached results and the next read
        /// queries the template afresh.
        /// </summary>
        public void Init()
        {
            options = new Lazy<IEnumerable<string>>(() => template.Options);
            selection = new Lazy<string>(() =>
            {
                try
                {
                    return template.DefaultSelection;
                }
                catch
                {
                    // Only an exception triggers this fallback to the first option; a null default
                    // is kept as is.
                    return Options.First();
                }
            });
        }

        public override FormattingProperty GetDefault() => 
            new FormattingProperty(Name, Selection);

        public override string Validate(Database database, string value) => 
            template.Validate(database, value);

        /// <summary>
        /// Text-only validation accepts anything; the checks happen in the database overload.
        /// </summary>
        public override string Validate(string value) => null;

        public ObjectId ResolveObjectId(Database db, LabelSettings settings)
        {
            var selection = settings.FormattingProperties.FirstOrDefault(x => x?.Name == Name);
            return template.ResolveObjectId(db, selection.Value);
        }
        #endregion
    }
}
