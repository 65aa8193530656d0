using System;
using System.IO;
using Newtonsoft.Json;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// The last licence status of an application on this machine, kept in a small file in the
	/// licensing folder so that the status can be shown (and a borrowed licence used) without the
	/// licence servers. The file is named after the application.
	/// </summary>
	internal class CachedLicenseStatus
	{
		public string ApplicationName { get; set; }
		public LicenseType LicenseType { get; set; } = LicenseType.Unknown;
		public bool IsTrial { get; set; }
		public bool IsBorrowed { get; set; }
		public DateTime? BorrowedExpirationDate { get; set; }
		public DateTime? SubscriptionExpirationDateTimeUTC { get; set; }

		[JsonConstructor]
		private CachedLicenseStatus()
		{
		}

		public CachedLicenseStatus(string applicationName)
		{
			if (string.IsNullOrWhiteSpace(applicationName))
				throw new ArgumentNullException("applicationName");
			ApplicationName = applicationName;
		}

		internal static string CacheFilePath(string applicationName)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
				applicationName = applicationName.Replace(c, '_');
			return Path.Combine(Common.GetLicensingFolder(), applicationName + ".licensestatus");
		}

		public static bool CacheFileExists(string applicationName) => File.Exists(CacheFilePath(applicationName));

		public static CachedLicenseStatus LoadFromCache(string applicationName)
		{
			CachedLicenseStatus status = JsonConvert.DeserializeObject<CachedLicenseStatus>(File.ReadAllText(CacheFilePath(applicationName)));
			if (status != null)
				status.ApplicationName = applicationName;
			return status;
		}

		public static CachedLicenseStatus LoadFromFile(string applicationName) => LoadFromCache(applicationName);

		public static CachedLicenseStatus FromCacheFile(string applicationName) => LoadFromCache(applicationName);

		public static void DeleteCacheFile(string applicationName)
		{
			if (CacheFileExists(applicationName))
				File.Delete(CacheFilePath(applicationName));
		}

		public void SaveToCache() => File.WriteAllText(CacheFilePath(ApplicationName), JsonConvert.SerializeObject(this, Formatting.Indented));

		public void WriteCacheFile() => SaveToCache();

		public void SaveToFile() => SaveToCache();

		public void SaveInfoToDB() => SaveToCache();
	}
}
