namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// Where a search looks for elements. Stored in a selection set as its number, so the numbers stay fixed; the
    /// scope combo lists them in this order, the whole project first.
    /// </summary>
    public enum SelectionScope
    {
        Project = 0,
        ActiveView = 1,
        CurrentSelection = 2,
    }

    /// <summary>What a new search starts from: a category, or a saved parameter filter of the document.</summary>
    public enum SelectionBy
    {
        Category = 0,
        Parameter = 1,
    }

    /// <summary>
    /// How a parameter's value is compared with the search value; stored in a selection set as its number. Invalid
    /// (no operator chosen) is -1, so zero is a real choice.
    /// </summary>
    public enum ComparisonOperator
    {
        Invalid = -1,
        Equal = 0,
        DoesNotEqual = 1,
        Contains = 2,
        DoesNotContain = 3,
        GreaterThan = 4,
        GreaterThanOrEqualTo = 5,
        LessThan = 6,
        LessThanOrEqualTo = 7,
        BeginsWith = 8,
        DoesNotBeginWith = 9,
        EndsWith = 10,
        DoesNotEndWith = 11,
    }
}
