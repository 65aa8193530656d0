/*
 * Describes an override part drawn from a property set value, keyed by provider, data type and
 * name. These parts are not editable in place (EditBehavior.None). CreatePart hands this
 * definition to a new PropertySetPart. Equality over provider, data type and name lets definitions
 * be compared or used as keys.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.Util.LoggingTools;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class PropertySetPartDefinition : IOverridePartDefinition
    {
        private readonly DataSourceProvider _dataSourceProvider;
        private readonly string _dataType;
        private readonly string _name;

        /// <summary>
        /// Arguments are stored as given, with no null checks; DisplayName later dereferences the
        /// provider.
        /// </summary>
        public PropertySetPartDefinition(DataSourceProvider dataSourceProvider,
            string dataType,
            string name)
        {
            this._dataSourceProvider = dataSourceProvider;
            this._dataType = dataType;
            this._name = name;
        }


        public DataSourceProvider DataSourceProvider => _dataSourceProvider;

        public string DataType => _dataType;

        public string Name => _name;

        public EditBehavior EditBehavior => EditBehavior.None;

        /// <summary>
        /// For provider name "P", data type "T" and name "N" this yields "[P.T.{N}]".
        /// </summary>
        public string DisplayName => "[" + DataSourceProvider.Name + "." + DataType + ".{" +
                                     Name + "}]";

        /// <summary>
        /// The label settings are not used; the new part only holds a reference back to this
        /// definition.
        /// </summary>
        public OverridePart CreatePart(LabelSettings labelSettings)
        {
            return new PropertySetPart(this);
        }

        #region "Standard Interface Implementation"

        public override bool Equals(object o)
        {
            if (!(o is PropertySetPartDefinition other)) return false;
            // Providers are compared with ==, while name and data type use string value equality.
            return this.DataSourceProvider == other.DataSourceProvider &&
                   this.Name == other.Name &&
                   this.DataType == other.DataType;
        }

        public override int GetHashCode()
        {
            // Only data type and name feed the hash, so definitions that differ only by provider
            // share a hash, though Equals still tells them apart.
            var hashCode = 1986498498;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.DataType);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
            return hashCode;
        }

        #endregion
    }
}
