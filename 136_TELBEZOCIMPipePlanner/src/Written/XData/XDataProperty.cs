namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A named value the planner keeps on a part beside its own fields (an attribute of the part).
    /// </summary>
    public class XDataProperty
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
