/*
 * Classifies the typed text into the NumberFormat value that decides which text box advances in
 * the renumbering loops. The start text is tested first, and only while the letter and suffix are
 * blank. Otherwise the suffix decides between a numeric suffix and a letter suffix, and Invalid is
 * returned if no rule fits.
 */
namespace TELBEZO.RET.Renumbering
{
class NumberFormatFunctions
{
        /// <summary>
        /// Setting Word to true skips the letter-ending test. An Invalid result with ErrorMessage
        /// unchanged means no rule matched.
        /// </summary>
        static internal NumberFormat FigureOutNumberFormat(string StartOfSequence, string UserLetter, string UserSuffix, bool? IncludeZeroPadding, ref string ErrorMessage, bool Word = false)
{
            // This check runs before zero padding clears the letter and suffix, so it can fail
            // even with padding on.
            if (!string.IsNullOrWhiteSpace(UserLetter) && string.IsNullOrWhiteSpace(UserSuffix))
            {
                ErrorMessage = "Must provide an alpha value if providing a suffix.";
                return NumberFormat.Invalid;
            }

            NumberFormat format = NumberFormat.Invalid;
            int number = int.MinValue;

            int lastCharacter = StartOfSequence.Length - 1;
            // With padding on, only the first three branches below can match.
            if(IncludeZeroPadding.HasValue && IncludeZeroPadding.Value)
            {
                // Ignore other input if include zero padding is given and true.
                UserLetter = string.Empty;
                UserSuffix = string.Empty;
            }
            // Branch order decides ties. "12" is a numeric sequence, "A12" reaches the
            // ends-with-number test, and "12A" reaches the letter test.
            if (int.TryParse(StartOfSequence, out number) && string.IsNullOrWhiteSpace(UserLetter) && string.IsNullOrWhiteSpace(UserSuffix))
            {
                format = NumberFormat.NumericSequence;
            }
            else if (StringFunctions.EndsWithNumber(StartOfSequence) && string.IsNullOrWhiteSpace(UserLetter) && string.IsNullOrWhiteSpace(UserSuffix))
            {
                format = NumberFormat.SequenceEndsWithNumber;
            }
            else if (!Word && lastCharacter >= 0 && char.IsLetter(StartOfSequence, lastCharacter) && string.IsNullOrWhiteSpace(UserLetter) && string.IsNullOrWhiteSpace(UserSuffix))
            {
                format = NumberFormat.SequencesEndsWithLetter;
            }
            else if (!string.IsNullOrWhiteSpace(UserSuffix) && int.TryParse(UserSuffix, out number))
            {
                format = NumberFormat.NumericSuffix;
            }
            else if (!string.IsNullOrWhiteSpace(UserSuffix) && StringFunctions.IsAllChar(UserSuffix))
            {
                format = NumberFormat.LetterSuffix;
            }

            return format;
        }
}
}
