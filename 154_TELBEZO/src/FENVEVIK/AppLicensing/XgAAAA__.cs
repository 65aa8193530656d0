namespace TELBEZO.RET.AppLicensing
{
	public enum ApplicationType
	{
		Free = 0,
		Paid = 1,
		// The host whose licence is detected the AutoCAD way (LicenseManagerCore.CheckLicense).
		AutoCAD = 2,
		// Name 108 uses for a paid application.
		Standard = Paid
	}

	public enum LicenseType
	{
		/// <summary>
		/// Default LicenseType value is Free (0), not Unknown; set Unknown explicitly.
		/// </summary>
		Unknown = -1,
		Free = 0,
		Trial = 1,
		NodeLocked = 2,
		NetworkFloating = 3
	}

	public delegate void LicenseLostEventHandler(object sender, LicenseLostEventArgs e);
}
