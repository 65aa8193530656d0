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
        // Names LayerBoss's forms give the Civil 3D family.
        C3D_APPS = CIMTools,
        CADPipeAndPlantFamily = CIMTools,
        CIM = CIMTools,
        ProjectMembership = CIMTools,
        VisionForCivil3D = CIMTools,
        // Name PartsSwapper (130) gives the Civil 3D family.
        CivilCAD = CIMTools,
        // Name ProjectProcessor (174) gives its Revit family.
        ProjectProcessor = RevitExpressTools,
        // Name FeatureLine2Alignment (118) gives the Civil 3D family.
        CROSSCUTTING = CIMTools,
        // Names DataWizard's (114) windows give the Civil 3D family.
        AutoCAD = CIMTools,
        DataExtraction = CIMTools,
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
        // Names ModelCompare's menus give a bug report, a support request and the help on its grid view.
        REPORT_BUG = Bug,
        CUSTOMER_SUPPORT = Support,
        NoCompabilityGridView = Support,
        // Names CorridorMapper's versions give a support request from their product.
        AutoCAD = Support,
        CORRIDORMAPPER = Support,
        telbezoSupportType_CIM = Support,
        // Where ScheduleXL (180) asks support from: its support menu, its help menu and its main form.
        SupportMenu = Support,
        HelpMenu = Question,
        MainForm = SupportForm,
        // Names InvisibilityAdvisor's menus use for asking support (by mail, phone or remote session).
        Email = Support,
        Phone = Support,
        RemoteSupport = Support,
        // Name LayerTrace (127) gives a feature request.
        RequestFeature = Feature,
        // Names LayerBoss's forms give a support request (and Email, above) and a feature request.
        LayerBossArchitecture = Support,
        ProductPlusEmailAddress = Support,
        NewFeature = Feature,
        // The name older add-ins (160) use for Support (one meaning, two names).
        General = Support,
        // Names ParameterJammer (166) gives a support request about Revit or the website, and a sales question.
        Revit = Support,
        Website = Support,
        Sales = Question,
        // Names ProjectFileUpgrader gives a support request and a priority one (both are sent as support).
        RequestSupport = Support,
        // Names ViewCreator's (186) menus give a support request and feedback.
        ContactSupport = Support,
        Feedback = Question,
        PrioritySupport = Support,
        // Names ProjectProcessor (174) gives a bug report and a feature request.
        BugReport = Bug,
        FeatureRequest = Feature,
        // Names SpreadsheetLink's (184) main form gives a subscription and a general support request and a question on the product.
        SUBSCRIPTION = Support,
        GENERAL = Support,
        PRODUCT = Question,
        // Name FeatureLine2Alignment (118) gives a support request from its Civil 3D product.
        Civil3D = Support,
        // Name LinetypeManager's support button gives a support request.
        CIMSupportFAQ = Support,
        // Names DataWizard (114) gives a buy-now request (a sales question) and a remote help request.
        ProductPage = Question,
        RemoteHelp = Support
    }
}
