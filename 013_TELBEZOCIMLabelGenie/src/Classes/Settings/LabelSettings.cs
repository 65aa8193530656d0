/*
 * Holds the settings of one label definition and moves them between JSON and the current drawing.
 * The values include filters, names, view type, anchor and vertex or segment options, formatting
 * properties, keyed data contents and surface contour settings. SaveToDrawing and
 * TryGetFromDrawing store the JSON in a custom property of the drawing's summary info. The key is
 * the prefix plus the label name, passed through RepairSymbolName, so both methods must derive it
 * the same way. After deserialization, a legacy "LabelFieldsOverride" value is moved into the
 * default data contents entry, and any null entries are dropped.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal sealed class LabelSettings : SettingsBase
    {
        /// <summary>
        /// Prepended to the label name to form the custom property key. For a label named "Pipe A",
        /// the text "LabelGenie-PartialSettings-Pipe A" is repaired into the key.
        /// </summary>
        public const string DrawingKeyPrefix = "LabelGenie-PartialSettings-";
        /// <summary>
        /// Key of the DataContents entry that DefaultDataContents reads and that the legacy
        /// override parts are moved into.
        /// </summary>
        public const string DefaultDataContentsKey = "|Default|";

        private FilterSettings _AnchorFilter = new FilterSettings();
        [JsonProperty]
        public FilterSettings AnchorFilter { get => _AnchorFilter; set { _AnchorFilter = value; RaisePropertyChanged(); } }

        private string _LabelName;
        [JsonProperty]
        public string LabelName { get => _LabelName; set { _LabelName = value; RaisePropertyChanged(); } }

        [JsonProperty]
        public ObservableCollection<PipeNetworkMapping> PipeNetworkMappings { get; private set; } = new ObservableCollection<PipeNetworkMapping>();

        private ViewType _ViewType = ViewType.Plan;
        [JsonProperty, JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ViewType ViewType { get => _ViewType; set { _ViewType = value; RaisePropertyChanged(); } }

        private string _AnchorName;
        [JsonProperty]
        public string AnchorName { get => _AnchorName; set { _AnchorName = value; RaisePropertyChanged(); } }

        [JsonProperty]
        public FilterSettings RequiredFilter { get; set; } = new FilterSettings();

        private string _RequiredName;
        [JsonProperty]
        public string RequiredName { get => _RequiredName; set { _RequiredName = value; RaisePropertyChanged(); } }

        [JsonProperty]
        public FilterSettings ViewFilter { get; set; } = new FilterSettings();

        private Dictionary<string, DataContentsItem> _DataContents = new Dictionary<string, DataContentsItem>();
        [JsonProperty]
        public Dictionary<string, DataContentsItem> DataContents { get => _DataContents; set { _DataContents = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Reads the dictionary directly. If no entry has the default key, this throws
        /// KeyNotFoundException rather than returning null.
        /// </summary>
        [JsonIgnore]
        public DataContentsItem DefaultDataContents { get => DataContents[DefaultDataContentsKey]; }

        [JsonProperty]
        public SurfaceContourSettings SurfaceContourSettings { get; set; } = new SurfaceContourSettings();

        private AnchorPoint _AnchorPoint;
        [JsonProperty, JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AnchorPoint AnchorPoint { get => _AnchorPoint; set { _AnchorPoint = value; RaisePropertyChanged(); } }

        private VertexOptions _VertexOptions;
        [JsonProperty, JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public VertexOptions VertexOptions { get => _VertexOptions; set { _VertexOptions = value; RaisePropertyChanged(); } }

        private SegmentOptions _SegmentOptions = SegmentOptions.All;
        [JsonProperty, JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SegmentOptions SegmentOptions { get => _SegmentOptions; set { _SegmentOptions = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Readonly, so the instance never changes. The setter only replaces the contents.
        /// </summary>
        private readonly ObservableCollection<FormattingProperty> _FormattingProperties = new ObservableCollection<FormattingProperty>();
        [JsonProperty]
        public ObservableCollection<FormattingProperty> FormattingProperties
        {
            get => _FormattingProperties;
            // Clears and refills the existing collection instead of swapping it out. Anything
            // holding the collection keeps seeing the current items.
            set
            {
                _FormattingProperties.Clear();
                foreach (var item in value)
                {
                    _FormattingProperties.Add(item);
                }
            }
        }

        private bool _CreateFieldsRaw;
        [JsonProperty]
        public bool CreateFieldsRaw { get => _CreateFieldsRaw; set { _CreateFieldsRaw = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Defaults to 50 until set or loaded.
        /// </summary>
        private double _VertexInterval = 50;
        [JsonProperty]
        public double VertexInterval { get => _VertexInterval; set { _VertexInterval = value; RaisePropertyChanged(); } }

        private bool _DeletePreviouslyCreatedLabelsOnUpdate;
        [JsonProperty]
        public bool DeletePreviouslyCreatedLabelsOnUpdate
        {
            get => _DeletePreviouslyCreatedLabelsOnUpdate;
            set
            {
                _DeletePreviouslyCreatedLabelsOnUpdate = value;
                RaisePropertyChanged();
            }
        }
        private bool _UpdateXYOffsetOnUpdate;
        [JsonProperty]
        public bool UpdateXYOffsetOnUpdate
        {
            get => _UpdateXYOffsetOnUpdate;
            set
            {
                _UpdateXYOffsetOnUpdate = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Yields every formatting property, then every data contents value, then AnchorFilter.
        /// Only these are handed to the base class as nested settings.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
            get
            {
                foreach (var formattingProperty in _FormattingProperties)
                {
                    yield return formattingProperty;
                }
                foreach (var obj in DataContents.Values)
                {
                    yield return obj;
                }
                yield return AnchorFilter;
            }
        }

        /// <summary>
        /// Json.NET calls this after it has filled the object, so ExtensionData already holds any
        /// JSON members that had no matching property.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            UpdateLegacyDataContents();
        }

        /// <summary>
        /// Removes "LabelFieldsOverride" before trying to convert it. If ToObject fails, the
        /// exception is swallowed and the key stays removed. On success, the default entry is
        /// overwritten with a new item holding those override parts.
        /// </summary>
        private void UpdateLegacyDataContents()
        {
            if (ExtensionData.TryGetValue("LabelFieldsOverride", out var value))
            {
                ExtensionData.Remove("LabelFieldsOverride");
                try
                {
                    ObservableCollection<OverridePart> overrideParts = value.ToObject<ObservableCollection<OverridePart>>();
                    DataContents[DefaultDataContentsKey] = new DataContentsItem
                    {
                        OverrideParts = overrideParts
                    };
                }
                catch { }
            }
            // Iterates over a ToList snapshot so entries can be removed from the dictionary during
            // the loop without breaking enumeration.
            foreach (var pair in DataContents.ToList())
            {
                if (pair.Value == null)
                {
                    DataContents.Remove(pair.Key);
                }
            }
        }

        /// <summary>
        /// Writes into the current document's database. An existing property with the same repaired
        /// key is overwritten. The summary info is rebuilt and assigned back before the transaction
        /// commits.
        /// </summary>
        internal static void SaveToDrawing(LabelSettings labelSettings)
        {
            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.CurrentDocument.Database;
            using (Transaction t = database.TransactionManager.StartTransaction())
            {
                DatabaseSummaryInfoBuilder builder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);
                string key = SymbolUtilityServices.RepairSymbolName(DrawingKeyPrefix + labelSettings.LabelName, false);
                builder.CustomPropertyTable[key] = labelSettings.Serialize();
                database.SummaryInfo = builder.ToDatabaseSummaryInfo();
                t.Commit();
            }
        }
        private string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
        /// <summary>
        /// Builds the key exactly as SaveToDrawing does, so a name that was saved finds its entry.
        /// A missing key gives false and null. Otherwise the result depends on TryDeserialize, and
        /// a stored value that is not a string reaches it as null.
        /// </summary>
        internal static bool TryGetFromDrawing(string value, out LabelSettings newSettings)
        {
            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.CurrentDocument.Database;
            using (Transaction t = database.TransactionManager.StartTransaction())
            {
                string key = SymbolUtilityServices.RepairSymbolName(DrawingKeyPrefix + value, false);
                DatabaseSummaryInfoBuilder builder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);
                if (builder.CustomPropertyTable.Contains(key))
                {
                    var result = TryDeserialize(builder.CustomPropertyTable[key] as string, out newSettings);
                    t.Commit();
                    return result;
                }
                else
                {
                    t.Commit();
                    newSettings = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Any exception, including one from null or malformed JSON, gives false. So does JSON that
        /// deserializes to null, such as the literal null.
        /// </summary>
        private static bool TryDeserialize(string json, out LabelSettings newSettings)
        {
            try
            {
                newSettings = JsonConvert.DeserializeObject<LabelSettings>(json);
                if (newSettings != null)
                {
                    return true;
                }
            }
            catch(Exception) { }
            newSettings = null;
            return false;
        }
    }
}
