/*
 * Two curve methods: mid-ordinate, which is the default value 0, or distance.
 */
namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum CurveMethodSelectionEnum
    {
        MidOrdinate,
        Distance
    }
}
