/*
 * Base for JSON-serialized settings objects that track whether they were edited and raise
 * PropertyChanged. RaisePropertyChanged marks the object as edited before notifying listeners.
 * Deserialization clears the flag again, and ResetEdit clears it down through NestedSettings.
 * IsEdited reports true when this object or any nested one is marked. JSON properties with no
 * matching member are kept in ExtensionData, so they survive being written back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace TELBEZO.C3D.Shared.Classes
{
    /// <summary>
    /// Opt-in mode means only members that derived classes mark for serialization are written. The
    /// edit flag and the nested list are never serialized.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SettingsBase : INotifyPropertyChanged
    {
        private bool _IsEdited;
        [JsonIgnore]
        public bool IsEdited
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_IsEdited)
                    return true;

                // A derived class exposes its child settings by overriding NestedSettings. Null
                // entries are skipped through the null-conditional check.
                return NestedSettings.Any(s => s?.IsEdited == true);
            }
        }

        private readonly IDictionary<string, JToken> _ExtensionData;
        /// <summary>
        /// Json.NET fills this dictionary with unmatched properties on read and emits them again on
        /// write.
        /// </summary>
        [JsonExtensionData]
        protected IDictionary<string, JToken> ExtensionData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ExtensionData; }
        }

        [JsonIgnore]
        protected virtual IEnumerable<SettingsBase> NestedSettings { get; } = new SettingsBase[0];


        private PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { _PropertyChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { _PropertyChanged -= value; }
        }

        /// <summary>
        /// Removes every subscriber at once, which a caller can use before discarding the object or
        /// replacing its handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearPropertyChanged()
        {
            _PropertyChanged = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged([CallerMemberName] string prop = null)
        {
            TriggerEdit();
            _PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }


        protected SettingsBase()
        {
            _ExtensionData = new Dictionary<string, JToken>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Runs after Json.NET has populated the object, so setters that raised change
            // notifications while loading do not leave it marked as edited.
            _IsEdited = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TriggerEdit()
        {
            _IsEdited = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetEdit()
        {
            _IsEdited = false;

            // Clears nested settings recursively, so IsEdited reads false for the whole tree
            // afterwards.
            foreach (var setting in NestedSettings)
            {
                setting?.ResetEdit();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CollectionChanged_TriggerEdit(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsEdited));
        }
    }
}
