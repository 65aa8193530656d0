/*
 * Stores a reference to one property of a data source owner and renders it as field code for
 * labels. Only Name, Owner and Customization are persisted. The provider, the definition and the
 * display name are resolved lazily from those values on first use, so they must be set before any
 * of them is read. GetFieldText combines the reference, the property name and the format into
 * field code, then returns either that code or its evaluated text.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Localization;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
	/// <summary>
	/// With OptIn, only members marked JsonProperty are written, which keeps the lazy members out
	/// of the JSON.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	class AcadFieldPart : OverridePart
	{
		//Properties
		[JsonProperty]
		public string Name { get; private set; }
		[JsonProperty]
		public string Owner { get; private set; }
		[JsonProperty]
		public AcadFieldCustomization Customization { get; private set; }

		//Getter-Only Variables
		[JsonIgnore]
		private Lazy<string> DisplayName
		{
			get { return displayName; }
		}
		[JsonIgnore]
		private Lazy<DataSourceProvider> DataSourceProvider
		{
			get { return dataSourceProvider; }
		}
		[JsonIgnore]
		private Lazy<AcadFieldDefinition> DefinitionFactory
		{
			get { return definitionFactory; }
		}

		//Ignored Variables
		private readonly Lazy<string> displayName;
		private readonly Lazy<DataSourceProvider> dataSourceProvider;
		private readonly Lazy<AcadFieldDefinition> definitionFactory;


		//Constructors
		public AcadFieldPart()
		{
			Customization = new AcadFieldCustomization();
			dataSourceProvider = new Lazy<DataSourceProvider>(() => ProviderMapper.GetDataSourceProvider(Owner));
			// Picks the first definition from the owner's provider whose Property equals Name. It
			// is null when nothing matches, and the display-name fallback handles that case.
			definitionFactory = new Lazy<AcadFieldDefinition>(() => DataSourceProvider.Value.GetAcadFieldDefinitions().OfType<AcadFieldDefinition>().FirstOrDefault(afd => afd.Property == Name));
			// Falls back in order: the definition's display name, then Name, then a fixed
			// placeholder. For example, with no matching definition and Name "Area", the display
			// name is "Area".
			displayName = new Lazy<string>(() => DefinitionFactory.Value?.GetDisplayName() ?? Name ?? "No_Name_Found");
		}
		public AcadFieldPart(AcadFieldDefinition def) : this()
		{
			Name = def.Property;
			Owner = def.GetAssignableOwner().Name;
			// Replaces the lookup set by this(), so the given definition is used directly instead
			// of being searched for.
			definitionFactory = new Lazy<AcadFieldDefinition>(() => def);
		}

		//Implements OverridePart
		[JsonIgnore]
		public override IOverridePartDefinition Definition
		{
			get { return DefinitionFactory.Value; }
		}
		public override string GetDisplay() => $"=\"{Owner}\".{DisplayName.Value}.Formatted";
		public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
		{
			// When the references hold nothing for this part's provider, id stays ObjectId.Null.
			ObjectId id = references.GetReferences().TryGetValue(DataSourceProvider.Value, out DataSourceReferences dataSourceRefs) ? dataSourceRefs.GetReference() : ObjectId.Null;
			string fullFieldString = $"%<\\_OB404 {id.OldIdPtr.ToInt64()}>%<\\AcObjProp Object({"%<\\_OBJPROP 0>%"}).{Name} Format({Customization.GetFormattingString(DefinitionFactory.Value)}) \\f \"%lu2\">%";

			// Turns the field code into static text when raw creation is on, when the reference
			// belongs to another database, or when the viewer lacks field support.
			if (processInfo.LabelSettings.CreateFieldsRaw || id.Database != writeDb || !processInfo.GetViewer().SupportsFields)
				using (Field fld = new Field(fullFieldString))
				{
					fld.Evaluate();
					return fld.GetStringValue();
				}
			else
				return fullFieldString;
		}
		public override string GetPreview() => $"=<{GetDisplay()}>";
	}
}
