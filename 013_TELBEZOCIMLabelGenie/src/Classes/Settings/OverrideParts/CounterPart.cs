/*
 * Represents a label part that prints a running number computed from a per-part counter.
 * CounterCustomization holds the filter, start, increment and decimals. Each CounterPart has a
 * Guid Instance that keys its count in the references passed to GetFieldText, and the result is
 * plain text rather than a field.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;

using Newtonsoft.Json;

using System;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class CounterPart : OverridePart
    {
        /// <summary>
        /// Counter settings. Clone copies the filter through its own Clone, so the copy does not
        /// share the original's filter.
        /// </summary>
        [JsonObject]
        [Obfuscation(Exclude = true, ApplyToMembers = true)]
        public class CounterCustomization : SettingsBase
        {
            [JsonProperty]
            public FilterSettings Filter { get; set; } = new FilterSettings();

            [JsonProperty]
            public double Start { get; set; } = 1;

            [JsonProperty]
            public double Increment { get; set; } = 1;

            /// <summary>
            /// The printed decimals are the larger of IncrementPrecision and StartPrecision.
            /// </summary>
            [JsonProperty]
            public int IncrementPrecision { get; internal set; }

            [JsonProperty]
            public int StartPrecision { get; internal set; }

            internal CounterCustomization Clone()
            {
                return new CounterCustomization
                {
                    Filter = Filter.Clone(),
                    Start = Start,
                    Increment = Increment,
                    IncrementPrecision = IncrementPrecision,
                    StartPrecision = StartPrecision
                };
            }
        }

        [JsonProperty]
        public CounterCustomization Customization { get; set; } = new CounterCustomization();

        public CounterPart()
        {
            // Each new part gets its own key; a deserialized part takes the saved Instance
            // instead, so its count lookup stays stable.
            Instance = Guid.NewGuid();
        }

        public override IOverridePartDefinition Definition => CounterPartDefinition.Instance;

        [JsonProperty]
        public Guid Instance { get; private set; }

        public override string GetDisplay()
        {
            // '+' is added only for non-negative increments, since a negative one brings its own
            // sign: Start 1 and Increment -0.5 show "|Count: 1-0.5|".
            return $"|Count: {Customization.Start}{(Customization.Increment >= 0 ? "+" : "")}{Customization.Increment}|";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
        {
            if (references.Counters.TryGetValue(Instance, out var count))
            {
                // Example: count 3, Start 1, Increment 2 and precisions 0 and 1 give 7, printed as
                // "7.0".
                var value = count * Customization.Increment + Customization.Start;
                return value.ToString("F" + Math.Max(Customization.IncrementPrecision, Customization.StartPrecision));
            }
            // A part with no counter entry prints this placeholder.
            return "######";
        }

        public override string GetPreview()
        {
            return GetDisplay();
        }
    }
}
