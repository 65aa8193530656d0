/*
 * Provides the single definition of a label's counter value, reached through Instance.
 * ToOverridePart ignores the settings and returns a fresh CounterPart each call. EditBehavior is
 * Customization, so the part is editable.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class CounterPartDefinition : IOverridePartDefinition
    {
        private static readonly CounterPartDefinition INSTANCE = new CounterPartDefinition();
        public static CounterPartDefinition Instance => INSTANCE;
        
        /// <summary>
        /// Neither field is ever assigned, so DataSource and Property always return null.
        /// </summary>
        readonly DataSourceProvider _dataSource;
        readonly string _property;

        public DataSourceProvider DataSource => _dataSource;
        public string Property => _property;
        public EditBehavior EditBehavior => EditBehavior.Customization;
        public string DisplayName
        {
            get
            {
                return $"Counter Value";
            }
        }
        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        private CounterPartDefinition()
        {
            
        }
        public OverridePart ToOverridePart(Settings.LabelSettings settings)
        {
            return new CounterPart();
        }
    }
}
