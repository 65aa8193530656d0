namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>What an imported linetype's check gives it (written from LinetypeManager's and the import list's use).</summary>
    partial class ImportedLinetype
    {
        /// <summary>New to the target: it is added.</summary>
        internal const string STATUS_ADD_NEW = "Add";
        /// <summary>The target has one of that name: it is replaced.</summary>
        internal const string STATUS_CORRECT_EXISTING = "Replace";
        /// <summary>Not ticked: it is left out.</summary>
        internal const string STATUS_CANCELLED = "Skip";
    }
}
