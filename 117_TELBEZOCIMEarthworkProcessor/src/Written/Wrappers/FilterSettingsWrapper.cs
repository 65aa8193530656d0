namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    /// <summary>
    /// Wraps an earthwork set's filter settings (written from its callers, in the shape of AutoGrader's
    /// FilterSettingsWrapper, which wraps another FilterSettings).
    /// </summary>
    internal class FilterSettingsWrapper : ModelWrapper<Models.FilterSettings>
    {
        public FilterSettingsWrapper(Models.FilterSettings model) : base(model)
        {
        }

        /// <summary>
        /// A detached deep copy of the wrapped settings.
        /// </summary>
        internal Models.FilterSettings Clone() => Model.Clone();
    }
}
