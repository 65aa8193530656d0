namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Property names the earthwork set wrapper raises and listens for, and the texts it shows (written from its
    /// callers).
    /// </summary>
    internal static class ModelPropertyNames
    {
        internal const string RegionCut = "Cut";
        internal const string RegionFill = "Fill";
        internal const string RegionNet = "Net";
        internal const string RegionArea = "Area";
        internal const string RegionStrippingVolume = "StrippingVolume";
        internal const string IsProposedSurfaceHasData = "IsProposedSurfaceHasData";
        internal const string IsProposedSurfaceOverlap = "IsProposedSurfaceOverlap";
        internal const string IsExistingSurfaceHasData = "IsExistingSurfaceHasData";
        internal const string IsExistingSurfaceOverlap = "IsExistingSurfaceOverlap";
        internal const string ForceUpdateESCutFillNet = "ForceUpdateESCutFillNet";

        /// <summary>The placeholder of a volume that is not calculated (RegionWrapper.ClearResult writes it).</summary>
        internal const string EmptyString = "---";

        internal const string ValidationAlreadyExistDataStatus = "An earthwork set with this name already exists.";
    }
}
