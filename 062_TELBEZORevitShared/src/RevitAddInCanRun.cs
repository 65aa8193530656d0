namespace TELBEZO.Revit.Shared
{
    public enum RevitAddInCanRun
    {
        /// <summary>
        /// Values start at 1, so a zero or default value matches no member and means no allowed
        /// context.
        /// </summary>
        InProjectDocument = 1,
        InFamilyDocument = 2,
        WithoutDocument = 3,
    }
}
