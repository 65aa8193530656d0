/*
 * Describes an override part tied to one named value of a data source provider, with no data type,
 * unlike the property set variant. Parts are not editable in place. CreatePart wraps this
 * definition in a UdpPart. Equals and GetHashCode both cover provider and name, so the definitions
 * can act as dictionary or set keys.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.Util.LoggingTools;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class UdpPartDefinition : IOverridePartDefinition
    {
        private readonly DataSourceProvider _dataSourceProvider;
        private readonly string _name;

        /// <summary>
        /// Stored without validation; a null provider would make DisplayName throw.
        /// </summary>
        public UdpPartDefinition(DataSourceProvider dataSourceProvider,
            string name)
        {
            this._dataSourceProvider = dataSourceProvider;
            this._name = name;
        }


        public DataSourceProvider DataSourceProvider => _dataSourceProvider;

        public string Name => _name;

        public EditBehavior EditBehavior => EditBehavior.None;

        /// <summary>
        /// For provider name "P" and name "N" this yields "[P.{N}]".
        /// </summary>
        public string DisplayName => "[" + DataSourceProvider.Name + ".{" +
                                     Name + "}]";

        /// <summary>
        /// Label settings are not used; the part keeps a reference to this definition.
        /// </summary>
        public OverridePart CreatePart(LabelSettings labelSettings)
        {
            return new UdpPart(this);
        }

        #region "Standard Interface Implementation"

        public override bool Equals(object o)
        {
            if (!(o is UdpPartDefinition other)) return false;
            // The provider is compared with ==, and the name by string value.
            return this.DataSourceProvider == other.DataSourceProvider &&
                   this.Name == other.Name;
        }

        public override int GetHashCode()
        {
            var hashCode = -631543230;
            // The provider goes into the hash through the default equality comparer, so
            // definitions with the same name from different providers usually get different
            // hashes.
            hashCode = hashCode * -1521134295 +
                       EqualityComparer<DataSourceProvider>.Default.GetHashCode(this.DataSourceProvider);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
            return hashCode;
        }
        #endregion
    }
}
