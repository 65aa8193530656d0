/*
 * Edit modes an override part definition can report: none, text or customization.
 */
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
	internal enum EditBehavior
	{
		None,
		Text,
		Customization
	}
}
