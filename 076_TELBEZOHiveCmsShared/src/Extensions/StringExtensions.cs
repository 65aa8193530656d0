/*
 * Text helpers: one splits Pascal- or camel-cased text with spaces before capitals, and the other
 * deletes the first occurrence of a substring.
 */
using System.Text;

namespace TELBEZO.Hive.Cms.Shared.Extensions
{
    public static class StringExtensions
    {
        public static string AddSpacesToSentence(this string text, bool preserveAcronyms = true)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }

            var newText = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);
            for (var i = 1; i < text.Length; i++)
            {
                if (char.IsUpper(text[i]))
                {
                    // A space goes before a capital that follows any char other than a space or a
                    // capital. With preserveAcronyms, it also goes before the last capital of a
                    // run when a non-capital follows, so "PDFFile" gives "PDF File".
                    if ((text[i - 1] != ' ' && !char.IsUpper(text[i - 1])) || (preserveAcronyms && char.IsUpper(text[i - 1]) && i < text.Length - 1 && !char.IsUpper(text[i + 1])))
                    {
                        newText.Append(' ');
                    }
                }

                newText.Append(text[i]);
            }

            return newText.ToString();
        }

        public static string ReplaceFirstOccurrence(this string sourceString, string stringToReplace)
        {
            int place = sourceString.IndexOf(stringToReplace);
            if (place >= 0)
            {
                // The match is removed with nothing put in its place, and with no match the source
                // comes back unchanged.
                return sourceString.Remove(place, stringToReplace.Length);
            }
            return sourceString;
        }
    }
}
