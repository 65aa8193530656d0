/*
 * Provides the string helpers the renumbering uses to classify number formats and produce the next
 * value. Regex checks classify a value, a digit group can be split off from a prefix, and letter
 * sequences advance with carry. GetLengthOfZeros and StringForWithZeros work as a pair: the first
 * measures how many leading zeros the incremented value needs, and the second pads it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace TELBEZO.RET.Renumbering
{
  using System.Runtime.CompilerServices;

  internal partial class StringFunctions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsNumeric(string value)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        return false;
      }

      Regex r = new Regex(EncodedStrings.Get(7030));
      return r.IsMatch(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsNumericSequence(string value)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        return false;
      }

      Regex r = new Regex(EncodedStrings.Get(7062), RegexOptions.Compiled | RegexOptions.CultureInvariant);
      return r.IsMatch(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsLetterValue(string value)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        return false;
      }

      Regex r = new Regex(EncodedStrings.Get(7078));
      return r.IsMatch(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetPrefixNumbers(string value)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        // The value itself is passed as the exception's parameter name.
        throw new ArgumentNullException(value);
      }

      // This check runs first so that Groups[1] below comes from a successful match of the same
      // pattern IsNumericSequence uses.
      if (!IsNumericSequence(value))
      {
        throw new Exception(EncodedStrings.Get(7104));
      }

      Regex r = new Regex(EncodedStrings.Get(7062), RegexOptions.Compiled | RegexOptions.CultureInvariant);
      return r.Match(value).Groups[1].Value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string RemovePrefixNumbers(string value, string regex)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        throw new ArgumentNullException(value);
      }

      // The second argument is treated as a regex pattern and every match is removed, so "A1B1"
      // with "1" gives "AB".
      return Regex.Replace(value, regex, string.Empty);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string NextString(string value, bool isSequenceAll = false)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        // Empty input starts a new sequence at this value, which is also the value a carry appends
        // further down.
        return EncodedStrings.Get(2550);
      }

      string currentValue = value.ToUpper(CultureInfo.InvariantCulture);
      // This branch runs only when isSequenceAll is true, the value has more than one character,
      // and all characters agree ignoring case. Each character then rises by one code point, so
      // "BB" becomes "CC".
      if (value.Length > 1 && currentValue.ToCharArray().Distinct().Count() == 1 && isSequenceAll)
      {
        StringBuilder sb = new StringBuilder();

        if (currentValue.Contains('Z'))
        {
          // A run of Z is reset: uppercase Z becomes 'A' and anything else, such as lowercase z,
          // becomes 'a'. One more character is then appended, so the run grows by one.
          value = new string(value.Select(ch => ch == 'Z' ? 'A' : 'a').ToArray());

          if (value.Substring(value.Length - 1) == EncodedStrings.Get(2550))
          {
            value += EncodedStrings.Get(2550);
            return value;
          }

          value += EncodedStrings.Get(7138);
          return value;
        }

        for (int i = 0; i < value.Length; i++)
        {
          char val = (char)((int)value[i] + 1);
          sb.Append(val);
        }

        return sb.ToString();
      }

      Char lastChar = value[value.Length - 1];
      String restOfString = value.Substring(0, value.Length - 1);

      // Carry: when the last character is z, Z or not a letter, the rest is advanced recursively
      // with isSequenceAll false and the start value is appended. For example, "AZ" becomes
      // NextString("A") followed by that value.
      if (lastChar == 'z' || lastChar == 'Z' || !Char.IsLetter(lastChar))
      {
        return NextString(restOfString) + EncodedStrings.Get(2550);
      }
      lastChar++;
      string preFinal = restOfString + lastChar.ToString();
      // Omitted characters come from a comma-separated setting, trimmed and compared
      // case-sensitively. A hit recurses to skip that character, so with "I" omitted, "AH" gives
      // "AJ".
      string[] omitted = Array.ConvertAll(UserSettings.Instance.OmittedCharacters.Split(','), val => val.Trim());
      if (UserSettings.Instance.IsCharactersOmitted && omitted.Contains(lastChar.ToString(CultureInfo.InvariantCulture)))
      {
        return NextString(preFinal);
      }

      return preFinal;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetLengthOfZeros(string prefixNumbers)
    {
      Int32 zeroLength = 0;
      if (string.IsNullOrWhiteSpace(prefixNumbers))
      {
        return zeroLength;
      }

      // Leading '0' characters are counted, stopping at the first nonzero digit or non-digit;
      // "000" counts 3.
      foreach (char c in prefixNumbers)
      {
        int i = 0;
        if (!int.TryParse(c.ToString(CultureInfo.InvariantCulture), out i) || i != 0)
        {
          break;
        }
        zeroLength++;
      }

      // If the incremented value needs an extra digit, one zero is dropped so the width holds. For
      // "0099" the count is 2 and the next value is 100; 3 + 2 exceeds 4, so 1 is returned.
      int nextValue = int.Parse(prefixNumbers) + 1;

      if (nextValue.ToString(CultureInfo.InvariantCulture).Length + zeroLength > prefixNumbers.Length && zeroLength > 0)
      {
        zeroLength--;
      }

      return zeroLength;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string StringForWithZeros(int valForLengthOfString, int lengthOfZeros)
    {
      // Prepends exactly lengthOfZeros zeros: (8, 2) gives "008", and (100, 1) gives "0100".
      return valForLengthOfString.ToString(CultureInfo.InvariantCulture).PadLeft(valForLengthOfString.ToString(CultureInfo.InvariantCulture).Length + lengthOfZeros, '0');
    }
  }
}
