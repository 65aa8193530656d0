namespace TELBEZO.CIM.EarthworkProcessor.Properties
{
    /// <summary>
    /// The add-in's resources (written from their callers; the texts are in Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager ResourceManager =
            new System.Resources.ResourceManager("TELBEZO.CIM.EarthworkProcessor.Properties.Resources", typeof(Resources).Assembly);

        internal static string RegionCreationWindow_2121 => ResourceManager.GetString(nameof(RegionCreationWindow_2121));
    }
}
