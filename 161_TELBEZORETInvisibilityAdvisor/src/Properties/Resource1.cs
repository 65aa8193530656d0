namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// The view-name texts IAView reads; their values are in Properties/Resources.resx.
    /// </summary>
    internal static class Resource1
    {
        internal static string txtViewName => Properties.Resources.ResourceManager.GetString("txtViewName");

        internal static string txtActiveView => Properties.Resources.ResourceManager.GetString("txtActiveView");
    }

    /// <summary>
    /// The view-type names, the warning check box text and the help picture that InvisibilityHelper reads.
    /// </summary>
    internal static class Resources1
    {
        internal static string _3DViewDisplay => Properties.Resources.ResourceManager.GetString("_3DViewDisplay");

        internal static string floorPlan => Properties.Resources.ResourceManager.GetString("floorPlan");

        internal static string ceilingPlanDisplay => Properties.Resources.ResourceManager.GetString("ceilingPlanDisplay");

        internal static string warningCheckboxText => Properties.Resources.ResourceManager.GetString("warningCheckboxText");

        /// <summary>The help picture is not in the tree: a blank placeholder.</summary>
        internal static System.Drawing.Image stillHelpImage => new System.Drawing.Bitmap(400, 300);
    }
}
