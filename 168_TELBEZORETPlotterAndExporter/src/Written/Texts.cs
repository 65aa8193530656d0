namespace TELBEZO.RET.PlotterAndExporter
{
    // The texts PlotterAndExporter reads by name from resource classes no folder holds (written from their callers):
    // each text says what its name says, with a place for every value its callers format into it.
    internal static class Resources
    {
        internal static string ArgumentNullInternalError => "Argument null internal error";
        internal static string AttemptToDraggedWrongViewTypeToExportFormat => "Attempt to dragged wrong view type to export format";
        internal static string BeginProcessingIFCFormatComponent => "Begin processing ifcformat component";
        internal static string CombinedFileNameProjectInfoParameterNotAvailableWillBeEmpty => "Combined file name project info parameter not available will be empty {0}";
        internal static string CommonFileNameProjectInfoParameterNotAvailableWillBeEmpty => "Common file name project info parameter not available will be empty {0}";
        internal static string CommonFileNameViewParameterNotAvailableWillBeEmpty => "Common file name view parameter not available will be empty {0}";
        internal static string DoneProcessingThisFormat => "Done processing this format";
        internal static string ErrorDeletingFile => "Error deleting file {0} {1}";
        internal static string ErrorExportingFile => "Error exporting file {0} {1}";
        internal static string ErrorExportingFileGeneralError => "Error exporting file general error {0}";
        internal static string ErrorProcessingConfigurationIFCFileVersionNotSupported => "Error processing configuration ifcfile version not supported {0}";
        internal static string Error_Template_CustomTextForFileNameNotSet => "Error template custom text for file name not set {0}";
        internal static string ExportIFCNoViewsToExport => "Export ifcno views to export";
        internal static string ExportSpaceBoundaryLevelFirstLevel => "Export space boundary level first level";
        internal static string ExportSpaceBoundaryLevelNone => "Export space boundary level none";
        internal static string ExportSpaceBoundaryLevelSecondLevel => "Export space boundary level second level";
        internal static string ExportedThisFormatToFile => "Exported this format to file";
        internal static string ExportingIFC => "Exporting ifc";
        internal static string ExportingThisFormatToFile => "Exporting this format to file {0} {1}";
        internal static string ExportingViewProgressMessage => "Exporting view progress message {0} {1} {2}";
        internal static string GetViewsForFilterViewWildcard => "Get views for filter view wildcard {0}";
        internal static string IFCExportCannotFindView => "Ifcexport cannot find view {0} {1}";
        internal static string IFCExportCommonViewFileNameNoDateTimeEmptyData => "Ifcexport common view file name no date time empty data";
        internal static string IFCExportCommonViewFileNameParameterRequired => "Ifcexport common view file name parameter required";
        internal static string IFCExportGettingViewForFilterViewNoWildcard => "Ifcexport getting view for filter view no wildcard {0} {1}";
        internal static string IFCExportGettingViewsForFilterViewNoWildcard => "Ifcexport getting views for filter view no wildcard {0}";
        internal static string IFCExportNotAvailable => "Ifcexport not available";
        internal static string IFCExportVerboseGettingViewForFilterViewNoWildcard => "Ifcexport verbose getting view for filter view no wildcard {0} {1}";
        internal static string IFCExportVerboseGettingViewsForFilterViewNoWildcard => "Ifcexport verbose getting views for filter view no wildcard {0}";
        internal static string IFCExportViewSheetSetForFilterView => "Ifcexport view sheet set for filter view {0}";
        internal static string IFCExportViewSheetSetForFilterViewCannotFind => "Ifcexport view sheet set for filter view cannot find {0}";
        internal static string IFCExportWildcard => "Ifcexport wildcard";
        internal static string IFCExportWildcardDidNotFindAnyViews => "Ifcexport wildcard did not find any views {0} {1} {2}";
        internal static string IFCExportWildcardFoundThisName => "Ifcexport wildcard found this name {0} {1}";
        internal static string IFCExportWildcardOrSetCannotFind => "Ifcexport wildcard or set cannot find {0} {1}";
        internal static string IFCExportWildcardOrSetFoundSome => "Ifcexport wildcard or set found some {0} {1}";
        internal static string IFCVersionIFC2x2 => "Ifcversion ifc2x2";
        internal static string IFCVersionIFC2x3 => "Ifcversion ifc2x3";
        internal static string IFCVersionIFC2x3BFM => "Ifcversion ifc2x3 bfm";
        internal static string IFCVersionIFC2x3CV2 => "Ifcversion ifc2x3 cv2";
        internal static string IFCVersionIFCBCA => "Ifcversion ifcbca";
        internal static string IFCVersionIFCCoBIE => "Ifcversion ifcco bie";
        internal static string ModuleName => "Module name";
        internal static string NullReferenceException_EventLoggingDSFunctions => "Null reference exception event logging dsfunctions";
        internal static string NullReferenceException_ExportDocument => "Null reference exception export document";
        internal static string NullReferenceException_ExportFBXSetting => "Null reference exception export fbxsetting";
        internal static string NullReferenceException_ProjectViewRow => "Null reference exception project view row";
        internal static string NullReferenceException_RevitDocumentFunctions => "Null reference exception revit document functions";
        internal static string NullReferenceException_setFormatViewRows => "Null reference exception set format view rows";
        internal static string OverwritingExistingFile => "Overwriting existing file {0}";
        internal static string OverwroteExistingFile => "Overwrote existing file";
        internal static string PlotAndExportCombinedFileNameEmpty => "Plot and export combined file name empty";
        internal static string PlotAndExportResultForCombinedFileNameEmptyCustomText => "Plot and export result for combined file name empty custom text {0}";
        internal static string PlotAndExportResultForViewFileNameEmptyCustomText => "Plot and export result for view file name empty custom text {0}";
        internal static string PosseCategoryExport => "Posse category export";
        internal static string PosseCategoryOneTimeExports => "Posse category one time exports";
        internal static string RevitToIFCElementMappingFileInvalid => "Revit to ifcelement mapping file invalid {0}";
        internal static string RevitToIFCElementMappingFileMissing => "Revit to ifcelement mapping file missing";
        internal static string Sheet => "Sheet";
        internal static string SheetNameSpaceName => "Sheet name space name {0} {1}";
        internal static string Sheets => "Sheets";
        internal static string String_AllViewDisciplines => "String all view disciplines";
        internal static string String_AllViewTypes => "String all view types";
        internal static string String_Error_CombinedFileNameHasNoDateParam => "String error combined file name has no date param";
        internal static string String_Error_FileNameCombinedParamNameProjInfoTemplate => "String error file name combined param name proj info template {0}";
        internal static string String_Error_FileNameHasNoDateParam => "String error file name has no date param";
        internal static string String_Error_NoDateParamAndNoCustomDatePicked => "String error no date param and no custom date picked";
        internal static string String_Error_NoFBXViewFormatSetForExport => "String error no fbxview format set for export";
        internal static string String_Error_NoFBXViewFormatsWillExported => "String error no fbxview formats will exported";
        internal static string String_Error_ParamNotFoundOnViewTemplate => "String error param not found on view template {0}";
        internal static string String_Error_ParamNotFoundProjInfoTempalte => "String error param not found proj info tempalte {0}";
        internal static string String_ExcludingMoreInfo => "String excluding more info {0} {1}";
        internal static string String_ExcludingNameViewTypeName => "String excluding name view type name {0} {1}";
        internal static string String_ExportProcess => "String export process";
        internal static string String_ExportingCombinedFileAll => "String exporting combined file all";
        internal static string String_ExportingCombinedFileTemplate => "String exporting combined file template {0}";
        internal static string String_ExportingProcessException => "String exporting process exception {0}";
        internal static string String_FBXExportNotAvailable => "String fbxexport not available";
        internal static string String_FBXOptionsTemplate => "String fbxoptions template";
        internal static string String_FailedLower => "String failed lower";
        internal static string String_FailedTitleCase => "String failed title case";
        internal static string String_FailedToCalculateCombinedFileTemplate => "String failed to calculate combined file template {0} {1}";
        internal static string String_FailedToExportCombinedFileTemplate => "String failed to export combined file template {0} {1}";
        internal static string String_FileAlreadyExistWillAttemptOverwrite => "String file already exist will attempt overwrite {0}";
        internal static string String_FilterCausingNone => "String filter causing none {0} {1} {2}";
        internal static string String_FilteredViewsCountLog0 => "String filtered views count log0";
        internal static string String_FilteringViewList => "String filtering view list";
        internal static string String_FinishingUp => "String finishing up";
        internal static string String_ModuleName => "String module name";
        internal static string String_NameColon => "String name colon";
        internal static string String_NameOfViewTypeNotFoundTemplate => "String name of view type not found template {0} {1}";
        internal static string String_NameSheetNumberTemplate => "String name sheet number template {0} {1}";
        internal static string String_StartingExportProcessing => "String starting export processing";
        internal static string String_SucceededLower => "String succeeded lower";
        internal static string String_SucceededTitleCase => "String succeeded title case";
        internal static string String_TemplateAllOfAType => "String template all of atype";
        internal static string String_TemplateError_ViewSetIsInvalid => "String template error view set is invalid {0}";
        internal static string String_TemplateExcludingMoreInfo => "String template excluding more info {0}";
        internal static string String_TemplateExportingName => "String template exporting name {0} {1} {2}";
        internal static string String_TemplateExportingNameMatchingSheetWildcard => "String template exporting name matching sheet wildcard {0}";
        internal static string String_TemplateExportingNameMatchingWildcard => "String template exporting name matching wildcard {0}";
        internal static string String_TemplateForViewSheetSet => "String template for view sheet set {0}";
        internal static string String_TemplateOfViewSetName => "String template of view set name";
        internal static string String_TemporaryTransactionForExport => "String temporary transaction for export";
        internal static string String_UnsupportedViewType => "String unsupported view type";
        internal static string String_ViewWithNameOfViewTypeNotFoundTemplate => "String view with name of view type not found template {0} {1}";
        internal static string String_ViewWithSheetNumberAndNameNotFoundTemplate => "String view with sheet number and name not found template {0}";
        internal static string String_WildcardExcludedMatchingAllNoMoreInfo => "String wildcard excluded matching all no more info {0} {1}";
        internal static string String_WildcardMatchingAll => "String wildcard matching all {0} {1}";
        internal static string UnableToDragViewSheet2ToEport => "Unable to drag view sheet2 to eport {0}";
        internal static string Unknown => "Unknown";
        internal static string View => "View";
        internal static string ViewNoLongerExistsInTheCurrentDocument => "View no longer exists in the current document";
        internal static string ViewSheetSets => "View sheet sets";
        internal static string Wildcard => "Wildcard";
        internal static string WildcardForSheetViewType => "Wildcard for sheet view type {0}";
        internal static string WrongViewsDragged => "Wrong views dragged";
        internal static string _to_export_column_of_the_grid_can_not_be_achieved__Please_check_view_toolTip => "To export column of the grid can not be achieved please check view tool tip";
    }

    internal static class Strings
    {
        internal static string Export => "Export";
        internal static string ExportCancelRequestReceived => "Export cancel request received";
        internal static string ExportExceptionCouldNotExportCreateFile => "Export exception could not export create file {0} {1}";
        internal static string ExportModelCompareAppendVersionKey => "Export model compare append version key";
        internal static string ExportModelCompareCouldNotLocateSnapshotFilterSettingsFile => "Export model compare could not locate snapshot filter settings file {0}";
        internal static string ExportModelCompareDataRetrieved => "Export model compare data retrieved";
        internal static string ExportModelCompareErrorReadingSnapshotFilterSettingsFile => "Export model compare error reading snapshot filter settings file {0} {1}";
        internal static string ExportModelCompareExpcetionOccurredWhileRetrievingData => "Export model compare expcetion occurred while retrieving data {0}";
        internal static string ExportModelCompareFailedSavingSnapshotData => "Export model compare failed saving snapshot data {0} {1}";
        internal static string ExportModelCompareNoDataInEmptyProjectMode => "Export model compare no data in empty project mode";
        internal static string ExportModelCompareNoDataRetrievedCheckSnapshotFilter => "Export model compare no data retrieved check snapshot filter";
        internal static string ExportModelCompareNoSnapshotFilterSettingsFileName => "Export model compare no snapshot filter settings file name";
        internal static string ExportModelCompareReplacedExistingFile => "Export model compare replaced existing file {0}";
        internal static string ExportModelCompareSavedSnapshotData => "Export model compare saved snapshot data {0}";
        internal static string ExportModelCompareSavingSnapshotData => "Export model compare saving snapshot data {0}";
        internal static string ExportValidateBeginningValidation => "Export validate beginning validation";
        internal static string ExportValidateFileNameCustomTextMissing => "Export validate file name custom text missing {0}";
        internal static string ExportValidateFileNameSettingsMissing => "Export validate file name settings missing";
        internal static string ExportValueFileNameInvalidProjectInformationParameter => "Export value file name invalid project information parameter {0}";
        internal static string SettingsValidationSettingsValidation => "Settings validation settings validation";
    }

    internal static class MessagesCentral
    {
        internal static string DGNExport_NoFormsOrSheetsPass => "Dgnexport no forms or sheets pass";
        internal static string DWG_Sheets_LacksFileName => "Dwg sheets lacks file name";
        internal static string DWG_Views_LacksFileName => "Dwg views lacks file name";
        internal static string ERR_EXPORTDGN_NO_RevitExportDGNSettingsName => "Err exportdgn no revit export dgnsettings name";
        internal static string ERR_EXPORTDGN_RevitExportDGNSettingsName_NOT_FOUND => "Err exportdgn revit export dgnsettings name not found {0}";
        internal static string ERR_NO_VIEWS_TO_EXPORT => "Err no views to export";
        internal static string Err_1008 => "Err 1008";
        internal static string Err_DwgSheet_ParameterNameNotFoundInProjectInformationParameters => "Err dwg sheet parameter name not found in project information parameters {0}";
        internal static string Err_DwgSheet_ParameterNameNotFoundInSheetParameters => "Err dwg sheet parameter name not found in sheet parameters {0}";
        internal static string Err_No_Dwg_Sheet_FileNameParameter_CustomText => "Err no dwg sheet file name parameter custom text {0}";
        internal static string ExportDGN_ContextKey => "Export dgn context key";
        internal static string GenericDateSeparator => "Generic date separator";
        internal static string Msg_AnyViewType => "Msg any view type";
        internal static string Msg_DGNViewQualified => "Msg dgnview qualified {0} {1}";
        internal static string Msg_ErrorCreatingOutputFile => "Msg error creating output file {0} {1}";
        internal static string Msg_ExportCannotComplete => "Msg export cannot complete {0}";
        internal static string Msg_GeneratingDGNForSheetX => "Msg generating dgnfor sheet x {0} {1} {2}";
        internal static string Msg_GeneratingDGNForViewX => "Msg generating dgnfor view x {0} {1} {2}";
        internal static string Msg_GenericView => "Msg generic view";
        internal static string Msg_HatchPatternFileNotFound => "Msg hatch pattern file not found {0}";
        internal static string Msg_HowClever => "Msg how clever";
        internal static string Msg_NeitherViewNorSheetHasValidParams => "Msg neither view nor sheet has valid params {0}";
        internal static string Msg_NoNewViewsFound => "Msg no new views found {0} {1}";
        internal static string Msg_NoParameterValueSet => "Msg no parameter value set {0}";
        internal static string Msg_ProcessingExportDGNSettings => "Msg processing export dgnsettings";
        internal static string Msg_Processing_Complete => "Msg processing complete";
        internal static string Msg_Processing_SheetDGN => "Msg processing sheet dgn {0} {1}";
        internal static string Msg_Processing_ViewDGN => "Msg processing view dgn {0} {1}";
        internal static string Msg_ProjectDashboardDesc => "Msg project dashboard desc {0}";
        internal static string Msg_ProjectInformationParameterNotFound => "Msg project information parameter not found {0}";
        internal static string Msg_QualificationError => "Msg qualification error {0} {1} {2}";
        internal static string Msg_QualificationErrorSheets => "Msg qualification error sheets {0}";
        internal static string Msg_SearchingProjectDashboardSheetsMatchingX => "Msg searching project dashboard sheets matching x {0}";
        internal static string Msg_SearchingProjectDashboardViewsMatchingX => "Msg searching project dashboard views matching x {0}";
        internal static string Msg_SheetDocDesc => "Msg sheet doc desc {0} {1}";
        internal static string Msg_SheetNotFoundInDocument => "Msg sheet not found in document {0} {1}";
        internal static string Msg_SheetNotFoundInProject => "Msg sheet not found in project {0}";
        internal static string Msg_ViewDiscipline => "Msg view discipline";
        internal static string Msg_ViewInstanceParameterNotFound => "Msg view instance parameter not found {0}";
        internal static string Msg_ViewNotFoundInDocument => "Msg view not found in document {0} {1}";
        internal static string Msg_ViewNotFoundInProject => "Msg view not found in project {0} {1}";
        internal static string Msg_ViewProjectDashboardDesc => "Msg view project dashboard desc {0} {1}";
        internal static string Msg_ViewType => "Msg view type";
        internal static string Msg_WarnFileOverwritten => "Msg warn file overwritten {0}";
        internal static string Search_WildcardFound => "Search wildcard found {0} {1}";
    }

    internal static class CommonStrings
    {
        internal static string AddToMultipleFormatsTitle => "Add to multiple formats title";
        internal static string AddtoMultipleCheckedPrintSetsTitle => "Addto multiple checked print sets title";
        internal static string CreatePrintSetConfirmation => "Create print set confirmation";
        internal static string CreatePrintSetsMessage => "Create print sets message";
        internal static string Error => "Error";
        internal static string ExportPrinterDroppedSheets => "Export printer dropped sheets {0}";
        internal static string ExportPrinterDroppedViews => "Export printer dropped views {0} {1}";
        internal static string ExportPrinterNameWilcardDropEvent => "Export printer name wilcard drop event {0}";
        internal static string ExportPrinterValidationMissingCombinedNameParameters => "Export printer validation missing combined name parameters";
        internal static string ExportPrinterValidationMissingCombinedParameter => "Export printer validation missing combined parameter {0}";
        internal static string ExportPrinterValidationMissingCustomText => "Export printer validation missing custom text {0}";
        internal static string ExportPrinterValidationMissingPrintSettingInformation => "Export printer validation missing print setting information";
        internal static string ExportPrinterValidationMissingPrintSettingWithName => "Export printer validation missing print setting with name {0}";
        internal static string ExportPrinterValidationMissingPrinterInformation => "Export printer validation missing printer information";
        internal static string ExportPrinterValidationMissingPrinterWithName => "Export printer validation missing printer with name {0}";
        internal static string ExportPrinterValidationMissingSheetNameParametersAndDate => "Export printer validation missing sheet name parameters and date";
        internal static string ExportPrinterValidationMissingViewNameParametersAndDate => "Export printer validation missing view name parameters and date";
        internal static string ExportPrinterValidationMissingViewSheetNameParametersAndDate => "Export printer validation missing view sheet name parameters and date";
        internal static string ExportPrinterValidationMissingViewSheetParameter => "Export printer validation missing view sheet parameter {0}";
        internal static string ExportPrinterValidationNoItemDefined => "Export printer validation no item defined";
        internal static string ExportPrinterValidationNoItemsDefinedYet => "Export printer validation no items defined yet";
        internal static string ExportPrinterValidationNoSheetWithNameAndNumber => "Export printer validation no sheet with name and number {0} {1}";
        internal static string ExportPrinterValidationNoSheetWithNameViewSheetSet => "Export printer validation no sheet with name view sheet set {0}";
        internal static string ExportPrinterValidationNoSheetWithNameWildcard => "Export printer validation no sheet with name wildcard {0}";
        internal static string ExportPrinterValidationNoViewWithName => "Export printer validation no view with name {0} {1}";
        internal static string ExportPrinterValidationNoViewWithNameWildcard => "Export printer validation no view with name wildcard {0} {1} {2}";
        internal static string ExportPrinterViewDropSheet => "Export printer view drop sheet {0}";
        internal static string ExportPrinterViewDropView => "Export printer view drop view {0} {1}";
        internal static string ExportPrinterViewSheetSetDropEvent => "Export printer view sheet set drop event {0}";
        internal static string ExportPrinterWildcardDropEvent => "Export printer wildcard drop event {0}";
        internal static string ExportPrinterWildcardDropEventDetailsNameWildcard => "Export printer wildcard drop event details name wildcard";
        internal static string ExportPrinterWildcardDropEventDetailsViewSheetSet => "Export printer wildcard drop event details view sheet set";
        internal static string ExportPrinterWildcardMatchEvent => "Export printer wildcard match event {0} {1}";
        internal static string ExportPrinterWildcardMatchEventFound => "Export printer wildcard match event found {0} {1}";
        internal static string ExportPrinterWildcardMatchEventFoundAdding => "Export printer wildcard match event found adding {0} {1}";
        internal static string FilesLabel => "Files label";
        internal static string PrefixNameSeparator => "Prefix name separator";
        internal static string SameFileInMultipleExport => "Same file in multiple export {0}";
        internal static string SameIdInMultipleExport => "Same id in multiple export {0}";
    }

    internal static class STR
    {
        internal static string _1062 => "1062";
        internal static string _1175 => "1175";
        internal static string _1276 => "1276";
        internal static string _1330 => "1330";
        internal static string _1378 => "1378";
        internal static string _1500 => "1500";
        internal static string _1781 => "1781";
        internal static string _1818 => "1818";
        internal static string _1858 => "1858";
        internal static string _1902 => "1902";
        internal static string _1946 => "1946";
        internal static string _1990 => "1990";
        internal static string _2034 => "2034";
        internal static string _2075 => "2075";
        internal static string _2125 => "2125";
        internal static string _2168 => "2168";
        internal static string _321 => "321";
        internal static string _482 => "482";
        internal static string _573 => "573";
        internal static string _620 => "620";
        internal static string _661 => "661 {0}";
        internal static string _70 => "70";
        internal static string _872 => "872";
    }

    internal static class Resources_Language
    {
        internal static string APDNDNFBDDJMDADLGOBMDIAALOEMJDCAIOIE => "Apdndnfbddjmdadlgobmdiaaloemjdcaioie";
        internal static string APMPCIBLIILIJFOOIOFPIKPPPGGPPGKDBIPE => "Apmpcibliilijfooiofpikpppggppgkdbipe {0}";
        internal static string BDIMILELHHLCELBOCHDDJFGCOFNLHHMPDHIP_COLUMN => "Bdimilelhhlcelbochddjfgcofnlhhmpdhip column";
        internal static string CLGHKIIJFEBDFMEAMPKKEMFGEPLFLEOIBGJL => "Clghkiijfebdfmeampkkemfgeplfleoibgjl";
        internal static string CNECOHLFFHNEPHNDINECLKEKJAFGKJALCOKIM => "Cnecohlffhnephndineclkekjafgkjalcokim";
        internal static string EFIOEAIJAGIICFBLNHLJCKMAGKPMAKLJFKAF => "Efioeaijagiicfblnhljckmagkpmakljfkaf";
        internal static string GIOPOCFBNCOOMIFDEIBGKOAIPDCDCKMDGNLK => "Giopocfbncoomifdeibgkoaipdcdckmdgnlk";
        internal static string HELPER__ARE_YOU_SURE => "Helper are you sure";
        internal static string HGLKLFPGKHBHNJAJJJONLDLMGMBGHMGNBFOI => "Hglklfpgkhbhnjajjjonldlmgmbghmgnbfoi {0}";
        internal static string HNNPJOHDOIMMHGLFKGMNGCNLKNMEHFHMNMII => "Hnnpjohdoimmhglfkgmngcnlknmehfhmnmii";
        internal static string HPHKFKPLABFABGHJBAJGMAKPKJAKLMLIGFEM => "Hphkfkplabfabghjbajgmakpkjaklmligfem {0} {1} {2}";
        internal static string INLGJCOHCEJMAMBLKHNECHMINPGJJCNLLMFB => "Inlgjcohcejmamblkhnechminpgjjcnllmfb";
        internal static string JAKLLNDOIGCFAEGEHMKJJMKDJPLOAGPPDINH => "Jakllndoigcfaegehmkjjmkdjploagppdinh";
        internal static string JCOABHLBIMHDGOJFPHGIHONLFMGBFJODGFKP => "Jcoabhlbimhdgojfphgihonlfmgbfjodgfkp {0}";
        internal static string JIDFAJDAELOOLKALGIJBIPJCPHGOGCFIJECE => "Jidfajdaeloolkalgijbipjcphgogcfijece {0}";
        internal static string JIDPFOMODIADHIKJKHGFOCOFHAAOHHEEOBKD => "Jidpfomodiadhikjkhgfocofhaaohheeobkd";
        internal static string JKIOGFOIBIJEOPEPJKKDEIFOADHDIOINBDDJ => "Jkiogfoibijeopepjkkdeifoadhdioinbddj";
        internal static string LHNFNFINCHGDMHIGKDNEOOIFKPIMJFIFBFKE => "Lhnfnfinchgdmhigkdneooifkpimjfifbfke";
        internal static string LIKAMMLPLDPNLIEMKIIBNOBHOLGFMKHJHJMO => "Likammlpldpnliemkiibnobholgfmkhjhjmo";
        internal static string OGOBKLJEGBKBOQDQMNPHNJ_COLUMN => "Ogobkljegbkboqdqmnphnj column";
    }

    internal static class Resources_Resource
    {
        internal static string EEOJFJOFKADFIBEJJBPJCBLLECNIGBFCGIKN => "Eeojfjofkadfibejjbpjcbllecnigbfcgikn";
        internal static string EFOLCHHDICAKFEBEDMBLACICJMPBKGLKHEFM => "Efolchhdicakfebedmblacicjmpbkglkhefm";
        internal static string EKJOKADJDOIJGPGDHACEDNBPDJIKGGBAPJIE => "Ekjokadjdoijgpgdhacednbpdjikggbapjie";
        internal static string GINODKMGJGIAOFECPOPMBHKKNLFLNGLFPIAC => "Ginodkmgjgiaofecpopmbhkknlflnglfpiac";
        internal static string GPIOGAIOOLAKGCENIBDCLPPNODENHOFFBAMK => "Gpiogaioolakgcenibdclppnodenhoffbamk";
        internal static string HDFODHDEDHEEIJCBIKJKCNEICLMGKCDMKLGI => "Hdfodhdedheeijcbikjkcneiclmgkcdmklgi";
        internal static string HLJAGOMFJCMIMDAAPBGHMKDDNKAAJGPHCMFH => "Hljagomfjcmimdaapbghmkddnkaajgphcmfh";
        internal static string IAIDHLFEGDGGMFFKFLJBJOEHDPJMEIIGPDEH => "Iaidhlfegdggmffkfljbjoehdpjmeiigpdeh";
        internal static string IGGBGJNOIHHBCDDOHNNPDBCMFEBOMNHHPLAO => "Iggbgjnoihhbcddohnnpdbcmfebomnhhplao";
        internal static string JDLDBNFBAACFACIBACAGONLGDNEFJNMBODKK => "Jdldbnfbaacfacibacagonlgdnefjnmbodkk";
        internal static string KALLPBHMABHKEIHABBLPIEOGOELEMBPGDLJD => "Kallpbhmabhkeihabblpieogoelembpgdljd";
        internal static string LFMHAHHMOHCPEKJJIHNOJLOJAFFFLGJJFMHN => "Lfmhahhmohcpekjjihnojlojaffflgjjfmhn";
        internal static string OMBCHPGLPLGLKAIDMIJOGPGCODDBAADAPJDB => "Ombchpglplglkaidmijogpgcoddbaadapjdb";
        internal static string PDGKILDLCCEOCCFHGMJFJMGALNDGNPFBOAFJ => "Pdgkildlcceoccfhgmjfjmgalndgnpfboafj";
        internal static string PLMADBDGDGKBGFHPMBDFCPJDOOPGGFCIDGBD => "Plmadbdgdgkbgfhpmbdfcpjdoopggfcidgbd";
    }

    internal static class Resource
    {
        internal static string ArgumentNullExceptionMessage => "Argument null exception message";
        internal static string AutoSaveConfigIni => "Auto save config ini";
        internal static string CustomFileDisplayName => "Custom file display name";
        internal static string DefaultFilePath => "Default file path";
        internal static string DefaultFilePathDisplayName => "Default file path display name";
        internal static string DwgFilterSettingFileDisplayName => "Dwg filter setting file display name";
        internal static string DwgFilterSettingFilePath => "Dwg filter setting file path";
        internal static string DwgPaperSettingFileDisplayName => "Dwg paper setting file display name";
        internal static string DwgPaperSettingFilePath => "Dwg paper setting file path";
        internal static string ModelSpace => "Model space";
        internal static string PDFCreator => "Pdfcreator";
        internal static string PDFCreatorAutoSaveConfigIniFileReadErrorMesg => "Pdfcreator auto save config ini file read error mesg {0} {1}";
        internal static string PDFCreatorAutoSaveConfigIniFileWriteErrorMesg => "Pdfcreator auto save config ini file write error mesg {0} {1}";
        internal static string PaperSpcae => "Paper spcae";
        internal static string PathNotFoundForCustomFileErrorMessage => "Path not found for custom file error message {0}";
        internal static string PathNotRootedErrorMessage => "Path not rooted error message {0}";
        internal static string PdfCreatorAppName => "Pdf creator app name";
        internal static string PdfFilterSettingFileDisplayName => "Pdf filter setting file display name";
        internal static string PdfFilterSettingFilePath => "Pdf filter setting file path";
        internal static string PdfPaperSettingFileDisplayName => "Pdf paper setting file display name";
        internal static string PdfPaperSettingFilePath => "Pdf paper setting file path";
        internal static string PropOverrideModeByEntity => "Prop override mode by entity";
        internal static string PropOverrideModeByLayer => "Prop override mode by layer";
        internal static string PropOverrideModeNewLayer => "Prop override mode new layer";
        internal static class Strings
        {
            internal static string DuplicateExportFormat => "Duplicate export format";
            internal static string DuplicateExportFormatCaption => "Duplicate export format caption";
            internal static string ErrAddChildNodesBeforeCheck => "Err add child nodes before check";
            internal static string ErrAddFormatToMultipleFormatsToolStripMenuItemClick => "Err add format to multiple formats tool strip menu item click";
            internal static string ErrFormMainKeyDown => "Err form main key down";
            internal static string ErrTreeView1DragDropMouseDown => "Err tree view1 drag drop mouse down";
            internal static string ErrTreeView1KeyDown => "Err tree view1 key down";
            internal static string ErrTreeView1MouseDownAtAddWildcardsMenu => "Err tree view1 mouse down at add wildcards menu";
            internal static string ErrTreeView1MouseDownForContextMenu => "Err tree view1 mouse down for context menu";
            internal static string ErrTreeView1Select => "Err tree view1 select";
            internal static string ErrTreeViewSelect => "Err tree view select";
            internal static string ErrTreeview1SelectAllClick => "Err treeview1 select all click";
            internal static string ErrTreeview1UnSelectAllClick => "Err treeview1 un select all click";
            internal static string UncheckSelected => "Uncheck selected";
            internal static string UncheckThis => "Uncheck this";
        }
        internal static string TextTreatmentApproximate => "Text treatment approximate";
        internal static string TextTreatmentExact => "Text treatment exact";
        internal static string ViewScale => "View scale";
    }

    internal static class ExportSettingsText
    {
        internal static string BatchMappingCharts => "Batch mapping charts";
        internal static string ClickHereToViewErrors => "Click here to view errors";
        internal static string ClickHereToViewWarnings => "Click here to view warnings";
        internal static string CopyExportFormatNavisworksSettingsResultsHeading => "Copy export format navisworks settings results heading";
        internal static string DefaultExportNavisworksFacetingFactor => "Default export navisworks faceting factor";
        internal static string DefaultSheetFileNameSeparator => "Default sheet file name separator";
        internal static string ExportFormatNavsiworksSettingsCopied => "Export format navsiworks settings copied";
        internal static string ExportFormatSettings => "Export format settings";
        internal static string FolderBrowserDialogSelectTargetFolder => "Folder browser dialog select target folder";
        internal static string FormLoadException => "Form load exception";
        internal static string LayerPresentationChartsNative => "Layer presentation charts native";
        internal static string NavisworksExportFormatSettings => "Navisworks export format settings";
        internal static string PropertyMappingChartsNative => "Property mapping charts native";
        internal static string RestorePreferencesSettingsHeading => "Restore preferences settings heading";
        internal static string SaveNavsiworksSettingsHeading => "Save navsiworks settings heading";
        internal static string SelectExportFormatOptionsFolderHeading => "Select export format options folder heading";
        internal static string SettingsSaveError => "Settings save error";
        internal static string SettingsSaveWarning => "Settings save warning";
        internal static string m_sExportNavisworksFacetingFactorFormatString => "M s export navisworks faceting factor format string";
    }
}
