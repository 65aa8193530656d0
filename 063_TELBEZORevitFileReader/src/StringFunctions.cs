/*
 * Text helpers for structured-storage streams. ReadStreamAsText reads a whole stream and decodes
 * it as UTF-16 little-endian (Encoding.Unicode). RemoveNonPrintableChars keeps only characters
 * with codes 32 through 126, so control characters and all non-ASCII text are dropped.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;


namespace TELBEZO.Revit.FileReader
{
    internal static class StringFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ReadStreamAsText(System.IO.Packaging.StreamInfo si)
        {
            byte[] moniker = null;

            try
            {
                using (Stream stream = si.GetStream(FileMode.Open, FileAccess.Read))
                {
                    moniker = new byte[stream.Length];
                    stream.Read(moniker, 0, moniker.Length);

                    // Encoding.Unicode reads two bytes per character, so a stream of 10 bytes
                    // gives 5 characters.
                    return System.Text.Encoding.Unicode.GetString(moniker);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                moniker = null;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string RemoveNonPrintableChars(string rawInputData)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char rawInputCharacter in rawInputData.ToCharArray())
            {
                int rawInputCharacterAscii = rawInputCharacter;
                // Example: the text A, tab, B, é becomes AB, as tab is 9 and é is 233.
                if ((rawInputCharacterAscii >= 32) && (rawInputCharacterAscii <= 126))
                {
                    sb.Append(rawInputCharacter);
                }
            }

            rawInputData = sb.ToString();
            sb.Length = 0;
            sb.Capacity = 0;
            sb = null;

            return rawInputData;
        }

    }   // End of StringFunctions class.
}   // End of namespace.
