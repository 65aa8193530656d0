namespace TELBEZO.CIM.AutoGrader
{
    public enum LinesToGradeEnum
    {
        CreateAndGradeNew,
        GradeExisting,
        GradeEnd,
        // Other names the view models and the engine use for CreateAndGradeNew.
        Create = CreateAndGradeNew,
        CreateNew = CreateAndGradeNew,
        CreateMultiple = CreateAndGradeNew
    }
}
