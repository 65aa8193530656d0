namespace TELBEZO.Util.CommonDialogs
{
	public enum ProductFamily
    {
        /// <summary>
        /// Each enum uses -1 for Unknown so defined members start at 0; a default-initialized field
        /// holds 0, not Unknown, unless explicitly set.
        /// </summary>
        Unknown = -1,						// uninitialized sentinel value
		RevitExpressTools = 0,
        CIMTools = 1,
        AutodeskAndTELBEZO = 2,
        // Names CorridorMapper's versions give the Civil 3D (CIM) family.
        Civil3D = CIMTools,
        MapperFamily = CIMTools,
        EXPRESSROADS = CIMTools,
        // Name LayerTrace (127) gives the Civil 3D family.
        FamilyC = CIMTools,
    }
    public enum DesktopSessionType
    {
        Unknown = -1,                       // uninitialized sentinel value
		LocalNativeWindows = 0,				// local native machine, not in virtual machine or remote session
		RemoteDesktop = 1,					// remote desktop user session, local app list
		Citrix = 2,							// Citrix user session, published app
    }
    public enum TELBEZOSupportType
    {
        /// <summary>
        /// Unknown is -1, so an unset support type reads as Bug (0).
        /// </summary>
        Unknown = -1,
        Bug = 0,
        Wishlist = 1,
        Support = 2,
        SupportForm = 3,
        Question = 4,
        Feature = 5,
        // Names CorridorMapper's versions give a support request from their product.
        AutoCAD = Support,
        CORRIDORMAPPER = Support,
        telbezoSupportType_CIM = Support,
        // Name LayerTrace (127) gives a feature request.
        RequestFeature = Feature,
        // The name older add-ins (160) use for Support (one meaning, two names).
        General = Support
    }
}
