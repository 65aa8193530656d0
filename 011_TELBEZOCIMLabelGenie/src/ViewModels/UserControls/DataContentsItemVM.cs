/*
 * Wraps a DataContentsItem settings object for binding, passing Mode and DoOverride through to it
 * and raising notifications for the properties that depend on them. Preview is recomputed from the
 * item on every read, so the change handlers only need to raise a Preview notification. A private
 * list tracks which override parts have this view model's PropertyChanged handler attached, so
 * those handlers can be detached when the collection resets.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls {
    internal class DataContentsItemVM : CivilViewModelBase {
        private readonly string _Name;

        private readonly DataContentsType _Type;

        /// <summary>
        /// Parts currently subscribed to OverridePartPropertyChanged; needed because a Reset event
        /// carries no OldItems to unsubscribe from.
        /// </summary>
        private readonly List<OverridePart> _CachedOverrideParts;

        private readonly DataContentsItem _DataContentsItem;

        public FieldOverrideMode Mode {
            get => _DataContentsItem.Mode;
            set { _DataContentsItem.Mode = value; RaisePropertyChanged(nameof(Mode)); }
        }

        public ObservableCollection<OverridePart> OverrideParts => _DataContentsItem.OverrideParts;

        public bool DoOverride {
            get => _DataContentsItem.DoOverride;
            // MainContentEnabled is derived from DoOverride, so it is notified here too.
            set { _DataContentsItem.DoOverride = value; RaisePropertyChanged(nameof(DoOverride));
                RaisePropertyChanged(nameof(MainContentEnabled)); }
        }

        /// <summary>
        /// True for RequiredText whatever DoOverride is; for any other type, true only while
        /// DoOverride is set.
        /// </summary>
        public bool MainContentEnabled => Type == DataContentsType.RequiredText || DoOverride;

        public string Name => _Name;

        public DataContentsType Type => _Type;

        public bool ShowOverrideControls => Type == DataContentsType.OverriddenText;

        public string Preview => _DataContentsItem.GetPreview();

        private void OverridePartPropertyChanged(object sender, PropertyChangedEventArgs e) => RaisePropertyChanged(nameof(Preview));

        private void OverrideParts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            RaisePropertyChanged(nameof(Preview));
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    // Each added part is subscribed so later edits to that part refresh Preview,
                    // and is cached so it can be unsubscribed later.
                    foreach (OverridePart part in e.NewItems.Cast<OverridePart>()) {
                        part.PropertyChanged += OverridePartPropertyChanged;
                        _CachedOverrideParts.Add(part);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (OverridePart part in e.OldItems.Cast<OverridePart>()) {
                        part.PropertyChanged -= OverridePartPropertyChanged;
                        _CachedOverrideParts.Remove(part);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // ObservableCollection.Clear raises Reset without OldItems, so the cache
                    // supplies the parts to unsubscribe before it is emptied.
                    foreach (OverridePart part in _CachedOverrideParts) {
                        part.PropertyChanged -= OverridePartPropertyChanged;
                    }
                    _CachedOverrideParts.Clear();
                    break;
            }
        }
    }
}
