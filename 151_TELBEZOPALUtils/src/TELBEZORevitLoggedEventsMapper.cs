namespace TELBEZO.PAL.Utils
{
    /// <summary>
    /// Codes of the logged Revit element changes.
    /// </summary>
    public static class TELBEZORevitLoggedEventsMapper
    {
        /// <summary>What happened to a logged element; stored as its number.</summary>
        public enum ElemActionType
        {
            Added,
            Deleted,
            Modified,
        }
    }
}
