using System;
using System.Text;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Random text that the table classes put in their string fields until a caller sets them.
    /// </summary>
    internal static class PalGlobal
    {
        private const string Chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private static readonly Random random = new Random();

        internal static string GetRandomString(int length)
        {
            StringBuilder builder = new StringBuilder(length);
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    builder.Append(Chars[random.Next(Chars.Length)]);
                }
            }
            return builder.ToString();
        }
    }
}
