/*
 * Defines a three-level tree of label settings: a named network mapping holds a list of pipe
 * families and a list of structure families, and each family holds size mappings with four
 * style-related strings. Every level derives from SettingsBase and hooks its collection change
 * events to the edit flag. A change at any depth therefore makes IsEdited true at the top.
 * DeepClone and Clone copy the tree bottom-up and then clear the copy's edit flags.
 */
using TELBEZO.CIM.LabelGenie.Extensions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class PipeNetworkMapping : SettingsBase
    {
        private string name;

        private ObservableCollection<FamilyMapping> _StructureFamilies;

        private ObservableCollection<FamilyMapping> _PipeFamilies;

        public PipeNetworkMapping()
        {
            _StructureFamilies = new ObservableCollection<FamilyMapping>();
            _PipeFamilies = new ObservableCollection<FamilyMapping>();

            // Adding or removing a family marks this mapping edited, while edits inside a family
            // reach IsEdited through NestedSettings instead.
            _PipeFamilies.CollectionChanged += this.CollectionChanged_TriggerEdit;
            _StructureFamilies.CollectionChanged += this.CollectionChanged_TriggerEdit;
        }

        internal PipeNetworkMapping DeepClone()
        {
            // A new object is built and every family is copied through Clone, so the copy shares
            // no mapping objects with the original and edits to one do not show in the other.
            var clone = new PipeNetworkMapping()
            {
                Name = this.Name,
            };
            clone.StructureFamilies.ReplaceAll(this.StructureFamilies.Select(m => m.Clone()));
            clone.PipeFamilies.ReplaceAll(this.PipeFamilies.Select(m => m.Clone()));
            // Setting Name in the initializer already raised PropertyChanged and set the clone's
            // flag, so the flags are cleared last and a fresh copy reports IsEdited false.
            clone.ResetEdit();
            return clone;
        }

        [JsonProperty]
        public string Name
        {
            get { return name; }
            set { name = value; RaisePropertyChanged(); }
        }

        [JsonProperty]
        public ObservableCollection<FamilyMapping> StructureFamilies
        {
            get { return _StructureFamilies; }
            // The private setter lets Json.NET assign a whole collection, and subscribing here
            // keeps edit tracking working for a collection that replaces the constructor's one.
            private set
            {
                _StructureFamilies = value;
                if (_StructureFamilies != null)
                {
                    _StructureFamilies.CollectionChanged += this.CollectionChanged_TriggerEdit;
                }
            }
        }

        [JsonProperty]
        public ObservableCollection<FamilyMapping> PipeFamilies
        {
            get { return _PipeFamilies; }
            private set
            {
                _PipeFamilies = value;
                if (_PipeFamilies != null)
                {
                    _PipeFamilies.CollectionChanged += this.CollectionChanged_TriggerEdit;
                }
            }
        }

        /// <summary>
        /// Pipe families come first, then structure families, so IsEdited and ResetEdit cover both
        /// lists; both callers skip null entries.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
            get
            {
                foreach (var m in this.PipeFamilies)
                {
                    yield return m;
                }

                foreach (var m in this.StructureFamilies)
                {
                    yield return m;
                }
            }
        }
    }

    [JsonObject]
    internal class FamilyMapping : SettingsBase
    {
        private string _Name;

        private ObservableCollection<SizeMapping> _Sizes;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged(); }
        }

        [JsonProperty]
        public ObservableCollection<SizeMapping> Sizes
        {
            get { return _Sizes; }
            private set
            {
                _Sizes = value;
                if (_Sizes != null)
                {
                    _Sizes.CollectionChanged += this.CollectionChanged_TriggerEdit;
                }
            }
        }

        /// <summary>
        /// Sizes are the only children, so a family counts as edited when its own flag is set or
        /// any size mapping's flag is set.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings => Sizes;

        /// <summary>
        /// Copies the name and each size through SizeMapping.Clone, then clears the flags that the
        /// Name setter set on the copy.
        /// </summary>
        internal FamilyMapping Clone()
        {
            var clone = new FamilyMapping()
            {
                Name = this.Name,
            };
            clone.Sizes.ReplaceAll(this.Sizes.Select(s => s.Clone()));
            clone.ResetEdit();
            return clone;
        }

        public FamilyMapping()
        {
            _Sizes = new ObservableCollection<SizeMapping>();

            _Sizes.CollectionChanged += this.CollectionChanged_TriggerEdit;
        }
    }

    [JsonObject]
    internal class SizeMapping : SettingsBase
    {
        private string _Name;

        private string _Description;

        private string _Style;

        private string _ProfileStyle;

        private string _SectionStyle;

        public SizeMapping()
        {
        }

        /// <summary>
        /// Each value goes through its setter, so an object built this way starts with IsEdited
        /// true until ResetEdit is called.
        /// </summary>
        public SizeMapping(string size, string description, string style, string profileStyle, string sectionStyle)
        {
            Name = size;
            Description = description;
            Style = style;
            ProfileStyle = profileStyle;
            SectionStyle = sectionStyle;
        }

        [JsonProperty]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged(); }
        }

        [JsonProperty]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; RaisePropertyChanged(); }
        }

        [JsonProperty]
        public string Style
        {
            get { return _Style; }
            set { _Style = value; RaisePropertyChanged(); }
        }

        [JsonProperty]
        public string ProfileStyle
        {
            get { return _ProfileStyle; }
            set { _ProfileStyle = value; RaisePropertyChanged(); }
        }

        [JsonProperty]
        public string SectionStyle
        {
            get { return _SectionStyle; }
            set { _SectionStyle = value; RaisePropertyChanged(); }
        }
        /// <summary>
        /// All five values are immutable strings, so the copy is independent of the original.
        /// </summary>
        internal SizeMapping Clone()
        {
            var clone = new SizeMapping()
            {
                Name = this.Name,
                Description = this.Description,
                Style = this.Style,
                ProfileStyle = this.ProfileStyle,
                SectionStyle = this.SectionStyle,
            };
            clone.ResetEdit();
            return clone;
        }
    }
}
