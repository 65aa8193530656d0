// The constructor ParameterFunctions.GetParameter throws DuplicateFamilyParameterException with.
namespace TELBEZO.Revit.FamilyUtils
{
    public partial class DuplicateFamilyParameterException
    {
        public DuplicateFamilyParameterException(string duplicateParameterName)
            : this(duplicateParameterName, "More than one family parameter is named " + duplicateParameterName + ".")
        {
        }
    }
}
