/*
 * Holds one named family and its list of size mappings as a settings node. Adding to or removing
 * from Sizes goes through the CollectionChanged_TriggerEdit handler, and Sizes is returned as the
 * nested settings so the base class can reach each size. Clone builds a copy from the name and
 * each size's own Clone, then calls ResetEdit on it.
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
    internal class FamilyMapping : SettingsBase
    {
        private string _Name;
        public string Name { get => _Name; set { _Name = value; RaisePropertyChanged(); } }

        /// <summary>
        /// The field initializer's collection is subscribed in the constructor; a collection
        /// assigned through the setter is subscribed there.
        /// </summary>
        private ObservableCollection<SizeMapping> _Sizes = new ObservableCollection<SizeMapping>();
        /// <summary>
        /// The setter is private, so the [JsonProperty] attribute is what lets Json.NET assign it.
        /// By default Json.NET fills a non-null existing collection in place. In that case the
        /// subscription made in the constructor also covers deserialized sizes.
        /// </summary>
        [JsonProperty]
        public ObservableCollection<SizeMapping> Sizes
        {
            get => _Sizes;
            private set
            {
                _Sizes = value;
                if (_Sizes != null)
                {
                    _Sizes.CollectionChanged += CollectionChanged_TriggerEdit;
                }
            }
        }

        /// <summary>
        /// The initializer's collection never passes through the Sizes setter, so it is subscribed
        /// here.
        /// </summary>
        public FamilyMapping()
        {
            _Sizes.CollectionChanged += CollectionChanged_TriggerEdit;
        }

        protected override IEnumerable<SettingsBase> NestedSettings
        {
            get
            {
                return Sizes;
            }
        }

        /// <summary>
        /// AddRange on the copy raises change events through the constructor's subscription.
        /// ResetEdit runs after the name and every size are in place, so it comes after all of
        /// those changes.
        /// </summary>
        internal FamilyMapping Clone()
        {
            var returnValue = new FamilyMapping() { Name = Name };
            returnValue.Sizes.AddRange(
                Sizes.Select(s => s.Clone()));
            returnValue.ResetEdit();
            return returnValue;
        }
    }
}
