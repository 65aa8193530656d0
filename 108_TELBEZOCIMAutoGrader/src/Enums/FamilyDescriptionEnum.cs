/*
 * Chooses whether the description comes from the family name or is custom.
 */
namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum FamilyDescriptionEnum
    {
        FamilyNameDescription,
        CustomDescription
    }
}
