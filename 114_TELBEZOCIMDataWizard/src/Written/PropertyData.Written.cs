namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the callers read of a property besides its value (written from them).</summary>
    partial class PropertyData
    {
        /// <summary>An attribute shown on its block (a hidden one is not copied to the legend's block).</summary>
        internal bool IsVisible { get; set; } = true;

        /// <summary>A number shown with fixed decimals: a measured one; one made from an int (a count) is shown whole.</summary>
        internal bool FlagIsSetFix() => IsDouble() && ShouldExport;
    }
}
