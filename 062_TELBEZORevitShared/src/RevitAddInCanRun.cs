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
        // The names 026 (BIM Automation) gives these: a project, a project or the family editor, a project with open views.
        InProject = InProjectDocument,
        InProjectOrFamilyEditor = InFamilyDocument,
        InProjectWithOpenViews = InProjectDocument,
    }
}
