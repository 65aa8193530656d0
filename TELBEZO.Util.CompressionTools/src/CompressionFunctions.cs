using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace TELBEZO.Util.CompressionTools
{
    /// <summary>
    /// Compresses strings and files. Strings are deflated and then encrypted with the key given to the
    /// constructor, so text compressed with one key can only be uncompressed with the same key.
    /// Archives are zip files; when an archive password is given, each entry's content is encrypted
    /// with it.
    /// </summary>
    public class CompressionFunctions
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("TELBEZO.Util.CompressionTools");

        private readonly string key;

        public CompressionFunctions(string key)
        {
            this.key = key ?? string.Empty;
        }

        #region Strings

        /// <summary>Compresses the text into a base-64 string.</summary>
        /// <param name="highCompression">true for the smallest output, false for the fastest.</param>
        public string CompressString(string text, bool highCompression = false)
        {
            return Convert.ToBase64String(CompressStringToBytes(text, highCompression));
        }

        /// <summary>Returns the text compressed by <see cref="CompressString"/>.</summary>
        public string UncompressString(string compressedText)
        {
            return UncompressStringFromBytes(Convert.FromBase64String(compressedText));
        }

        public byte[] CompressStringToBytes(string text, bool highCompression = false)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            using (MemoryStream output = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(output, highCompression ? CompressionLevel.Optimal : CompressionLevel.Fastest))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    deflate.Write(bytes, 0, bytes.Length);
                }
                return Encrypt(output.ToArray(), key);
            }
        }

        public string UncompressStringFromBytes(byte[] compressedBytes)
        {
            if (compressedBytes == null)
            {
                throw new ArgumentNullException(nameof(compressedBytes));
            }
            using (DeflateStream deflate = new DeflateStream(new MemoryStream(Decrypt(compressedBytes, key)), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(deflate, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        #endregion

        #region Archives

        /// <summary>
        /// Writes the files into the zip archive at <paramref name="archivePath"/>, each under its file name.
        /// </summary>
        /// <param name="overwrite">true to start a new archive; false to add to (or replace entries of) an existing one.</param>
        /// <param name="password">When not empty, each entry's content is encrypted with it.</param>
        public void CompressFiles(string archivePath, bool overwrite, List<string> files, string password = null)
        {
            if (string.IsNullOrWhiteSpace(archivePath))
            {
                throw new ArgumentNullException(nameof(archivePath));
            }
            if (files == null)
            {
                throw new ArgumentNullException(nameof(files));
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(archivePath));
            Directory.CreateDirectory(folder);
            if (overwrite && File.Exists(archivePath))
            {
                File.Delete(archivePath);
            }
            using (ZipArchive archive = ZipFile.Open(archivePath, File.Exists(archivePath) ? ZipArchiveMode.Update : ZipArchiveMode.Create))
            {
                foreach (string file in files)
                {
                    string entryName = Path.GetFileName(file);
                    ZipArchiveEntry existing = archive.Mode == ZipArchiveMode.Update ? archive.GetEntry(entryName) : null;
                    existing?.Delete();
                    ZipArchiveEntry entry = archive.CreateEntry(entryName, CompressionLevel.Optimal);
                    entry.LastWriteTime = File.GetLastWriteTime(file);
                    byte[] content = File.ReadAllBytes(file);
                    if (!string.IsNullOrEmpty(password))
                    {
                        content = Encrypt(content, password);
                    }
                    using (Stream stream = entry.Open())
                    {
                        stream.Write(content, 0, content.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Extracts every file of the archive into <paramref name="targetFolder"/> (created if missing),
        /// keeping the archive's folders and replacing files already there.
        /// </summary>
        /// <returns>The full paths of the extracted files.</returns>
        public List<string> UncompressAllFiles(string archivePath, string targetFolder, string password = null)
        {
            if (!File.Exists(archivePath))
            {
                throw new FileNotFoundException("The archive was not found.", archivePath);
            }
            string root = Path.GetFullPath(Directory.CreateDirectory(targetFolder).FullName);
            List<string> extracted = new List<string>();
            using (ZipArchive archive = ZipFile.OpenRead(archivePath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string path = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("The archive entry " + entry.FullName + " lies outside the target folder.");
                    }
                    if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    byte[] content;
                    using (Stream stream = entry.Open())
                    using (MemoryStream buffer = new MemoryStream())
                    {
                        stream.CopyTo(buffer);
                        content = buffer.ToArray();
                    }
                    if (!string.IsNullOrEmpty(password))
                    {
                        content = Decrypt(content, password);
                    }
                    if (File.Exists(path))
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                    }
                    File.WriteAllBytes(path, content);
                    File.SetLastWriteTime(path, entry.LastWriteTime.DateTime);
                    extracted.Add(path);
                }
            }
            return extracted;
        }

        #endregion

        #region Encryption

        private static byte[] Encrypt(byte[] data, string password)
        {
            using (Aes aes = CreateAes(password))
            {
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(data, 0, data.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        private static byte[] Decrypt(byte[] data, string password)
        {
            using (Aes aes = CreateAes(password))
            {
                if (data.Length < aes.BlockSize / 8)
                {
                    throw new InvalidDataException("The compressed data is too short.");
                }
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                }
            }
        }

        private static Aes CreateAes(string password)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password ?? string.Empty, Salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }

        #endregion
    }
}
