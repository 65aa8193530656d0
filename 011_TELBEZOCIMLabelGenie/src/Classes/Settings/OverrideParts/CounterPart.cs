/*
 * Produces a numbered value for a label from a counter whose position is supplied per instance
 * through the references. Each counter is keyed by its own Guid, so several counters keep separate
 * positions. Start, step, precisions and a filter live in a cloneable customization object.
 */
using System;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    internal class CounterPart : OverridePart
    {
        public override IOverridePartDefinition Definition => CounterPartDefinition.Instance;

        [JsonProperty]
        public Guid Instance { get; private set; }

        [JsonProperty]
        public CounterCustomization Customization { get; set; }

        public CounterPart()
        {
            Customization = new CounterCustomization();
            // A new counter gets a fresh Guid, and when the part is loaded from JSON the stored
            // value replaces it. That keeps the key that CounterInstances is looked up by.
            Instance = Guid.NewGuid();
        }
        #region overrides

        public override string GetDisplay()
        {
            // For Start 1 and Increment 2 this shows "Counter: 1, increment by 2"; a negative step
            // drops the wording and shows the number right after the start.
            return $"Counter: {Customization.Start}{(Customization.Increment >= 0 ? ", increment by " : "")}{Customization.Increment}";
        }

        public override string GetFieldText(Autodesk.AutoCAD.DatabaseServices.Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            if (references.CounterInstances.TryGetValue(Instance, out long index))
            {
                // The value is Start plus index steps, so index 3 with Increment 2 and Start 1
                // gives 7.
                double counter = (index * Customization.Increment) + Customization.Start;
                // The number of decimal places is the larger of the two precisions, so
                // StartPrecision 0 and IncrementPrecision 2 format 7 as 7.00.
                return counter.ToString("F" + Math.Max(Customization.IncrementPrecision, Customization.StartPrecision).ToString());
            }

            // This placeholder text is returned when no index was recorded for this Instance.
            string dataSourceReferenceNotSupported = "*\"Data Source References Not Supported\"*";

            return dataSourceReferenceNotSupported;
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }
        #endregion

        [JsonObject]
        public class CounterCustomization : SettingsBase
        {
            [JsonProperty]
            public FilterSettings Filter { get; set; }

            [JsonProperty]
            public double Start { get; set; }

            [JsonProperty]
            public double Increment { get; set; }

            [JsonProperty]
            public int IncrementPrecision { get; internal set; }

            [JsonProperty]
            public int StartPrecision { get; internal set; }

            /// <summary>
            /// With these defaults the counter gives 1, 2, 3 and so on, with zero decimal places.
            /// </summary>
            public CounterCustomization()
            {
                Filter = new FilterSettings();
                Start = 1;
                Increment = 1;
            }

            /// <summary>
            /// Filter.Clone is called rather than sharing the filter reference between the original
            /// and the copy.
            /// </summary>
            internal CounterCustomization Clone()
            {
                CounterCustomization counterCustomization = new CounterCustomization
                {
                    Filter = this.Filter.Clone(),
                    Start = this.Start,
                    Increment = this.Increment,
                    IncrementPrecision = this.IncrementPrecision,
                    StartPrecision = this.StartPrecision
                };
                return counterCustomization;
            }
        }
    }
}
