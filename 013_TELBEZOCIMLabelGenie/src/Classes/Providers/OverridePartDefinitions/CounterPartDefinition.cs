/*
 * A single shared definition for counter parts. It offers customization editing and creates a
 * fresh CounterPart each time.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class CounterPartDefinition : IOverridePartDefinition
    {
        /// <summary>
        /// A private constructor, so Instance is the only object of this type.
        /// </summary>
        private CounterPartDefinition() { }

        /// <summary>
        /// Neither property is assigned in this class, so both stay null on Instance.
        /// </summary>
        public DataSourceProvider Provider { get; }
        public string CounterName { get; }
        
        public static CounterPartDefinition Instance { get; } = new CounterPartDefinition();

        public EditBehavior EditBehavior => EditBehavior.Customization;

        public string DisplayName => "|Counter|";

        /// <summary>
        /// Settings are ignored, and every call returns a new, separate CounterPart.
        /// </summary>
        public OverridePart CreatePart(LabelSettings settings)
        {
            return new CounterPart();
        }
    }
}
