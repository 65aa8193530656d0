// ParameterFunctions' project and shared parameter creation for a column added from the spreadsheet window (group
// 21c): the pieces' own creation (a definition of the chosen type; a shared parameters file's definition by name),
// with the Revit application the command runs in.
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterFunctions
    {
        internal static void CreateProjectParameter(string name, Category category, ParameterType type, BuiltInParameterGroup group, bool isInstance, Document document, Transaction transaction)
            => CreateNewProjectSharedParameter(name, category, type, group, isInstance, document, Common.GetTELBEZORevitApplication().Application.Application, transaction);

        internal static void BindSharedParameter(string name, Category category, BuiltInParameterGroup group, bool isInstance, Document document, Transaction transaction)
            => CreateNewProjectSharedParameter(name, category, group, isInstance, document, Common.GetTELBEZORevitApplication().Application.Application, transaction);
    }
}
