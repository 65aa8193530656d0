/*
 * Wraps one DataContentsItem for the data contents editor and keeps its Preview text current. The
 * constructor copies the item's OverrideParts into _PartCache and subscribes to the collection and
 * to each part. Adding, removing or clearing parts, or any property change on a subscribed part,
 * raises a change for Preview, which calls GetPreview afresh on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.Wpf.Shared.Handles;
using Autodesk.AutoCAD.DatabaseServices;
using WinFormsHandle = System.Windows.Forms.IWin32Window;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class DataContentsItemVM : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase
    {
        /// <summary>
        /// The item passed in by the caller; Mode and DoOverride write straight through to it.
        /// </summary>
        private readonly DataContentsItem _DataContents;
        /// <summary>
        /// Mirrors the parts this instance is subscribed to, so that a Reset, whose event carries
        /// no OldItems, can still unsubscribe every part.
        /// </summary>
        private readonly List<OverridePart> _PartCache = new List<OverridePart>();

        public FieldOverrideMode Mode
        {
            get => _DataContents.Mode;
            set
            {
                _DataContents.Mode = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<OverridePart> OverrideParts => _DataContents.OverrideParts;

        public bool DoOverride
        {
            get => _DataContents.DoOverride;
            set
            {
                _DataContents.DoOverride = value;
                // MainContentEnabled depends on DoOverride, so it is announced along with this
                // property.
                RaisePropertyChanged(nameof(MainContentEnabled));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True for RequiredText items whatever DoOverride holds; otherwise only while overriding,
        /// so an OverriddenText item with DoOverride false gives false.
        /// </summary>
        public bool MainContentEnabled => DataContentsType == DataContentsType.RequiredText || DoOverride;

        public string Name { get; }
        public DataContentsType DataContentsType { get; }

        public bool ShowOverrideControls => DataContentsType == DataContentsType.OverriddenText;

        public DataContentsItemVM(string name
            , DataContentsItem dataContents
            , DataContentsType dataContentsType
            ) : base(Commands.CivilAddIn
                , "Data Contents Item"
                , new Win32WinFormWrapper(MainWindow.Instance)
            )
        {
            Name = name;
            _DataContents = dataContents;
            DataContentsType = dataContentsType;
            // Replaces the initializer's empty list with a copy, so later edits to OverrideParts
            // reach the cache only through the handler below.
            _PartCache = _DataContents.OverrideParts.ToList();
            _DataContents.OverrideParts.CollectionChanged += OverrideParts_CollectionChanged;
            foreach (var part in _PartCache)
                part.PropertyChanged += Part_PropertyChanged;

        }

        public string Preview => _DataContents.GetPreview();

        private void Part_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(Preview));
        }

        private void OverrideParts_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Raised before the subscriptions are updated, for every action including Replace and
            // Move.
            RaisePropertyChanged(nameof(Preview));
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (var part in e.NewItems.Cast<OverridePart>())
                    {
                        part.PropertyChanged += Part_PropertyChanged;
                        _PartCache.Add(part);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var part in e.OldItems.Cast<OverridePart>())
                    {
                        part.PropertyChanged -= Part_PropertyChanged;
                        _PartCache.Remove(part);
                    }
                    break;
                // Unsubscribes every cached part first, then empties the cache.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    foreach (var part in _PartCache)
                        part.PropertyChanged -= Part_PropertyChanged;
                    _PartCache.Clear();
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                default:
                    break;
            }
        }
    }
}
