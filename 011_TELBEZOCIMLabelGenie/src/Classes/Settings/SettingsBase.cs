/*
 * Base for all settings objects: it raises PropertyChanged and keeps an edit flag that IsEdited
 * and ResetEdit combine over the children from NestedSettings. JSON members without a matching
 * property are kept in ExtensionData and written back on the next save.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject(MemberSerialization.OptIn)]
    abstract class SettingsBase : INotifyPropertyChanged
    {
        private readonly IDictionary<string, JToken> _ExtensionData = new Dictionary<string, JToken>();

        [JsonExtensionData]
        protected IDictionary<string, JToken> ExtensionData => _ExtensionData;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every property change also marks the object edited, even with no listeners.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string prop = null)
        {
            TriggerEdit();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public void ClearPropertyChanged()
        {
            this.PropertyChanged = null;
        }

        /// <summary>
        /// Setters run while the object is being filled, so clearing the flag afterwards makes a
        /// loaded object start unedited.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            _IsEdited = false;
        }

        [JsonIgnore]
        public bool IsEdited
        {
            // Recursive: a changed SizeMapping style makes its family and the network mapping
            // above it report edited.
            get { return _IsEdited || NestedSettings.Any(s => s != null && s.IsEdited); }
        }

        public void TriggerEdit()
        {
            this._IsEdited = true;
        }

        public void ResetEdit()
        {
            this._IsEdited = false;
            foreach (var setting in NestedSettings)
            {
                if (setting != null)
                    setting.ResetEdit();
            }
        }

        private bool _IsEdited;

        /// <summary>
        /// CallerMemberName passes this handler's name as the property name, so listeners get the
        /// method name, not a real property.
        /// </summary>
        protected void CollectionChanged_TriggerEdit(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged();
        }

        [JsonIgnore]
        protected virtual IEnumerable<SettingsBase> NestedSettings => emptySettings;
        private readonly SettingsBase[] emptySettings = new SettingsBase[0];
    }
}
