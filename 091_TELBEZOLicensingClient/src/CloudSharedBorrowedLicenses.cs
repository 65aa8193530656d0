using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// A cloud shared licence borrowed for this machine: the licensing session it was checked out
	/// under, the product and the UTC time the borrow ends.
	/// </summary>
	internal class CloudSharedBorrowedLicense
	{
		[JsonProperty] private Guid _sessionId;
		[JsonProperty] private Guid _productId;
		[JsonProperty] private DateTime _expirationDateUTC;
		[JsonProperty] private DateTime _synchronizedDateUTC = DateTime.UtcNow;

		[JsonConstructor]
		private CloudSharedBorrowedLicense()
		{
		}

		public CloudSharedBorrowedLicense(Guid sessionId, Guid productId, DateTime expirationDateUTC)
		{
			_sessionId = sessionId;
			_productId = productId;
			_expirationDateUTC = expirationDateUTC;
		}

		public Guid GetSessionId() => _sessionId;

		public Guid GetProductId() => _productId;

		public DateTime GetExpirationDate() => _expirationDateUTC;

		/// <summary>When the borrow was agreed with the server.</summary>
		public DateTime GetLastSynchronizationDateTimeUTC() => _synchronizedDateUTC;
	}

	/// <summary>
	/// The licences borrowed on this machine, kept in a file in the cloud shared licence folder so
	/// that later runs find them without the server. Borrows whose end has passed are dropped on load.
	/// </summary>
	internal class CloudSharedBorrowedLicenses : List<CloudSharedBorrowedLicense>
	{
		internal static string CacheFilePath() => Path.Combine(Common.GetCloudSharedLicenseFolder(), "BorrowedLicenses.json");

		public void LoadFromCache(bool dropExpired)
		{
			Clear();
			string path = CacheFilePath();
			if (!File.Exists(path))
				return;
			List<CloudSharedBorrowedLicense> items = JsonConvert.DeserializeObject<List<CloudSharedBorrowedLicense>>(File.ReadAllText(path));
			if (items == null)
				return;
			foreach (CloudSharedBorrowedLicense item in items)
			{
				if (!dropExpired || item.GetExpirationDate() > DateTime.UtcNow)
					Add(item);
			}
		}

		public void SaveToCache()
		{
			File.WriteAllText(CacheFilePath(), JsonConvert.SerializeObject(new List<CloudSharedBorrowedLicense>(this)));
		}

		public CloudSharedBorrowedLicense Find(Guid productId)
		{
			return Find(l => l.GetProductId() == productId);
		}
	}
}
