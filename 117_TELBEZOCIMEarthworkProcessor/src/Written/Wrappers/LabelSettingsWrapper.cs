namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    /// <summary>
    /// Wraps the label settings the options window edits (written from its caller).
    /// </summary>
    internal class LabelSettingsWrapper : ModelWrapper<Models.LabelSettings>
    {
        public LabelSettingsWrapper(Models.LabelSettings model) : base(model)
        {
        }
    }
}
