// The form's texts MainForm.cs reads as My.Resources (another name for the product's resources): they are kept in
// Strings.resx with the others.
namespace TELBEZO.RET.ParameterJammer.My
{
    internal static class Resources
    {
        internal static string Exit_Wizard => Strings.ResourceManager.GetString(nameof(Exit_Wizard));
        internal static string PostHandleActivity_Failure => Strings.ResourceManager.GetString(nameof(PostHandleActivity_Failure));
        internal static string Ready => Strings.ResourceManager.GetString(nameof(Ready));
        internal static string Some_Parts_of_This_Add_In_Are_Not_Installed_Correctly => Strings.ResourceManager.GetString(nameof(Some_Parts_of_This_Add_In_Are_Not_Installed_Correctly));
        internal static string Unhandled_AddInRevitCommand => Strings.ResourceManager.GetString(nameof(Unhandled_AddInRevitCommand));
        internal static string Working => Strings.ResourceManager.GetString(nameof(Working));
    }
}
