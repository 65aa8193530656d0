/*
 * Describes a kind of override part by its display name and edit mode, and builds the part from
 * label settings.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
	internal interface IOverridePartDefinition
	{
		EditBehavior EditBehavior { get; }

		OverridePart CreatePart(LabelSettings settings);

		string DisplayName { get; }
	}
}
