/*
 * Two ways to describe a family: its family name, or custom text.
 */
using System.Windows;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum FamilyDescriptionEnum
    {
        FamilyNameDescription,
        CustomDescription,
    }
}
