/*
 * Kinds of document, with Unknown at -1 so Project is 0 and FamilyTemplate is 3.
 */
using System.Windows.Forms;

namespace TELBEZO.Revit.FileReader
{
    public enum DocumentType
    {
        Unknown = -1,
        Project,
        Family,
        ProjectTemplate,
        FamilyTemplate
    }
}
