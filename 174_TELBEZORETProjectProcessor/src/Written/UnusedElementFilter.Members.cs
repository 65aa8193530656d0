namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The kind of unused elements the filter finds, as the window sets it and the filter's label reads it (FilterKind
    /// under its public name, so that batch settings keep it).
    /// </summary>
    public partial class UnusedElementFilter
    {
        public FilterType FilterType
        {
            get => FilterKind;
            set => FilterKind = value;
        }
    }
}
