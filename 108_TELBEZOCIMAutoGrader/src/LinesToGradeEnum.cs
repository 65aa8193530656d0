namespace TELBEZO.CIM.AutoGrader
{
    public enum LinesToGradeEnum
    {
        CreateAndGradeNew,
        GradeExisting,
    }
}
