namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// Members TELBEZO.RET.RevisionManager's about box calls: the licence's last valid day and the name of the
	/// licence type in force.
	/// </summary>
	public partial class LicenseManager
	{
		public string GetGoodUntilDate() => LicenseExpires;

		public string GetAscendTierName() => m_licensingType.ToString();
	}
}
