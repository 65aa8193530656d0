/*
 * Three grading types plus None; Parallel is the default value 0.
 */
namespace TELBEZO.CIM.AutoGrader
{
    public enum GradingTypeEnum
    {
        Parallel,
        Perpendicular,
        TemplateInsertion,
        None
    }
}
