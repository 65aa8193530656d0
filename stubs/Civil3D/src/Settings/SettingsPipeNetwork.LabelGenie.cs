// Stand-in for Autodesk.Civil.Settings.SettingsPipeNetwork: the default label styles of pipes and structures (LabelGenie).
namespace Autodesk.Civil.Settings
{
    public partial class SettingsPipeNetwork
    {
        public SettingsStyles Styles { get; } = new SettingsStyles();

        public class SettingsStyles
        {
            public PropertyObjectId PipePlanLabelStyleId { get; } = new PropertyObjectId();
            public PropertyObjectId PipeProfileLabelStyleId { get; } = new PropertyObjectId();
            public PropertyObjectId PipeSectionLabelStyleId { get; } = new PropertyObjectId();
            public PropertyObjectId StructurePlanLabelStyleId { get; } = new PropertyObjectId();
            public PropertyObjectId StructureProfileLabelStyleId { get; } = new PropertyObjectId();
            public PropertyObjectId StructureSectionLabelStyleId { get; } = new PropertyObjectId();
        }
    }
}
