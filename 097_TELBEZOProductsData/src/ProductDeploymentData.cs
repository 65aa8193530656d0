/*
 * Deployment record for one product version and its tools, written to and read from an encrypted
 * file. GetBytes and Save serialize the object to JSON with Newtonsoft.Json and encrypt it with
 * AES; Load decrypts the file, falling back to RijndaelManaged if the AES path fails, then
 * deserializes it. Every public read or write first passes CheckAuthorizationKey, which throws on
 * a mismatch. The other methods look up tools by id and build download addresses and local paths
 * from Name, CommonFolder and HelpFilePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TELBEZO.Products.Enumerations;
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class ProductDeploymentData
	{
		private const string CTCADDRESS = "https://www.vendorsite.example/";
		/// <summary>
		/// File name that LoadFromProductFolder joins to a product folder.
		/// </summary>
		private const string DEFAULTDATAFILENAME = "ProductData.pdd";

		public Guid Id { get; set; }
		public Guid VersionId { get; set; }
		public string Name { get; set; }
		public string VersionName { get; set; }
		public string MinSupportedVersion { get; set; }
		public string MaxSupportedVersion { get; set; }
		public string IconFileName { get; set; }
		public LicensingType SupportedLicensingTypes { get; set; }
		public string PanelName { get; set; }
		public string CommonFolder { get; set; }
		public string HelpFilePath { get; set; }
		public string LicensingName { get; set; }
		public int LicensingId { get; set; }
		/// <summary>
		/// TryGetToolData expects the tool ids in this list to be unique.
		/// </summary>
		public IList<ToolData> Tools { get; set; }

		/// <summary>
		/// The output is framed by begin and end marker lines, and the end marker is appended
		/// without a trailing newline.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine("PRODUCT DEPLOYMENT DATA BEGINS");
			result.AppendLine();
			result.AppendLine("ID: " + Id.ToString());
			result.AppendLine("VersionId: " + VersionId.ToString());
			result.AppendLine(ReportString("Name", Name));
			result.AppendLine(ReportString("VersionName", VersionName));
			result.AppendLine(ReportString("MinSupportedVersion", MinSupportedVersion));
			result.AppendLine(ReportString("MaxSupportedVersion", MaxSupportedVersion));
			result.AppendLine(ReportString("IconFileName", IconFileName));
			result.AppendLine("SupportedLicensingTypes: " + SupportedLicensingTypes.ToString());
			result.AppendLine(ReportString("PanelName", PanelName));
			result.AppendLine(ReportString("CommonFolder", CommonFolder));
			result.AppendLine(ReportString("HelpFilePath", HelpFilePath));
			result.AppendLine(ReportString("LicensingName", LicensingName));
			result.AppendLine("LicensingId: " + LicensingId.ToString());
			result.AppendLine();
			result.AppendLine("TOOLS:");

			if (Tools != null)
				foreach (var t in Tools) result.AppendLine(t.ToString());

			result.AppendLine();
			result.Append("PRODUCT DEPLOYMENT DATA ENDS");

			return result.ToString();
		}

		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}

		/// <summary>
		/// The key check runs before serialization, so a wrong key throws
		/// UnauthorizedAccessException and nothing is serialized.
		/// </summary>
		public byte[] GetBytes(string authorizationKey)
		{
			CheckAuthorizationKey(authorizationKey);
			return EncryptStringToBytes(JsonConvert.SerializeObject(this));
		}

		/// <summary>
		/// Returns false on any encryption or write failure, but a wrong key throws because the
		/// check sits outside the try; GetBytes then checks the key a second time.
		/// </summary>
		public bool Save(string authorizationKey, string filePath)
		{
			CheckAuthorizationKey(authorizationKey);
			try
			{
				var serializedBytes = GetBytes(authorizationKey);
				File.WriteAllBytes(filePath, serializedBytes);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// A wrong key throws UnauthorizedAccessException directly; any other failure, such as a
		/// missing file, a bad decryption or bad JSON, is rethrown as a plain Exception whose
		/// message includes the original one.
		/// </summary>
		public static ProductDeploymentData Load(string authorizationKey, string filePath)
		{
			CheckAuthorizationKey(authorizationKey);
			try
			{
				var serializedText = DecryptStringFromBytes(File.ReadAllBytes(filePath));
				return JsonConvert.DeserializeObject<ProductDeploymentData>(serializedText);
			}
			catch (Exception ex)
			{
				throw new Exception("Failed to load product deployment data: " + ex.Message);
			}
		}

		/// <summary>
		/// For example, folder P gives P joined with ProductData.pdd.
		/// </summary>
		public static ProductDeploymentData LoadFromProductFolder(string authorizationKey, string folderPath)
		{
			return Load(authorizationKey, Path.Combine(folderPath, DEFAULTDATAFILENAME));
		}

		/// <summary>
		/// Returns null when Tools is null or no tool matches; SingleOrDefault throws
		/// InvalidOperationException if two tools share the id.
		/// </summary>
		public ToolData TryGetToolData(Guid toolId)
		{
			if (Tools == null) return null;

			return Tools.SingleOrDefault(t => t.Id == toolId);
		}

		/// <summary>
		/// True only when the tool's UsageType is Public; an unknown id throws KeyNotFoundException
		/// through GetToolData.
		/// </summary>
		public bool IsFree(Guid toolId)
		{
			return GetToolData(toolId).UsageType == UsageType.Public;
		}

		public string GetDescription(Guid toolId)
		{
			return GetToolData(toolId).Description;
		}

		public string GetName(Guid toolId)
		{
			return GetToolData(toolId).Name;
		}

		/// <summary>
		/// Throwing counterpart of TryGetToolData, used by IsFree, GetDescription and GetName.
		/// </summary>
		private ToolData GetToolData(Guid toolId)
		{
			var result = TryGetToolData(toolId);

			if (result == null)
				throw new KeyNotFoundException(string.Format("A tool with id {0} was not found.", toolId));

			return result;
		}

		/// <summary>
		/// Spaces are removed from Name to form the page name, so My Tool gives MyTool.html under
		/// the software-downloads path of the site address; a null Name throws inside the try, and
		/// the method then returns an empty string.
		/// </summary>
		public string GetLatestInstallerDownloadUrl()
		{
			var result = string.Empty;

			try
			{
				var pageName = Name.Replace(" ", "");
				result = CTCADDRESS + "software-downloads/" + pageName + ".html";
			}
			catch
			{
				// ignored
			}

			return result;
		}

		/// <summary>
		/// Builds the same page name as the installer address with BuyNow added before .html, e.g.
		/// MyToolBuyNow.html; a null Name again yields an empty string.
		/// </summary>
		public string GetBuyNowUrl()
		{
			var result = string.Empty;

			try
			{
				var pageName = Name.Replace(" ", "");
				result = CTCADDRESS + "software-downloads/" + pageName + "BuyNow.html";
			}
			catch
			{
				// ignored
			}

			return result;
		}

		/// <summary>
		/// Chooses a suite folder under a fixed vendor folder in roaming application data by
		/// searching CommonFolder for markers. The BIM group is tested first, so a name containing
		/// both BIM and CIM lands in a BIM folder, and RETRO wins over Beta. For example, CIM Beta
		/// Tools gives the CIM Beta suite folder. When nothing matches, result stays empty and
		/// Path.Combine returns the vendor folder itself. CommonFolder must not be null, or
		/// Contains throws.
		/// </summary>
		public string GetProductInstallDir()
		{
			var tempFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				"TELBEZO Software");
			var result = string.Empty;

			if (CommonFolder.Contains("BIM") || CommonFolder.Contains("SuperDoor") || CommonFolder.Contains("Casework"))
			{
				if (CommonFolder.Contains("RETRO"))
					result = "TELBEZO BIM RETRO Suite";
				else if (CommonFolder.Contains("Beta"))
					result = "TELBEZO BIM Beta Suite";
				else
					result = "TELBEZO BIM Suites";
			}
			else if (CommonFolder.Contains("CIM"))
			{
				if (CommonFolder.Contains("Beta"))
					result = "TELBEZO CIM Beta Suite";
				else
					result = "TELBEZO CIM Suites";
			}

			return Path.Combine(tempFolderPath, result);
		}

		/// <summary>
		/// Tests the path from GetProductInstallDir, not CommonFolder, for the RETRO and Beta
		/// suites, and only then tests CommonFolder for one product marker. Otherwise the folder is
		/// Name followed by Common Files, so Name Widget with no marker gives the vendor folder
		/// joined with Widget Common Files.
		/// </summary>
		public string GetFullCommonFolderPath()
		{
			var baseInstallDir = GetProductInstallDir();
			var commonFolderName = string.Empty;

			if (baseInstallDir.Contains("RETRO"))
				commonFolderName = "TELBEZO BIM RETRO Suite Common Files";
			else if (baseInstallDir.Contains("BIM Beta"))
				commonFolderName = "TELBEZO BIM Beta Suite Common Files";
			else if (baseInstallDir.Contains("CIM Beta"))
				commonFolderName = "TELBEZO CIM Beta Suite Common Files";
			else if (CommonFolder.Contains("SuperDoor"))
				commonFolderName = "TELBEZO SuperDoor Configurator Common Files";
			else
				commonFolderName = Name + " Common Files";

			return Path.Combine(baseInstallDir, commonFolderName);
		}

		/// <summary>
		/// Joins the help file to the suite folder, not to the common-files folder; one marker in
		/// HelpFilePath swaps in a fixed guide name, and a null HelpFilePath throws.
		/// </summary>
		public string GetUserGuideLocation()
		{
			var helpFile = HelpFilePath;
			if (HelpFilePath.Contains("SuperDoor")) helpFile = "TELBEZO SuperDoor Configurator User Guide.pdf";
			return Path.Combine(GetProductInstallDir(), helpFile);
		}

		/// <summary>
		/// string.Equals compares ordinally and is case-sensitive; a null key never matches, so it
		/// throws.
		/// </summary>
		private static void CheckAuthorizationKey(string providedKey)
		{
			const string key = @"AUTHORIZATION-KEY-PLACEHOLDER";
			if (!string.Equals(providedKey, key))
				throw new UnauthorizedAccessException("The authorization key is invalid.");
		}

		/// <summary>
		/// Encryption and both decryption paths take their key and IV from these two methods, so
		/// files written by Save can be read back by Load.
		/// </summary>
		private static byte[] GetEncryptionKey()
		{
			const string rawKey = @"KEY-PLACEHOLDER1";
			return Encoding.UTF8.GetBytes(rawKey);
		}

		private static byte[] GetEncryptionIV()
		{
			const string rawIv = @"IV-PLACEHOLDER-1";
			return Encoding.UTF8.GetBytes(rawIv);
		}

		/// <summary>
		/// Null or empty text is rejected before the cipher is created. Aes.Create defaults to CBC
		/// with PKCS7 padding, which always adds padding, so 20 UTF-8 bytes encrypt to 32 and 32
		/// bytes encrypt to 48.
		/// </summary>
		private static byte[] EncryptStringToBytes(string plainText)
		{
			// Check arguments. 
			if (plainText == null || plainText.Length <= 0)
				throw new ArgumentNullException("plainText");

			byte[] encrypted;

			// Create an Aes object 
			// with the specified key and IV. 
			using (var aes = Aes.Create())
			{
				aes.Key = GetEncryptionKey();
				aes.IV = GetEncryptionIV();

				// Create an encryptor to perform the stream transform.
				var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

				// Create the streams used for encryption. 
				using (var msEncrypt = new MemoryStream())
				{
					using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
					{
						using (var swEncrypt = new StreamWriter(csEncrypt))
						{
							//Write all data to the stream.
							swEncrypt.Write(plainText);
						}

						// Read only after the writer's using block, because disposing the writer
						// closes the CryptoStream, which writes the final padded block; ToArray
						// still works on the closed MemoryStream.
						encrypted = msEncrypt.ToArray();
					}
				}
			}

			// Return the encrypted bytes from the memory stream. 
			return encrypted;
		}

		/// <summary>
		/// The argument check sits outside the try, so empty input throws instead of falling back.
		/// Any failure in the AES path, such as a padding error, sends the same bytes through
		/// DecryptStringFromBytesUsingRijndael, and failures there propagate.
		/// </summary>
		private static string DecryptStringFromBytes(byte[] cipherText)
		{
			// Check arguments. 
			if (cipherText == null || cipherText.Length == 0)
				throw new ArgumentNullException("cipherText");

			try
			{
				//Declare the string used to hold the decrypted text.
				string plaintext = null;

				//Create an Aes object 
				//with the specified key and IV. 
				using (var aes = Aes.Create())
				{
					aes.Key = GetEncryptionKey();
					aes.IV = GetEncryptionIV();

					//Create a decrytor to perform the stream transform.
					var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

					//Create the streams used for decryption. 
					using (var msDecrypt = new MemoryStream(cipherText))
					{
						using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
						{
							// StreamReader reads UTF-8 by default, which matches the StreamWriter
							// in EncryptStringToBytes.
							using (var srDecrypt = new StreamReader(csDecrypt))
							{
								//Read the decrypted bytes from the decrypting stream and place them in a string.
								plaintext = srDecrypt.ReadToEnd();
							}
						}
					}
				}

				return plaintext;
			}
			catch
			{
				return DecryptStringFromBytesUsingRijndael(cipherText);
			}
		}


		/// <summary>
		/// Runs the same stream pipeline as the AES path, but with RijndaelManaged and the same key
		/// and IV.
		/// </summary>
		private static string DecryptStringFromBytesUsingRijndael(byte[] cipherText)
		{
			// Check arguments. 
			if (cipherText == null || cipherText.Length == 0)
				throw new ArgumentNullException("cipherText");

			// Declare the string used to hold  the decrypted text.
			string plaintext = null;

			// Create a RijndaelManaged object with the specified key and IV.
			using (var rijAlg = new RijndaelManaged())
			{
				rijAlg.Key = GetEncryptionKey();
				rijAlg.IV = GetEncryptionIV();

				// Create a decrytor to perform the stream transform.
				var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

				// Create the streams used for decryption. 
				using (var msDecrypt = new MemoryStream(cipherText))
				{
					using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
					{
						using (var srDecrypt = new StreamReader(csDecrypt))
						{
							// Read the decrypted bytes from the decrypting stream and place them in a string.
							plaintext = srDecrypt.ReadToEnd();
						}
					}
				}
			}

			return plaintext;
		}
	}
}
