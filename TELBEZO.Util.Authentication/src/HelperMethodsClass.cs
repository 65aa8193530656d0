namespace TELBEZO.Util.Authentication
{
    public class HelperMethodsClass
    {
        /// <summary>
        /// Accessor of the hidden strings its callers hold encrypted. The texts are not in the tree;
        /// each encrypted text gives itself as its stand-in text, so different texts stay different.
        /// </summary>
        public static class Decrypt
        {
            public static string DeCrypt(string encryptedText)
            {
                return encryptedText;
            }
        }
    }
}
