namespace TELBEZO.RET.AppLicensing
{
	public enum ApplicationType
	{
		Free = 0,
		Paid = 1,
		// The host whose licence is detected the AutoCAD way (LicenseManagerCore.CheckLicense).
		AutoCAD = 2,
		// Name 108 uses for a paid application.
		Standard = Paid,
		// Names the Civil 3D add-ins use (145 and others): a paid named-user application, and a free
		// product that asks for a trial licence.
		NamedUser = Paid,
		Trial = 3,
		// Name LayerTrace (127) gives its AutoCAD (ARX) add-in: licensed the AutoCAD way.
		ARXEntity = AutoCAD,
		// Name LayerBoss (015) gives a paid application.
		Commercial = Paid,
		// Name DataWizard (114) gives its free deployment's application.
		AutoCADCivil3DFree = Free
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
		NetworkFloating = 3,
		// Results the Civil 3D add-ins switch on (145 and others).
		Paid = 4,
		Grace = 5,
		NetworkAdmin = 6,
		Invalid = 7,
		// Names LayerTrace (127) and LayerBoss (015) give the result of a licence request that got no licence
		// (CheckLicense's Unknown).
		Cancelled = Unknown,
		InvalidLicense = Unknown,
		// Name DataWizard (114) gives the same result.
		NotLicensed = Unknown
	}

	public delegate void LicenseLostEventHandler(object sender, LicenseLostEventArgs e);
}
