namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The attribute rows of a part (its size ranges among them), as PartAttribute's range helpers filter them.
    /// </summary>
    public class StrList : System.Collections.Generic.List<PartAttribute>
    {
    }
}
