/*
 * Wraps an override part definition so the UI can bind its display name through a property named
 * Property, and adds a Wrap extension to create the wrapper.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
	internal class OverridePartDefinitionWrapper : CivilViewModelBase
	{
		public OverridePartDefinitionWrapper(IOverridePartDefinition partDefinition) : base(Commands.CivilAddIn, "Override Part Definition")
		{
			this.PartDefinition = partDefinition;
		}

		public IOverridePartDefinition PartDefinition { get; }
		/// <summary>
		/// Read through on each access, so it reflects the definition's current DisplayName.
		/// </summary>
		public string Property => this.PartDefinition.DisplayName;
	}

	internal static class OverridePartDefinitionExtensions
	{
		public static OverridePartDefinitionWrapper Wrap(this IOverridePartDefinition partDef)
		{
			return new OverridePartDefinitionWrapper(partDef);
		}
	}
}
