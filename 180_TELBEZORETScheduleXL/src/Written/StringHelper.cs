namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// The hidden-string accessor the product's files call: the texts are not in the tree, so each id gives a
    /// stand-in text made from the id alone ("1552").
    /// </summary>
    internal static class StringHelper
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
