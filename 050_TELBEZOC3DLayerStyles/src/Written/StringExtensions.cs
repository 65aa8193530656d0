using System.Text;

namespace TELBEZO.C3D.LayerStyles.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Spaces out a type or part name written in one word: "BlockReference" gives "Block Reference",
        /// "MText" stays "MText" (a capital after a capital starts no word unless a small letter follows).
        /// </summary>
        public static string AddSpacesToName(this string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return string.Empty;
            var text = new StringBuilder(name.Length * 2);
            text.Append(name[0]);
            for (int i = 1; i < name.Length; i++)
            {
                if (char.IsUpper(name[i]) && name[i - 1] != ' ' &&
                    (!char.IsUpper(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && i > 1)))
                    text.Append(' ');
                text.Append(name[i]);
            }
            return text.ToString();
        }
    }
}
