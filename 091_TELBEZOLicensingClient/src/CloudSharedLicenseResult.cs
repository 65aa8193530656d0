using System;
using System.Text;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// Outcome of a cloud shared licence request (check-out, check-in or sync). A failed request
	/// carries its reason in ErrorInformation; an empty ErrorInformation means the licence is held.
	/// </summary>
	internal class CloudSharedLicenseResult
	{
		public LicenseType LicenseType { get; set; } = LicenseType.Unknown;
		public bool IsTrialLicense { get; set; }
		public bool IsBorrowed { get; set; }
		public DateTime? BorrowedExpirationDate { get; set; }
		public DateTime? SubscriptionExpirationDateUTC { get; set; }
		public string ErrorInformation { get; set; } = string.Empty;

		internal CloudSharedLicenseResult Copy()
		{
			return (CloudSharedLicenseResult)MemberwiseClone();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("LicenseType: " + LicenseType);
			sb.AppendLine("IsTrialLicense: " + IsTrialLicense);
			sb.AppendLine("IsBorrowed: " + IsBorrowed);
			sb.AppendLine("BorrowedExpirationDate: " + (BorrowedExpirationDate.HasValue ? BorrowedExpirationDate.Value.ToString("o") : "none"));
			sb.AppendLine("SubscriptionExpirationDateUTC: " + (SubscriptionExpirationDateUTC.HasValue ? SubscriptionExpirationDateUTC.Value.ToString("o") : "none"));
			sb.Append("ErrorInformation: " + ErrorInformation);
			return sb.ToString();
		}
	}
}
