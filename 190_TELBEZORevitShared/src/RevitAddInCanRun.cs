/*
 * Contexts an add-in may run in; members start at one, so an unset zero value matches none.
 */
namespace TELBEZO.Revit.Shared
{
    public enum RevitAddInCanRun
    {
        InProjectDocument = 1, InFamilyDocument = 2, 
        WithoutDocument = 3,
    }
}
