using System.Security.Cryptography;
using TELBEZO.Util.EncryptionTools;
using Xunit;

namespace TELBEZO.Tests.EncryptionTools
{
    public class EncryptionTests
    {
        private const string Text = "<ArrayOfString><string>jdoe</string></ArrayOfString>||ü€";

        // SuiteSettingsDAL's credentials cache: key given once, salt with each call.
        [Fact]
        public void RoundTripsWithKeyAndSalt()
        {
            string cipher = new Encryption("key-1").Encrypt(Text, "salt");

            Assert.NotEqual(Text, cipher);
            Assert.Equal(Text, new Encryption("key-1").Decrypt(cipher, "salt"));
        }

        [Theory]
        [InlineData(EncryptionAlgorithm.Rijndael)]
        [InlineData(EncryptionAlgorithm.AES128Bit)]
        [InlineData(EncryptionAlgorithm.DES)]
        [InlineData(EncryptionAlgorithm.TripleDES)]
        public void EachAlgorithmRoundTripsAndRefusesAnotherKeyOrSalt(EncryptionAlgorithm algorithm)
        {
            string cipher = new Encryption("key-1").Encrypt(Text, algorithm, "salt");

            Assert.Equal(Text, new Encryption("key-1").Decrypt(cipher, algorithm, "salt"));
            Assert.False(Decrypts(new Encryption("key-2"), cipher, algorithm, "salt"));
            Assert.False(Decrypts(new Encryption("key-1"), cipher, algorithm, "pepper"));
        }

        // A wrong key or salt either fails the padding check or gives other text; never the original.
        private static bool Decrypts(Encryption e, string cipher, EncryptionAlgorithm algorithm, string salt)
        {
            try
            {
                return e.Decrypt(cipher, algorithm, salt) == Text;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
