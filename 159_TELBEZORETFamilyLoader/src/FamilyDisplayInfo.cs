namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>A family as listed for the user: its name, its category (display and enum names) and its id.</summary>
    internal class FamilyDisplayInfo
    {
        internal FamilyDisplayInfo(string name, string categoryDisplayName, string categoryEnumName, int id)
        {
            Name = name;
            CategoryDisplayName = categoryDisplayName;
            CategoryEnumName = categoryEnumName;
            Id = id;
        }

        public string Name { get; }

        public string CategoryDisplayName { get; }

        public string CategoryEnumName { get; }

        public int Id { get; }
    }
}
