/*
 * Holds one label's configuration (filters, content overrides, formatting and enum options) and
 * round-trips it as JSON through the current drawing's custom summary properties. SaveToDrawing
 * serializes the whole object with Newtonsoft and stores it under a key derived from LabelName.
 * TryGetFromDrawing reads that key back. The OnDeserialized hook then moves a top-level
 * OverrideParts entry into DataContents under the default key. Setters raise change notifications
 * for most scalar options, and NestedSettings exposes child settings objects to the base class.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    /// <summary>
    /// Enum properties below use StringEnumConverter, so stored JSON holds member names rather than
    /// numbers, and renaming an enum member stops older stored settings from reading that value.
    /// </summary>
    [JsonObject]
    internal sealed class LabelSettings : SettingsBase
    {
        private FilterSettings _AnchorFilter = new FilterSettings();
        private ObservableCollection<PipeNetworkMapping> _PipeNetworkMappings = new ObservableCollection<PipeNetworkMapping>();
        private FilterSettings _RequiredFilter = new FilterSettings();
        private FilterSettings _ViewFilter = new FilterSettings();
        private SurfaceContourSettings _SurfaceContourSettings = new SurfaceContourSettings();
        private string _LabelName;
        private ViewType _ViewType = ViewType.Plan;
        private string _AnchorName;
        private string _RequiredName;
        private Dictionary<string, DataContentsItem> _DataContents = new Dictionary<string, DataContentsItem>();
        private AnchorPoint _AnchorPoint;
        private VertexOptions _VertexOptions;
        private SegmentOptions _SegmentOptions = SegmentOptions.All;
        private readonly ObservableCollection<FormattingProperty> _FormattingProperties = new ObservableCollection<FormattingProperty>();
        private bool _CreateFieldsRaw;
        /// <summary>
        /// The interval starts at 50 for new instances and is replaced when deserialized JSON
        /// carries its own value.
        /// </summary>
        private double _VertexInterval = 50;
        private bool _DeletePreviouslyCreatedLabelsOnUpdate;
        private bool _UpdateXYOffsetOnUpdate;

        /// <summary>
        /// Prepended to LabelName to form the custom property key, so a label named "Main" is
        /// stored as "LabelGenie-PartialSettings-Main" unless RepairSymbolName alters characters.
        /// </summary>
        public const string DrawingKeyPrefix = "LabelGenie-PartialSettings-";
        public const string DefaultDataContentsKey = "|Default|";

        #region JSON Properties

        #region Serialized Properties

        [JsonProperty] public FilterSettings AnchorFilter { get => this._AnchorFilter; set { this._AnchorFilter = value; this.RaisePropertyChanged(nameof(this.AnchorFilter)); } }
        /// <summary>
        /// The setters of this property and the next three raise no change notification, unlike
        /// most other properties here.
        /// </summary>
        [JsonProperty] public ObservableCollection<PipeNetworkMapping> PipeNetworkMappings { get => this._PipeNetworkMappings; private set => this._PipeNetworkMappings = value; }
        [JsonProperty] public FilterSettings RequiredFilter { get => this._RequiredFilter; set => this._RequiredFilter = value; }
        [JsonProperty] public FilterSettings ViewFilter { get => this._ViewFilter; set => this._ViewFilter = value; }
        [JsonProperty] public SurfaceContourSettings SurfaceContourSettings { get => this._SurfaceContourSettings; set => this._SurfaceContourSettings = value; }
        [JsonProperty] public string LabelName { get => this._LabelName; set { this._LabelName = value; this.RaisePropertyChanged(nameof(this.LabelName)); } }
        [JsonProperty]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ViewType ViewType { get => this._ViewType; set { this._ViewType = value; this.RaisePropertyChanged(nameof(this.ViewType)); } }
        [JsonProperty] public string AnchorName { get => this._AnchorName; set { this._AnchorName = value; this.RaisePropertyChanged(nameof(this.AnchorName)); } }
        [JsonProperty] public string RequiredName { get => this._RequiredName; set { this._RequiredName = value; this.RaisePropertyChanged(nameof(this.RequiredName)); } }
        [JsonProperty] public Dictionary<string, DataContentsItem> DataContents { get => this._DataContents; set { this._DataContents = value; this.RaisePropertyChanged(nameof(this.DataContents)); } }
        /// <summary>
        /// Throws KeyNotFoundException when DataContents has no entry under DefaultDataContentsKey.
        /// </summary>
        [JsonIgnore] public DataContentsItem DefaultDataContents => this.DataContents[DefaultDataContentsKey];
        [JsonProperty]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AnchorPoint AnchorPoint { get => this._AnchorPoint; set { this._AnchorPoint = value; this.RaisePropertyChanged(nameof(this.AnchorPoint)); } }
        [JsonProperty]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public VertexOptions VertexOptions { get => this._VertexOptions; set { this._VertexOptions = value; this.RaisePropertyChanged(nameof(this.VertexOptions)); } }
        [JsonProperty]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SegmentOptions SegmentOptions { get => this._SegmentOptions; set { this._SegmentOptions = value; this.RaisePropertyChanged(nameof(this.SegmentOptions)); } }
        /// <summary>
        /// Copies the incoming items into the existing readonly collection instead of replacing it,
        /// so anything holding the collection sees the new items; a null value throws in the
        /// foreach.
        /// </summary>
        [JsonProperty] public ObservableCollection<FormattingProperty> FormattingProperties { get => this._FormattingProperties; set { this._FormattingProperties.Clear(); foreach (FormattingProperty item in value) { this._FormattingProperties.Add(item); } } }
        [JsonProperty] public bool CreateFieldsRaw { get => this._CreateFieldsRaw; set { this._CreateFieldsRaw = value; this.RaisePropertyChanged(nameof(this.CreateFieldsRaw)); } }
        [JsonProperty] public double VertexInterval { get => this._VertexInterval; set { this._VertexInterval = value; this.RaisePropertyChanged(nameof(this.VertexInterval)); } }
        [JsonProperty] public bool DeletePreviouslyCreatedLabelsOnUpdate { get => this._DeletePreviouslyCreatedLabelsOnUpdate; set { this._DeletePreviouslyCreatedLabelsOnUpdate = value; this.RaisePropertyChanged(nameof(this.DeletePreviouslyCreatedLabelsOnUpdate)); } }
        [JsonProperty] public bool UpdateXYOffsetOnUpdate { get => this._UpdateXYOffsetOnUpdate; set { this._UpdateXYOffsetOnUpdate = value; this.RaisePropertyChanged(nameof(this.UpdateXYOffsetOnUpdate)); } }

        #endregion
        #endregion

        /// <summary>
        /// Yields every formatting property, then every data contents item, then AnchorFilter;
        /// RequiredFilter, ViewFilter, SurfaceContourSettings and PipeNetworkMappings are not
        /// yielded.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
            get
            {
                foreach (FormattingProperty o in this.FormattingProperties)
                    yield return o;

                foreach (DataContentsItem o in this.DataContents.Values)
                    yield return o;

                yield return this.AnchorFilter;
            }
        }

        #region Deserialization

        /// <summary>
        /// Runs after Newtonsoft has populated all properties, so DataContents and ExtensionData
        /// are both filled when the conversion runs.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            this.UpdateLegacyDataContents();
        }

        private void UpdateLegacyDataContents()
        {
            // An OverrideParts value sitting at the top level of the JSON, rather than inside a
            // DataContents item, is found here in ExtensionData.
            if (this.ExtensionData.TryGetValue(nameof(DataContentsItem.OverrideParts), out JToken token))
            {
                // Removed before the conversion is attempted, so the entry leaves ExtensionData
                // even when the conversion below fails.
                _ = this.ExtensionData.Remove(nameof(DataContentsItem.OverrideParts));

                try
                {
                    ObservableCollection<OverridePart> overrideParts = token.ToObject<ObservableCollection<OverridePart>>();
                    // Replaces any existing default item, so the top-level parts win over a
                    // default entry already read from DataContents.
                    this.DataContents[DefaultDataContentsKey] = new DataContentsItem { OverrideParts = overrideParts };
                }
                catch
                { }
            }

            // Iterates over a ToList copy because removing from the dictionary while enumerating
            // it directly would throw.
            foreach (KeyValuePair<string, DataContentsItem> o in this.DataContents.ToList())
            {
                // JSON such as "key": null deserializes to a null item; dropping these keeps
                // DataContents free of null values for NestedSettings and other readers.
                if (o.Value == null)
                    this.DataContents.Remove(o.Key);
            }
        }

        #endregion

        #region Storing In Drawing

        internal static void SaveToDrawing(LabelSettings labelSettings)
        {
            Database db = Application.DocumentManager.CurrentDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Summary info is rebuilt from the existing values and assigned back whole, so
                // other custom properties survive the save.
                DatabaseSummaryInfoBuilder builder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);

                // Any existing entry under the same repaired key is overwritten, so two label
                // names that repair to the same key share one stored entry.
                string key = SymbolUtilityServices.RepairSymbolName(DrawingKeyPrefix + labelSettings.LabelName, false);
                builder.CustomPropertyTable[key] = labelSettings.Serialize();

                db.SummaryInfo = builder.ToDatabaseSummaryInfo();
                tr.Commit();
            }
        }

        private string Serialize()
        {
            string json = JsonConvert.SerializeObject(this);
            return json;
        }

        /// <summary>
        /// The value argument is the label name; the key is built exactly as in SaveToDrawing so
        /// both methods address the same entry.
        /// </summary>
        internal static bool TryGetFromDrawing(string value, out LabelSettings newSettings)
        {
            Database db = Application.DocumentManager.CurrentDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                string key = SymbolUtilityServices.RepairSymbolName(DrawingKeyPrefix + value, false);

                DatabaseSummaryInfoBuilder builder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);
                if (builder.CustomPropertyTable.Contains(key))
                {
                    // A non-string property value yields null here, and TryDeserialize then
                    // reports false.
                    string json = builder.CustomPropertyTable[key] as string;
                    bool result = TryDeserialize(json, out newSettings);

                    // Both branches commit the read-only transaction before returning.
                    tr.Commit();
                    return result;
                }
                else
                {
                    tr.Commit();
                    newSettings = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true only when JSON parses to a non-null object; the literal "null", malformed
        /// text or any thrown exception all end with null output and false.
        /// </summary>
        private static bool TryDeserialize(string json, out LabelSettings newSettings)
        {
            try
            {
                newSettings = JsonConvert.DeserializeObject<LabelSettings>(json);
                if (newSettings != null)
                    return true;
            }
            catch (Exception)
            {
            }

            newSettings = null;
            return false;
        }

        #endregion
    }
}
