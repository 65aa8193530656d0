/*
 * Persists a reference to a named attribute of a data source provider and produces the field code
 * or text that shows it in a label. Name and ProviderName are the stored state. The provider and
 * the part definition are built lazily from them, or taken directly from a definition passed to
 * the second constructor. At output time the attribute's ObjectId is found through the part
 * references and wrapped in an object field.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Localization;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
	/// <summary>
	/// Without OptIn, public properties are serialized by default, so Provider and Definition rely
	/// on JsonIgnore to stay out of the JSON.
	/// </summary>
	[JsonObject]
	class AttributePart : OverridePart
	{
		//Properties
		[JsonProperty]
		public string Name { get; private set; }
		[JsonProperty]
		public string ProviderName { get; private set; }

		//Getter-Only Variables
		[JsonIgnore]
		private Lazy<DataSourceProvider> DataSourceProviderFactory
		{
			get { return dataSourceProviderFactory; }
		}
		[JsonIgnore]
		public DataSourceProvider Provider
		{
			get { return DataSourceProviderFactory.Value; }
		}
		[JsonIgnore]
		private Lazy<AttributePartDefinition> DefinitionFactory
		{
			get { return definitionFactory; }
		}

		//Ignored Variables
		private readonly Lazy<DataSourceProvider> dataSourceProviderFactory;
		private readonly Lazy<AttributePartDefinition> definitionFactory;


		//Constructors
		public AttributePart()
		{
			dataSourceProviderFactory = new Lazy<DataSourceProvider>(() => ProviderMapper.GetDataSourceProvider(ProviderName));
			// Reading Provider here resolves the provider lazy first, so ProviderName must already
			// be set by then.
			definitionFactory = new Lazy<AttributePartDefinition>(() => new AttributePartDefinition(Provider, Name));
		}
		/// <summary>
		/// Does not chain to the parameterless constructor: both lazies are assigned here and
		/// simply return the definition and its owner.
		/// </summary>
		public AttributePart(AttributePartDefinition definition)
		{
			Name = definition.GetAttributeName();
			ProviderName = definition.GetAssignableOwner().Name;
			dataSourceProviderFactory = new Lazy<DataSourceProvider>(() => definition.GetAssignableOwner());
			definitionFactory = new Lazy<AttributePartDefinition>(() => definition);
		}

		//Overrides
		[JsonIgnore]
		public override IOverridePartDefinition Definition
		{
			get { return DefinitionFactory.Value; }
		}
		public override string GetDisplay() => $"%ATTR|{ProviderName}.{Name}%";
		public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
		{
			ObjectId id = ObjectId.Null;

			// Makes two lookups: first the references for this provider, then the ObjectId stored
			// under the attribute Name. If either lookup misses, id remains ObjectId.Null.
			if (references.GetReferences().TryGetValue(Provider, out DataSourceReferences dataSourceRefs))
				dataSourceRefs.GetRequiredReferenceGenies().TryGetValue(Name, out id);

			string fullFieldString = $"%<\\_OB404 {id.OldIdPtr.ToInt64()}>%";

			// Live text is kept only when the reference lives in the writing database, the viewer
			// supports fields and raw creation is off.
			if (processInfo.LabelSettings.CreateFieldsRaw || id.Database != writeDb || !processInfo.GetViewer().SupportsFields)
				using (Field fld = new Field(fullFieldString))
				{
					// The field is evaluated before its string value is read, and the using block
					// disposes it afterwards.
					fld.Evaluate();
					return fld.GetStringValue();
				}
			else
				return fullFieldString;
		}
		public override string GetPreview() => GetDisplay();
		/// <summary>
		/// Only the provider this attribute belongs to needs to supply a reference. The comparison
		/// forces the provider lazy to resolve.
		/// </summary>
		public override bool NeedsReferenceFrom(DataSourceProvider provider) => provider.Equals(Provider);

		[JsonIgnore]
		public override PreprocessOverrideParts Classification
		{
			get { return PreprocessOverrideParts.Attribute; }
		}
	}
}
