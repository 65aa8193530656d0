/*
 * Wraps an override part definition for binding, exposing the definition and its display name as
 * Property. A Wrap extension turns any definition into a wrapper inline.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal partial class OverridePartDefinitionWrapper : CivilViewModelBase
    {
        private readonly IOverridePartDefinition _definition;

        public IOverridePartDefinition Definition { get { return _definition; } }

        public string Property { get { return Definition.DisplayName; } }
    }

    internal static class OverridePartDefinitionExtensions
    {
        public static OverridePartDefinitionWrapper Wrap(this IOverridePartDefinition partDef)
        {
            return new OverridePartDefinitionWrapper(partDef);
        }
    }
}
