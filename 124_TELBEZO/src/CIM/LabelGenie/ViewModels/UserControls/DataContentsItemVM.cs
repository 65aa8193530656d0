/*
 * Wraps a DataContentsItem so a view can bind to its mode, override flag, override parts and
 * preview text. The constructor copies the item's current override parts into a cache and
 * subscribes to the collection and to each part. The collection handler keeps those subscriptions
 * and the cache in step. A change to the collection or to any single part raises a notification
 * for Preview.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
    [SuppressMessage("ReSharper", "PossibleInvalidCastExceptionInForeachLoop")]
    internal class DataContentsItemVM : ViewModelBase
    {
        private readonly string _name;
        private readonly DataContentsType _type;
        /// <summary>
        /// Holds the parts this instance is subscribed to, so that a Reset, which carries no old
        /// items, can still unsubscribe them.
        /// </summary>
        private readonly List<OverridePart> _overridePartsCache = new List<OverridePart>();
        private readonly DataContentsItem _dataContentsItem;

        public DataContentsItemVM(string name, DataContentsItem dataContentsItem, DataContentsType type)
        {
            this._name = name;
            this._dataContentsItem = dataContentsItem;
            this._type = type;

            //init override parts cache and attach to prop changed events
            this._overridePartsCache = this._dataContentsItem.OverrideParts.ToList();
            // The cache is filled before handlers are attached, so it matches the parts that
            // receive a PropertyChanged subscription.
            this._dataContentsItem.OverrideParts.CollectionChanged += this.OverridePartsChanged;
            foreach (OverridePart p in this._overridePartsCache)
                p.PropertyChanged += this.OverridePartPropertyChanged;
        }

        public FieldOverrideMode Mode
        {
            get => this._dataContentsItem.Mode;
            set
            {
                this._dataContentsItem.Mode = value;
                this.RaisePropertyChanged(nameof(this.Mode));
            }
        }

        public ObservableCollection<OverridePart> OverrideParts => this._dataContentsItem.OverrideParts;

        public bool DoOverride
        {
            get => this._dataContentsItem.DoOverride;
            set
            {
                this._dataContentsItem.DoOverride = value;
                this.RaisePropertyChanged(nameof(this.DoOverride));
                // MainContentEnabled depends on DoOverride, so it is announced as well.
                this.RaisePropertyChanged(nameof(this.MainContentEnabled));
            }
        }

        /// <summary>
        /// RequiredText is always enabled; any other type is enabled only while DoOverride is true.
        /// </summary>
        public bool MainContentEnabled => this.Type == DataContentsType.RequiredText || this.DoOverride;

        public string Name => this._name;

        public DataContentsType Type => this._type;

        public bool ShowOverrideControls => this.Type == DataContentsType.OverriddenText;

        /// <summary>
        /// Computed on every read with no backing field, so bindings refresh only when the handlers
        /// below raise Preview.
        /// </summary>
        public string Preview => this._dataContentsItem.GetPreview();

        private void OverridePartPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(nameof(this.Preview));
        }

        private void OverridePartsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised before the switch, so actions the switch does not handle still refresh the
            // preview.
            this.RaisePropertyChanged(nameof(this.Preview));

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    foreach (var part in e.NewItems.Cast<OverridePart>())
                    {
                        part.PropertyChanged += this.OverridePartPropertyChanged;
                        this._overridePartsCache.Add(part);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:

                    foreach (var part in e.OldItems.Cast<OverridePart>())
                    {
                        part.PropertyChanged -= this.OverridePartPropertyChanged;
                        this._overridePartsCache.Remove(part);
                    }
                    break;

                // Reset events carry no OldItems, so the cached list is what allows every old part
                // to be unsubscribed.
                case NotifyCollectionChangedAction.Reset:

                    foreach (var p in this._overridePartsCache)
                        p.PropertyChanged -= this.OverridePartPropertyChanged;
                    this._overridePartsCache.Clear();

                    break;
            }
        }

    } //end class
} //end namespace
