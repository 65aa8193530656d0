/*
 * Describes a pipe network's label mapping as a three-level settings tree. A named network holds
 * pipe families and structure families, each family holds sizes, and each size holds a description
 * and three style names. Every level derives from SettingsBase, calls RaisePropertyChanged from
 * its setters, sends its collection changes to CollectionChanged_TriggerEdit, and exposes its
 * children through NestedSettings. Cloning works from the top down: each level clones its children
 * into the new copy and then calls ResetEdit on that copy.
 */
using TELBEZO.C3D.Shared.Classes;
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

        /// <summary>
        /// Builds both lists empty and hooks them here. The private setters hook any list assigned
        /// later, so additions and removals reach CollectionChanged_TriggerEdit whichever way the
        /// list was created.
        /// </summary>
        public PipeNetworkMapping()
        {
            _StructureFamilies = new ObservableCollection<FamilyMapping>();
            _PipeFamilies = new ObservableCollection<FamilyMapping>();
            _PipeFamilies.CollectionChanged += CollectionChanged_TriggerEdit;
            _StructureFamilies.CollectionChanged += CollectionChanged_TriggerEdit;
        }

        /// <summary>
        /// Copies Name and clones each family, which in turn clones its sizes, so the copy shares
        /// no mapping objects with the original. Shared name strings are harmless because strings
        /// are immutable. ResetEdit runs last, after all the cloned items have been added to the
        /// copy's lists.
        /// </summary>
        internal PipeNetworkMapping DeepClone()
        {
            var result = new PipeNetworkMapping() { Name = Name };
            result.StructureFamilies.AddRange(StructureFamilies.Select(m => m.Clone()));
            result.PipeFamilies.AddRange(PipeFamilies.Select(m => m.Clone()));
            result.ResetEdit();
            return result;
        }

        [JsonProperty]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                RaisePropertyChanged(); 
            }
        }

        [JsonProperty]
        public ObservableCollection<FamilyMapping> StructureFamilies 
        {
            get
            {
                return _StructureFamilies;
            }
            // Private, so code outside the class can only change the list in place; assigning null
            // skips the handler hookup and leaves the property null.
            private set
            {
                _StructureFamilies = value;
                if(_StructureFamilies != null)
                {
                    _StructureFamilies.CollectionChanged += CollectionChanged_TriggerEdit;
                }
            }
        }

        [JsonProperty]
        public ObservableCollection<FamilyMapping> PipeFamilies
        {
            get
            {
                return _PipeFamilies;
            }
            private set
            {
                _PipeFamilies = value;
                if (_PipeFamilies != null)
                {
                    _PipeFamilies.CollectionChanged += CollectionChanged_TriggerEdit;
                }
            }
        }



        /// <summary>
        /// Yields every pipe family first and then every structure family, lazily, so the sequence
        /// reflects the lists at the moment it is enumerated rather than when the property is read.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
            get
            {
                foreach (var pipe in PipeFamilies) { yield return pipe; }
                foreach (var structure in StructureFamilies) { yield return structure; }
            }
        }


    }

    [JsonObject]
    class FamilyMapping : SettingsBase
    {
        private string _Name;
        private ObservableCollection<SizeMapping> _Sizes;

        /// <summary>
        /// Has no JsonProperty attribute, but as a public property of a JsonObject class it is
        /// still serialized under Json.NET's default opt-out member mode.
        /// </summary>
        public string Name 
        {
            get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged();
            }
        }

        [JsonProperty]
        public ObservableCollection<SizeMapping> Sizes 
        {
            get
            {
                return _Sizes;
            }
            // The handler is hooked here and, for the collection built by the constructor,
            // there.
            private set
            {
                _Sizes = value;
                if(_Sizes != null)
                {
                    _Sizes.CollectionChanged += CollectionChanged_TriggerEdit;
                }
            }
        }
        /// <summary>
        /// Returns the Sizes list itself; it fits IEnumerable&lt;SettingsBase&gt; because
        /// IEnumerable&lt;T&gt; is covariant and SizeMapping derives from SettingsBase.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
            get
            {
                return Sizes;
            }
        }

        /// <summary>
        /// Follows the same pattern as DeepClone one level down: copy Name, clone each size into
        /// the new list, then call ResetEdit on the finished copy.
        /// </summary>
        internal FamilyMapping Clone()
        {
            var result = new FamilyMapping() { Name = Name };
            result.Sizes.AddRange(Sizes.Select(s => s.Clone()));
            result.ResetEdit();
            return result;

        }

        public FamilyMapping()
        {
            _Sizes = new ObservableCollection<SizeMapping>();
            _Sizes.CollectionChanged += CollectionChanged_TriggerEdit;
        }
    }

    [JsonObject]
    class SizeMapping : SettingsBase
    {
        private string _Name;
        private string _Description;
        private string _Style;
        private string _ProfileStyle;
        private string _SectionStyle;

        public SizeMapping() { }

        /// <summary>
        /// Assigns through the properties rather than the fields, so each of the five values goes
        /// through its setter and raises RaisePropertyChanged.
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
            set
            {
                _Name = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                RaisePropertyChanged();
            }
        }

        [JsonProperty]
        public string Style
        {
            get { return _Style; }
            set
            {
                _Style = value;
                RaisePropertyChanged();
            }
        }

        [JsonProperty]
        public string ProfileStyle
        {
            get { return _ProfileStyle; }
            set
            {
                _ProfileStyle = value;
                RaisePropertyChanged();
            }
        }

        [JsonProperty]
        public string SectionStyle
        {
            get { return _SectionStyle; }
            set
            {
                _SectionStyle = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Copies all five strings through the setters and then calls ResetEdit, which follows
        /// those setter calls; a size has no children, so nothing deeper is cloned.
        /// </summary>
        internal SizeMapping Clone()
        {
            var result = new SizeMapping()
            {
                Name = Name,
                Description = Description,
                Style = Style,
                ProfileStyle = ProfileStyle,
                SectionStyle = SectionStyle,
            };
            result.ResetEdit();
            return result;
        }
    }
}
