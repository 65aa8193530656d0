namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The new name of a view the rename task gives it, in the three parts the window's rename columns edit (each may
    /// hold property references, "&lt;...&gt;"). Written from the window's bindings.
    /// </summary>
    public partial class ViewFilter
    {
        public string Prefix { get; set; } = string.Empty;

        public string NewName { get; set; } = string.Empty;

        public string Suffix { get; set; } = string.Empty;
    }
}
