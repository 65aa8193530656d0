// Stand-in for Autodesk.Civil.Settings.SettingsObjectLayer: the layer one kind of Civil object is made on, its
// name modifier and whether it is locked.
namespace Autodesk.Civil.Settings
{
    public partial class SettingsObjectLayer
    {
        public SettingsObjectLayerType ObjectType { get; set; }
        public string LayerName { get; set; } = "0";
        public ObjectLayerModifierType Modifier { get; set; }
        public string ModifierValue { get; set; } = string.Empty;
        public bool Locked { get; set; }
    }
}
