/*
 * Encrypts and decrypts strings with a password, deriving a 32-byte key by PBKDF2 (1000
 * iterations) from the password and a random salt, then applying Rijndael with 256-bit blocks, CBC
 * and PKCS7 padding. Encrypt returns Base64 of salt, IV and ciphertext in that order; Decrypt
 * splits the same layout, so both sides must agree on the 32-byte sizes and their order.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TELBEZO.Authentication
{
	static class StringCipher
	{
		/// <summary>
		/// Rijndael password based encryption, see:
		/// http://stackoverflow.com/questions/1364649/using-rijndaelmanaged-with-password-based-encryption
		/// </summary>
		public static string Encrypt(string str, string password)
		{
			// Salt and IV are drawn separately; the IV needs 32 bytes to match the 256-bit block
			// size.
			byte[] salt = GenerateRandomIV();
			byte[] iv = GenerateRandomIV();
			byte[] strBytes = Encoding.UTF8.GetBytes(str);
			Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, salt, 1000);

			using (Rfc2898DeriveBytes keyGenerator = key)
			{
				byte[] keyBytes = keyGenerator.GetBytes(32);
				using (RijndaelManaged symmetricKey = new RijndaelManaged
				{
					BlockSize = 256,
					Mode = CipherMode.CBC,
					Padding = PaddingMode.PKCS7
				})
				{
					using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, iv))
					{
						using (MemoryStream ms = new MemoryStream())
						{
							using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
							{
								cs.Write(strBytes, 0, strBytes.Length);
								// Writes the padded final block into ms; without it the last block
								// would be missing from the output.
								cs.FlushFinalBlock();
								// Bytes 0–31 are salt, 32–63 the IV, the rest ciphertext; e.g. a
								// 5-byte input pads to one 32-byte block, giving 96 bytes before
								// Base64.
								byte[] encArr = salt.ToArray().Concat(iv.ToArray()).ToArray().Concat(ms.ToArray()).ToArray();

								ms.Close();
								cs.Close();
								return Convert.ToBase64String(encArr);
							}
						}
					}
				}
			}
		}

		public static string Decrypt(string str, string password)
		{
			// Input that is not valid Base64 throws FormatException here.
			byte[] strBytes = Convert.FromBase64String(str);
			byte[] saltBytes = strBytes.Take(32).ToArray();
			byte[] ivBytes = strBytes.Skip(32).Take(32).ToArray();
			byte[] innerBytes = strBytes.Skip(64).Take(strBytes.Length - 64).ToArray();

			Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, saltBytes, 1000);

			using (Rfc2898DeriveBytes keyGenerator = key)
			{
				byte[] keyBytes = keyGenerator.GetBytes(32);
				using (RijndaelManaged symmetricKey = new RijndaelManaged
				{
					BlockSize = 256,
					Mode = CipherMode.CBC,
					Padding = PaddingMode.PKCS7
				})
				{
					using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, ivBytes))
					{
						using (MemoryStream ms = new MemoryStream(innerBytes))
						{
							using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
							{
								// The plaintext after removing padding is never longer than the
								// ciphertext, so this buffer is large enough; decryptedCount
								// limits the decoded bytes to what was returned.
								byte[] resultBytes = new byte[innerBytes.Length];
								int decryptedCount = cs.Read(resultBytes, 0, resultBytes.Length);
								ms.Close();
								cs.Close();

								return Encoding.UTF8.GetString(resultBytes, 0, decryptedCount);
							}
						}
					}
				}
			}
		}

		private static byte[] GenerateRandomIV()
		{
			// Filled from a cryptographic random generator; the same helper supplies both the salt
			// and the IV.
			byte[] ivBytes = new byte[32];

			using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(ivBytes);
			}

			return ivBytes;
		}
	}
}
