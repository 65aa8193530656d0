using System.Globalization;
using System.Linq;

namespace TELBEZO.RET.Renumbering
{
  /// <summary>
  /// Width-keeping sequence helpers the element, grid, door and viewport numbering call (the file of
  /// that version is missing; written from those callers).
  /// </summary>
  internal partial class StringFunctions
  {
    /// <summary>Width of a number as typed, e.g. 3 for "007".</summary>
    internal static int GetSequenceLength(string value) => string.IsNullOrEmpty(value) ? 0 : value.Length;

    /// <summary>The number padded with zeros to the width, e.g. 8 and 3 give "008"; a wider number is kept whole.</summary>
    internal static string IntToString(int value, int length) => value.ToString(CultureInfo.InvariantCulture).PadLeft(length, '0');

    /// <summary>The trailing digits, e.g. "09" for "A09".</summary>
    internal static string GetEndOfSequenceNumberAsString(string value)
    {
      string text = value ?? string.Empty;
      int start = text.Length;
      while (start > 0 && char.IsDigit(text[start - 1])) start--;
      return text.Substring(start);
    }

    /// <summary>What stands before the trailing digits, e.g. "A" for "A09" and "09".</summary>
    internal static string GetPrefix(string value, string endNumber) => value.Substring(0, value.Length - endNumber.Length);

    internal static bool EndsWithNumber(string value) => !string.IsNullOrEmpty(value) && char.IsDigit(value[value.Length - 1]);

    internal static bool IsAllChar(string value) => !string.IsNullOrEmpty(value) && value.All(char.IsLetter);
  }
}
