using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TELBEZO.Util.EncryptionTools
{
    /// <summary>
    /// Encrypts and decrypts text with a key given once and a salt given with each call. The key
    /// and IV of the cipher are derived from both (PBKDF2); the cipher text is Base64.
    /// </summary>
    public class Encryption
    {
        private readonly string _key;

        public Encryption(string key)
        {
            _key = key ?? string.Empty;
        }

        public string Encrypt(string plainText, string salt)
        {
            return Encrypt(plainText, EncryptionAlgorithm.Rijndael, salt);
        }

        public string Decrypt(string cipherText, string salt)
        {
            return Decrypt(cipherText, EncryptionAlgorithm.Rijndael, salt);
        }

        public string Encrypt(string plainText, EncryptionAlgorithm algorithm, string salt)
        {
            using (SymmetricAlgorithm cipher = CreateCipher(algorithm, salt))
            using (ICryptoTransform transform = cipher.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <exception cref="CryptographicException">The text was not encrypted with this key and salt.</exception>
        public string Decrypt(string cipherText, EncryptionAlgorithm algorithm, string salt)
        {
            using (SymmetricAlgorithm cipher = CreateCipher(algorithm, salt))
            using (ICryptoTransform transform = cipher.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private SymmetricAlgorithm CreateCipher(EncryptionAlgorithm algorithm, string salt)
        {
            SymmetricAlgorithm cipher;
            switch (algorithm)
            {
                case EncryptionAlgorithm.AES128Bit:
                    cipher = new RijndaelManaged { KeySize = 128 };
                    break;
                case EncryptionAlgorithm.DES:
                    cipher = new DESCryptoServiceProvider();
                    break;
                case EncryptionAlgorithm.TripleDES:
                    cipher = new TripleDESCryptoServiceProvider();
                    break;
                default:
                    cipher = new RijndaelManaged { KeySize = 256 };
                    break;
            }
            byte[] saltBytes;
            using (SHA256 sha = SHA256.Create())
            {
                saltBytes = sha.ComputeHash(Encoding.UTF8.GetBytes(salt ?? string.Empty));
            }
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(_key, saltBytes, 1000))
            {
                cipher.Key = derive.GetBytes(cipher.KeySize / 8);
                cipher.IV = derive.GetBytes(cipher.BlockSize / 8);
            }
            cipher.Mode = CipherMode.CBC;
            cipher.Padding = PaddingMode.PKCS7;
            return cipher;
        }
    }
}
