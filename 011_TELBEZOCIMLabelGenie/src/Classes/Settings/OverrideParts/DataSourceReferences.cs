/*
 * Holds the reference tables that one data source provider fills in for one anchor object. The
 * constructor creates four empty dictionaries, stores the provider and the anchor, and then hands
 * itself to the provider's SetDataSourceReference. The provider therefore fills the tables through
 * the getters while the object is still being built. The getters return the live dictionaries
 * rather than copies, so anything a caller adds or removes is seen by every other holder.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    internal class DataSourceReferences
    {
        private readonly DataSourceProvider _DataSourceProvider;
        private readonly ObjectId _AnchorObjectId;
        /// <summary>
        /// Keyed by string to an ObjectId in the drawing database, unlike the string-to-string
        /// tables below.
        /// </summary>
        private readonly Dictionary<string, ObjectId> _RecordReferences;
        private readonly Dictionary<string, string> _TableReferences;
        private readonly Dictionary<string, Dictionary<string, string>> _RelatedRecordReferences;

        /// <summary>
        /// First key is a table name, second a field name, value the field text; PropertySetPart
        /// reads a value as [TableName][Name].
        /// </summary>
        private readonly
            Dictionary<string,
                Dictionary<string, string>> _RelatedTableReferences;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSourceReferences(
            Database database,
            Transaction transaction,
            DataSourceProvider dataSourceProvider,
            ObjectId anchorObjectId,
            PreprocessOverrideParts preprocessClassification
        )
        {
            // Every field is assigned before the provider call, because that call receives this
            // instance while the constructor is still running.
            _RecordReferences = new Dictionary<string, ObjectId>();
            _TableReferences = new Dictionary<string, string>();
            _RelatedRecordReferences = new Dictionary<string, Dictionary<string, string>>();
            _RelatedTableReferences = new Dictionary<string, Dictionary<string, string>>();
            _DataSourceProvider = dataSourceProvider;
            _AnchorObjectId = anchorObjectId;

            var source = GetProvider();
            // With a null provider nothing is filled and all four tables stay empty.
            source?.SetDataSourceReference(database, transaction, this, preprocessClassification);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSourceProvider GetProvider()
        {
            return _DataSourceProvider;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId GetAnchorObjectId()
        {
            return _AnchorObjectId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, ObjectId> GetRecordReferences()
        {
            return _RecordReferences;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> GetTableReferences()
        {
            return _TableReferences;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, Dictionary<string, string>> GetRelatedRecordReferences()
        {
            return _RelatedRecordReferences;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, Dictionary<string, string>> GetRelatedTableReferences()
        {
            return _RelatedTableReferences;
        }
    }
}
