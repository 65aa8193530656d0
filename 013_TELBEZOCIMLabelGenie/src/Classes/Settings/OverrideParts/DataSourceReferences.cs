using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Enums;
using Autodesk.Aec.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    /// <summary>
    /// Built once per provider and location; the constructor fills the value dictionaries through
    /// the provider.
    /// </summary>
    internal class DataSourceReferences
    {
        public DataSourceReferences(Database db, Transaction trans, DataSourceProvider provider, ObjectId id, PreprocessOverrideParts preprocessTypes)
        {
            Provider = provider;
            Id = id;
            
            // With a null provider the dictionaries stay empty; PartReferences later drops such
            // entries.
            Provider?.SetDataSourceReference(db, trans, this, preprocessTypes);
        }

        /// <summary>
        ///  The Provider this is for.
        /// </summary>
        public DataSourceProvider Provider { get; }

        /// <summary>
        ///  The id that was in context when parsed.
        /// </summary>
        public ObjectId Id { get; }

        /// <summary>
        ///  The dictionary of Attribute Value by Attribute Reference for this reference
        /// </summary>
        public Dictionary<string, ObjectId> AttributeReferences { get; } = new Dictionary<string, ObjectId>();

        /// <summary>
        ///  The Dictionary of User Defined Parameter value for this reference
        /// </summary>
        public Dictionary<string, string> UdpReferences { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Keyed first by table name and then by field name, the same shape PropertySetPart reads.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ODataReferences { get; } = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, Dictionary<string, string>> PropertySetReferences { get; } = new Dictionary<string, Dictionary<string, string>>();
    }
}
