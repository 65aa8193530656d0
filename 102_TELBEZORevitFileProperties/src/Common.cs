/*
 * Supplies shared values for the file-properties add-in, each produced through
 * HelperMethodsClass.Decrypt.DeCrypt. A static constructor computes APP_NAME once, and two methods
 * return authorization keys by decrypting fixed strings on every call.
 */
using TELBEZO.Util.Authentication;
using System.Windows.Forms;

namespace TELBEZO.Revit.FileProperties {
    class Common {

        /// <summary>
        /// Declared as object but assigned a string from DeCrypt, so callers must cast it or call
        /// ToString to use it as text.
        /// </summary>
        internal static object APP_NAME;
        /// <summary>
        /// Runs once, before the first access to any member of Common, so APP_NAME is set before
        /// either key method returns.
        /// </summary>
        static Common() {
            APP_NAME = HelperMethodsClass.Decrypt.DeCrypt(new string(new char[] {
                (char)0x3902,
                (char)0x01AD,
                 'I',
                 'A',
                 'J',
                 'D',
                 'Q',
                 '1',
                 'w',
                 'd',
                 'D',
                 'l',
                 'o',
                 'M',
                 'l',
                 'A',
                 'R',
                 '0',
                 's',
                 'x',
                 'O',
                 'F',
                 'w',
                '\u0160',
                '\r',
                (char)0xE00A,
                 '3',
                 '\u00E1',
                 '\u00C7',
                 '3',
                 '3',
                 '\u00E3',
                 '\x00A5',
                '<',
                 'O',
                 '3',
                 '3',
                 '3',
                 '3',
                 '3',
                 '3',
                 'E',
                 '3',
                 '3',
                 '3',
                 '3',
                 '1',
                 '\u009C',
                '\0',
                '\u008D',
                '\b',
                 'A',
                 '\u0084',
                '#',
                (char)0xEAFE,
                '\0', }));
        }

        /// <summary>
        /// Nothing is cached, so each call runs DeCrypt again on the same input.
        /// </summary>
        internal static string GetRevitFileReaderAuthorizationKey() {
            return HelperMethodsClass.Decrypt.DeCrypt("FILE_READER_AUTHORIZATION_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// Uses a different input string from the file reader key.
        /// </summary>
        internal static string GetRevitConfigurationAuthorizationKey() {
            return HelperMethodsClass.Decrypt.DeCrypt("CONFIGURATION_AUTHORIZATION_KEY_PLACEHOLDER");
        }
    }
}
