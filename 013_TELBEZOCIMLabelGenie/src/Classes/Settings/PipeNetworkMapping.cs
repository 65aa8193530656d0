/*
 * Holds one named pipe network with two lists of family mappings, one for structures and one for
 * pipes. Both lists are created in the constructor and hooked to CollectionChanged_TriggerEdit. A
 * collection assigned through either private setter is hooked there as well. NestedSettings gives
 * the base class every family mapping, pipes first and then structures. DeepClone rebuilds the
 * whole tree through FamilyMapping.Clone, which in turn clones each size, and then calls ResetEdit
 * on the copy.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Extensions;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject, Obfuscation(Exclude = true)]
    internal class PipeNetworkMapping : SettingsBase
    {
        /// <summary>
        /// Creating the lists here, not in field initializers, keeps each creation next to its
        /// subscription.
        /// </summary>
        public PipeNetworkMapping()
        {
            _StructureFamilies = new ObservableCollection<FamilyMapping>();
            _PipeFamilies = new ObservableCollection<FamilyMapping>();
            _PipeFamilies.CollectionChanged += CollectionChanged_TriggerEdit;
            _StructureFamilies.CollectionChanged += CollectionChanged_TriggerEdit;
        }

        private string name;
        [JsonProperty]
        public string Name { get => name; set { name = value; RaisePropertyChanged(); } }

        private ObservableCollection<FamilyMapping> _StructureFamilies;
        [JsonProperty]
        public ObservableCollection<FamilyMapping> StructureFamilies
        {
            get => _StructureFamilies;
            private set
            {
                _StructureFamilies = value;
                if (_StructureFamilies != null)
                {
                    _StructureFamilies.CollectionChanged += CollectionChanged_TriggerEdit;
                }
            }
        }
        private ObservableCollection<FamilyMapping> _PipeFamilies;
        [JsonProperty]
        public ObservableCollection<FamilyMapping> PipeFamilies
        {
            get => _PipeFamilies;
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
        /// Each family is cloned, so the copy shares no FamilyMapping or SizeMapping instances with
        /// the source. ResetEdit comes last, after the AddRange calls have raised their change
        /// events.
        /// </summary>
        internal PipeNetworkMapping DeepClone()
        {
            PipeNetworkMapping returnValue = new PipeNetworkMapping()
            {
                Name = Name
            };
            returnValue.StructureFamilies.AddRange(
                StructureFamilies.Select(m => m.Clone()));
            returnValue.PipeFamilies.AddRange(
                PipeFamilies.Select(m => m.Clone()));
            returnValue.ResetEdit();
            return returnValue;
        }

        /// <summary>
        /// Order matters to anything that walks this sequence: all pipe families first, then all
        /// structure families.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
            get
            {
                foreach (var familyMapping in PipeFamilies)
                {
                    yield return familyMapping;
                }
                foreach (var familyMapping in StructureFamilies)
                {
                    yield return familyMapping;
                }
            }
        }
    }
}
