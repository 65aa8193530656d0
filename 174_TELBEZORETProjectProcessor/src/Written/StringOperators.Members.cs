namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The matches the filters call under names StringOperators.cs doesn't hold: each is its wildcard match
    /// (IsMatch: '*' any run, '?' one character, the whole text); EndsWith matches the end of the text.
    /// </summary>
    internal static partial class StringOperators
    {
        internal static bool IsLike(this string a, string b, bool matchCase = false) => IsMatch(a, b, matchCase);

        internal static bool Like(string a, string b, bool matchCase) => IsMatch(a, b, matchCase);

        internal static bool NamesMatch(string a, string b, bool matchCase) => IsMatch(a, b, matchCase);

        internal static bool EndsWith(string a, string b, bool matchCase) => IsMatch(a, "*" + b, matchCase);
    }
}
