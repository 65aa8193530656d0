/*
 * Keeps the shared static state and helpers of a Revit add-in: the command data a caller assigns,
 * lazily built singletons (logger, data-set factory, forms, data sets, a cache of data sets keyed
 * by project number and mode), license checks, and Revit element, schedule, level and phase
 * lookups. CommandData must be set before anything that reads Document, the version strings or the
 * language, since those properties dereference it on every call. TestEnvironment validates that
 * chain before work begins. ResetCachedObjects clears most singletons so their next access
 * rebuilds them against the document then active.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.RET.SuiteSettingsDAL;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class Common
    {
        #region private members

        /// <summary>
        /// Backing fields for the lazily created properties below; each stays null until its
        /// property is first read, and ResetCachedObjects sets most of them back to null.
        /// </summary>
        private static FormSpreadSheet _formSpreadsheet;
        private static LoggingFunctions _addInLogger;

        private static DashboardDSFactory _dashboardDSFactory;
        private static ProjectDataAccessor _projectDataAccessor;
        private static DashboardDS _dashboardDS;
        private static UserSettings2DS _userSettings2DS;
        private static ImportResultDS _importResultDS;
        private static RevitWindowHandle _hostWindowHandle;
        /// <summary>
        /// Keys are the project number followed by the PM-mode flag, built with
        /// string.Format("{0}{1}"): project 42 in PM mode gives "42True", and project 42 otherwise
        /// gives "42False".
        /// </summary>
        private static Dictionary<string, DashboardDS> _dashboardDSCache;
        private static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL _telbezoSettings;
        /// <summary>
        /// ResetCachedObjects does not clear this field, so the schedule built on first access
        /// lasts for the whole session.
        /// </summary>
        private static DashboardDS _currentSchedule;

        #endregion // End of private members

        internal static string NullString = "NULL";
        internal static string FreeUserNotificationTitle = "Revit Extensions Toolbox - FREE Edition";
        internal static Guid ProductIdGuid = new Guid("00000000-0000-0000-0000-000000000000");

        /// <summary>
        /// Must be assigned before Document, RevitBuildVersion, RevitVersionNumber or
        /// ApplicationLanguage is read, or those throw NullReferenceException.
        /// </summary>
        private static ExternalCommandData _commandData;
        internal static ExternalCommandData CommandData
        {
            get { return Common._commandData; }
            set { Common._commandData = value; }
        }

        private static FormMain _hostForm;
        internal static FormMain HostForm
        {
            get { return Common._hostForm; }
            set { Common._hostForm = value; }
        }

        private static LicenseManager _licenseManager;
        internal static LicenseManager LicenseManager
        {
            get { return Common._licenseManager; }
            set { Common._licenseManager = value; }
        }

        private static bool _canShowFreeTrialWindow = false;
        internal static bool CanShowFreeTrialWindow
        {
            get { return Common._canShowFreeTrialWindow; }
            set { Common._canShowFreeTrialWindow = value; }
        }

        private static int _activeScheduleIndex;
        internal static int ActiveScheduleIndex
        {
            get { return Common._activeScheduleIndex; }
            set { Common._activeScheduleIndex = value; }
        }

        internal static List<FamilyInstance> CachedRevitTags;

        /// <summary>
        /// Starts as an empty list rather than null; ResetCachedObjects leaves it alone.
        /// </summary>
        private static List<FamilyInstance> _allFamilyInstances = new List<FamilyInstance>();
        internal static List<FamilyInstance> AllFamilyInstances
        {
            get { return Common._allFamilyInstances; }
            set { Common._allFamilyInstances = value; }
        }

        /// <summary>
        /// Read fresh on every access, so it follows whichever document is active; it throws when
        /// there is no active UI document, which TestEnvironment checks first.
        /// </summary>
        internal static Document Document
        {
            get { return Common.CommandData.Application.ActiveUIDocument.Document; }
        }

        internal static string RevitBuildVersion
        {
            get { return Common.CommandData.Application.Application.VersionBuild; }
        }

        internal static string RevitVersionNumber
        {
            get { return Common.CommandData.Application.Application.VersionNumber; }
        }

        private static string _productVersion;
        internal static string ProductVersion
        {
            get { return Common._productVersion; }
            set { Common._productVersion = value; }
        }

        internal static string ApplicationLanguage
        {
            get { return Common.CommandData.Application.Application.Language.ToString(); }
        }

        internal static string AddInDirectory
        {
            // The folder holding the running add-in assembly, taken from its Location.
            get { return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location); }
        }

        private static ProductDeploymentData _productPathAndDeploymentData;
        internal static string CurrentProductDescription
        {
            get { return Common.ProductPathAndDeploymentData.GetDescription(Common.ProductIdGuid); }
        }
        internal static bool IsCurrentProductFree
        {
            get { return Common.ProductPathAndDeploymentData.IsFree(Common.ProductIdGuid); }
        }
        internal static string GetCurrentProductName()
        {
            // Removes every "2020" in the name, not just a suffix: a name "Spreadsheet Link 2020"
            // becomes "Spreadsheet Link " with the trailing space kept.
            return Common.ProductPathAndDeploymentData.GetName(Common.ProductIdGuid).Replace("2020", "");
        }
        internal static string GetProductSettingsFolder()
        {
            // The folder sits under the user's roaming application data, named with a fixed prefix
            // plus the product name from GetCurrentProductName.
            string productSettingsPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO " + GetCurrentProductName());
            if (!Directory.Exists(productSettingsPath))
            {
                try
                {
                    Directory.CreateDirectory(productSettingsPath);
                }
                catch
                {
                    // unable to create directory for user settings; non fatal since only impact is default schedule that comes with the product is reloaded each time from ProductPath
                }
            }
            // Returned even when creation failed, so callers can get a path that does not exist.
            return productSettingsPath;
        }
        internal static string CrewSettingsFilename()
        {
            return "CrewSettings.dat";
        }
        internal static string ProjectSettingsAndAssignmentsFilename()
        {
            return "ProjectSettingsAndAssignments.dat";
        }
        internal static string ImportLogFilename()
        {
            return "ImportLog.dat";
        }
        /// <summary>
        /// Leaves _dashboardDSFactory, _telbezoSettings, _currentSchedule,
        /// _productPathAndDeploymentData and the public fields in place, so those outlive a reset.
        /// </summary>
        internal static void ResetCachedObjects()
        {
            Common._formSpreadsheet = null;
            Common._addInLogger = null;
            Common._projectDataAccessor = null;
            Common._dashboardDS = null;
            Common._userSettings2DS = null;
            Common._importResultDS = null;
            Common._hostWindowHandle = null;
            Common._dashboardDSCache = null;
        }
        internal static int GetRevitVersion()
        {
            // Fixed value; TestEnvironment compares it to the running Revit's VersionNumber, and
            // CurrentSchedule passes it to the factory.
            return 2020;
        }
        /// <summary>
        /// Each check guards the dereference in the next, so the order matters: CommandData, then
        /// Application, then ActiveUIDocument, before Document is touched. Every failure throws a
        /// plain Exception whose message is meant for the user.
        /// </summary>
        internal static void TestEnvironment()
        {
            if (CommandData == null)
            {
                throw new Exception("Revit CommandData object is null.");
            }

            if (CommandData.Application == null)
            {
                throw new Exception("Revit CommandData.Application object is null. This program is required to be run from Revit.");
            }

            if (CommandData.Application.ActiveUIDocument == null)
            {
                throw new Exception(string.Format("There is no Revit project document open. Please open a Revit project before executing the {0} command.", Common.NullString));
            }

            if (CommandData.Application.ActiveUIDocument.Document.IsFamilyDocument)
            {
                throw new Exception(string.Format("The current document is a family document. Please open a Revit project before executing the {0} command.", Common.NullString));
            }

            if (string.IsNullOrWhiteSpace(CommandData.Application.ActiveUIDocument.Document.PathName))
            {
                throw new Exception(string.Format("Unable to determine your project directory, the Revit project may not be saved. Please open a Revit project file (rvt) before executing the {0} command.", Common.NullString));
            }

            // The comparison is between strings, so Revit's VersionNumber must equal "2020"
            // exactly.
            if (CommandData.Application.Application.VersionNumber != GetRevitVersion().ToString())
            {
                throw new Exception("Product DLL doesn't match the version of Revit that is running.");
            }
        }
        internal static string ProductName()
        {
            return "Revit Extensions Toolbox";
        }
        internal static void CheckIfUserHasLicenseForProduct(ref LicenseManager licenseManager, ref bool continueLoadingAddIn, IWin32Window windowHandle = null)
        {
            try
            {
                // Set false first so that any exception below leaves the caller with false.
                continueLoadingAddIn = false;

                string addInDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                LicenseManagerParams lmParams = new LicenseManagerParams(Common.ProductIdGuid, addInDirectory, AuthenticationEnvironment.Production,
                    TelbezoEnvironment.Integrations2020, RevitVersionNumber, RevitBuildVersion, ApplicationLanguage, Assembly.GetExecutingAssembly(), windowHandle,
                    Common.TELBEZOSettings().CurrentUserIsAllowedToChangeLicenseSettings(),
                    Common.TELBEZOSettings().CurrentUserIsAllowedToBorrowAFloatingLicense(),
                    Common.TELBEZOSettings().CurrentUserIsAllowedToBuyNow());

                // The license-permission flags passed in come from the suite settings object
                // created by TELBEZOSettings.
                licenseManager = new LicenseManager(ProductName(), lmParams, false);

                // A Free result disposes the manager and hands back null; every other license
                // type, listed or not, lets loading continue.
                switch (licenseManager.GetProductLicense())
                {
                    case LicenseType.Free:

                        licenseManager.Dispose();
                        licenseManager = null;

                        continueLoadingAddIn = false;
                        break;

                    case LicenseType.TemporaryLicense:
                    case LicenseType.PunchoutCustom:
                        continueLoadingAddIn = true; //we have a useable license
                        break;

                    default:
                        continueLoadingAddIn = true; //we have a useable license
                        break;
                }
            }
            catch (Exception ex)
            {
                // After an exception continueLoadingAddIn stays false, while licenseManager holds
                // either the caller's original value or the new manager, depending on whether the
                // failure came before or after construction.
                Common.LogAndNotifyException(ex, "Cannot determine product licensing", null);
            }
        }
        /// <summary>
        /// A null manager counts as valid, which is the state CheckIfUserHasLicenseForProduct
        /// leaves after a Free license; otherwise the manager's IsStillValid result decides.
        /// </summary>
        internal static bool LicenseIsValidForRevitSession(LicenseManager licenseManager)
        {
            return (licenseManager == null || licenseManager.IsLicenseStillValid(true).IsStillValid);
        }
        internal static void SetLicenseMessage(string message)
        {
        }
        /// <summary>
        /// Any failure while loading deployment data or reading the location gives an empty string
        /// instead of an exception.
        /// </summary>
        internal static string GetUserGuideLocation()
        {
            try
            {
                return Common.ProductPathAndDeploymentData.GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL TELBEZOSettings()
        {
            // Created once on first call and never cleared by ResetCachedObjects.
            if (Common._telbezoSettings == null)
            {
                Common._telbezoSettings = new SuiteSettingsDAL.SuiteSettingsDAL("TELBEZO Integrations Revit 2021", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return Common._telbezoSettings;
        }
        /// <summary>
        /// The dialog call reads RevitVersionNumber, RevitBuildVersion and ApplicationLanguage, so
        /// it needs CommandData set just as the other helpers do.
        /// </summary>
        internal static void LogAndNotifyException(Exception ex, string msg, IWin32Window windowHandle)
        {
            Exception exc = null;
            // A null, empty or whitespace-only msg shows the original exception unchanged.
            if (string.IsNullOrEmpty(msg) || string.IsNullOrEmpty(msg.Trim()))
            {
                exc = ex;
            }
            else
            {
                // Otherwise a new exception is shown whose message is msg, a blank line, then the
                // original message, with the original kept as InnerException: msg "Cannot save"
                // and error "Disk full" give "Cannot save\n\nDisk full".
                exc = new Exception(string.Format("{0}\n\n{1}", msg, ex.Message), ex);
            }

            ExceptionDialog.ShowDialog(exc, Common.NullString, Assembly.GetExecutingAssembly(),
                RevitVersionNumber, RevitBuildVersion, ApplicationLanguage, windowHandle);
        }
        internal static void LogAndNotifyException(Exception ex, IWin32Window windowHandle)
        {
            LogAndNotifyException(ex, null, windowHandle);
        }
        /// <summary>
        /// Only each form's top-level Controls are switched; controls nested in a disabled
        /// container also act disabled in WinForms. HostForm must already be set, while
        /// FormSpreadsheet is created here if it was null or disposed.
        /// </summary>
        internal static void EnableDisableUIControls(bool bEnable)
        {
            foreach (System.Windows.Forms.Control dControl in Common.HostForm.Controls)
            {
                dControl.Enabled = bEnable;
            }
            foreach (System.Windows.Forms.Control dControl in Common.FormSpreadsheet.Controls)
            {
                dControl.Enabled = bEnable;
            }
        }
        #region General, Non-Revit API, code
        /// <summary>
        /// Accepts only text that parses as Int32: "12345" looks up element 12345, while "12.5",
        /// "abc" or a value beyond the int range throws. The parsed number goes on to the int
        /// overload.
        /// </summary>
        internal static Element GetElement(Document doc, string paramValue)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            if (string.IsNullOrWhiteSpace(paramValue))
            {
                throw new ArgumentNullException(paramValue);
            }
            int intTemp = int.MinValue;
            if (Int32.TryParse(paramValue, out intTemp))
            {
                intTemp = Int32.Parse(paramValue);
            }
            else
            {
                throw new Exception(string.Format("The value '{0}' could not be converted to a Revit element.", paramValue));
            }
            return GetElement(doc, intTemp);
        }
        #endregion

        #region Revit api code
        /// <summary>
        /// Returns all non-element type object collection. Note that this collection does not include element types, this.
        /// is applicable to most uses of this method, where element type objects are not specifically required.
        /// </summary>
        /// <returns>IList of Element</returns>
        internal static IList<Element> GetAllNonElementTypes()
        {
            // InvalidElementId makes the filter keep only elements that are not in any design
            // option, so design-option variants are left out alongside element types.
            ElementDesignOptionFilter edof = new ElementDesignOptionFilter(ElementId.InvalidElementId);
            return new FilteredElementCollector(Common.Document).WhereElementIsNotElementType().WherePasses(edof).ToElements();
        }

        /// <summary>
        /// Returns a Revit element, given the Revit Document and the Integer ElementID that corresponds to the desired element.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="elementId"></param>
        /// <returns></returns>
        internal static Autodesk.Revit.DB.Element GetElement(Autodesk.Revit.DB.Document doc, int elementId)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            // The int is wrapped in an ElementId and handed to the ElementId overload, which does
            // the lookup.
            ElementId elementIdObj = new ElementId(elementId);
            return GetElement(doc, elementIdObj);
        }

        /// <summary>
        /// Returns a Revit element, given the Revit Document and the Integer ElementID that corresponds to the desired element.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="elementId"></param>
        /// <returns></returns>
        internal static Element GetElement(Document doc, ElementId elementId)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (elementId == null)
            {
                throw new ArgumentNullException("elementId");
            }

            Element revitElement = null;
            // An id with no element gives null, and any exception from the lookup is swallowed so
            // the caller also gets null.
            try
            {
                revitElement = doc.GetElement(elementId) as Element;
            }
            catch
            {
                //Unable able to find the revit element. Most likely the ElementId passed into this method was not valid.
            }
            return revitElement;
        }

        /// <summary>
        /// Returns an image source, given the namespace-qualified name of the embedded image resource.
        /// </summary>
        /// <param name="embeddedImagePath"></param>
        /// <returns></returns>
        internal static System.Windows.Media.ImageSource GetImage(string embeddedImagePath)
        {
            // Manifest resource names are namespace-qualified and must match exactly; a name with
            // no match gives a null stream, and the method then returns null.
            System.IO.Stream imageStreamSource = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedImagePath);

            System.Windows.Media.ImageSource image = null;

            if (imageStreamSource != null)
            {
                // The resource is decoded as PNG, so other image formats fail here.
                System.Windows.Media.Imaging.PngBitmapDecoder pngDecoder = new System.Windows.Media.Imaging.PngBitmapDecoder(imageStreamSource,
                    System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.Default);

                // Only the first frame is used.
                image = pngDecoder.Frames[0];
            }
            return image;
        }
        #endregion

        #region DashboardData API code that interfaces with the DashboardDataFactory API.
        /// <summary>
        /// Query to determine if a given Revit project number and PM Mode have an associated DashboardDS object
        /// in cache.
        /// </summary>
        /// <param name="projectNumber"></param>
        /// <param name="isPMMode"></param>
        /// <returns></returns>
        internal static bool DoesCachedDashboardDSObjectExist(int projectNumber, bool isPMMode)
        {
            bool doesContain = false;
            // The same key format as AddDashboardDSObjectToCache and
            // RemoveCachedDashboardDSObject; all three must stay in step or lookups miss.
            string key = string.Format("{0}{1}", projectNumber, isPMMode);
            if (DashboardDSCache.ContainsKey(key))
            {
                doesContain = true;
            }
            return doesContain;
        }

        /// <summary>
        /// Tries to retrieve a cached DashboardDS object for the given revit project number and PM Mode.
        /// If no cached object exists for the given number and mode, a null object is returned.
        /// </summary>
        /// <param name="projectNumber"></param>
        /// <param name="isPMMode"></param>
        /// <returns></returns>
        internal static DashboardDS GetCachedDashboardDSObject(int projectNumber, bool isPMMode)
        {
            // Null both when nothing is cached for the key and when the cache was just recreated
            // after ResetCachedObjects.
            DashboardDS dashboardDSCached = null;
            string key = string.Format("{0}{1}", projectNumber, isPMMode);
            if (DashboardDSCache.ContainsKey(key))
            {
                dashboardDSCached = DashboardDSCache[key];
            }
            return dashboardDSCached;
        }
        #endregion

        #region Revit code.
        internal static List<Level> GetLevels()
        {
            // All Level elements in the active document, in collector order.
            List<Level> levels = new FilteredElementCollector(Common.Document).OfClass(typeof(Level)).Cast<Level>().ToList<Level>();
            return levels;
        }

        /// <summary>
        /// Returns the fields of the schedule with the given element id, in their display order.
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        internal static List<ScheduleField> GetScheduleFields(int scheduleId)
        {
            // If the id is not a schedule, GetViewSchedule returns null and the next line throws
            // NullReferenceException.
            ViewSchedule viewSchedule = GetViewSchedule(scheduleId);
            IList<ScheduleFieldId> fieldOrder = viewSchedule.Definition.GetFieldOrder();
            List<ScheduleField> scheduleFields = new List<ScheduleField>();
            // GetFieldOrder supplies the display order, and each id is turned into its
            // ScheduleField so the list follows the schedule's column order.
            for (int i = 0; i < fieldOrder.Count; i++)
            {
                scheduleFields.Add(viewSchedule.Definition.GetField(fieldOrder[i]));
            }
            return scheduleFields;
        }

        /// <summary>
        /// Returns true if the schedule with the given element id is a multi-category schedule.
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        internal static bool IsMultiCategorySchedule(int scheduleId)
        {
            ViewSchedule viewSchedule = GetViewSchedule(scheduleId);
            // A schedule with no single category has InvalidElementId as its CategoryId; a missing
            // or non-schedule id returns false rather than throwing.
            if (viewSchedule != null && viewSchedule.Definition.CategoryId == ElementId.InvalidElementId)
            {
                return true;
            }
            return false;
        }

        internal static ViewSchedule GetViewSchedule(int scheduleId)
        {
            // The as-cast gives null for a missing element or one that is not a ViewSchedule.
            return Common.Document.GetElement(new ElementId(scheduleId)) as ViewSchedule;
        }

        internal static List<FamilyInstance> GetFamilyInstancesInView(ElementId viewId)
        {
            // Passing the view id limits the collector to elements visible in that view.
            return new FilteredElementCollector(Common.Document, viewId).WhereElementIsNotElementType().OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList<FamilyInstance>();
        }

        internal static List<Phase> GetPhases()
        {
            List<Phase> phases = new List<Phase>();
            // Reset places the iterator before the first phase, so the loop collects phases in the
            // document's forward order and skips any entry that is not a Phase.
            PhaseArrayIterator phaseIterator = Common.Document.Phases.ForwardIterator();
            phaseIterator.Reset();
            while (phaseIterator.MoveNext())
            {
                Phase phase = phaseIterator.Current as Phase;
                if (phase != null)
                {
                    phases.Add(phase);
                }
            }
            return phases;
        }

        /// <summary>
        /// Returns the parameter with the given name and parameter type that belongs to the given family instance,
        /// searching the instance parameters, the parameters map and the family symbol parameters.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="parameterType"></param>
        /// <param name="familyInstance"></param>
        /// <returns></returns>
        internal static Parameter GetFamilyInstanceParameter(string parameterName, int parameterType, FamilyInstance familyInstance)
        {
            // The search runs over the list from GetRevitTags, but every test also requires the
            // entry to be the very object passed as familyInstance, so null comes back when that
            // object is not in the list, even if it has the parameter.
            List<FamilyInstance> revitTags = GetRevitTags();
            Parameter foundParameter = null;
            foreach (FamilyInstance instance in revitTags)
            {
                ParameterSet instanceParameters = instance.Parameters;
                ParameterMap parametersMap = instance.ParametersMap;
                ParameterSet symbolParameters = instance.Symbol.Parameters;

                // For the matching instance, sources are tried in order: instance Parameters, then
                // ParametersMap, then the type's Symbol parameters; the first match by name and
                // type wins.
                foreach (Parameter parameter in instanceParameters)
                {
                    if (parameter.Definition.Name == parameterName && IsParameterOfType(parameter, parameterType) && object.ReferenceEquals(familyInstance, instance))
                    {
                        foundParameter = parameter;
                        break;
                    }
                }
                if (foundParameter != null)
                {
                    break;
                }

                foreach (Parameter parameter in parametersMap)
                {
                    if (parameter.Definition.Name == parameterName && IsParameterOfType(parameter, parameterType) && object.ReferenceEquals(familyInstance, instance))
                    {
                        foundParameter = parameter;
                        break;
                    }
                }
                if (foundParameter != null)
                {
                    break;
                }

                foreach (Parameter parameter in symbolParameters)
                {
                    if (parameter.Definition.Name == parameterName && IsParameterOfType(parameter, parameterType) && object.ReferenceEquals(familyInstance, instance))
                    {
                        foundParameter = parameter;
                        break;
                    }
                }
            }
            return foundParameter;
        }

        private static bool IsParameterOfType(Parameter parameter, int parameterType)
        {
            bool isOfType = false;
            // Compares the enum's integer value, so callers pass the ParameterType cast to int.
            if ((int)parameter.Definition.ParameterType == parameterType)
            {
                isOfType = true;
            }
            return isOfType;
        }

        internal static FamilyInstance GetFamilyInstance(int elementId)
        {
            // Null when the id has no element or the element is not a FamilyInstance.
            return GetElement(Common.Document, elementId) as FamilyInstance;
        }

        /// <summary>
        /// Adds a DashboardDS object to the cache for the given revit project number and PM Mode, unless one is already cached.
        /// </summary>
        /// <param name="projectNumber"></param>
        /// <param name="isPMMode"></param>
        /// <param name="dashboardDS"></param>
        internal static void AddDashboardDSObjectToCache(int projectNumber, bool isPMMode, DashboardDS dashboardDS)
        {
            // A null data set is rejected so that GetCachedDashboardDSObject returning null can
            // only mean "not cached".
            if (dashboardDS == null)
            {
                throw new ArgumentNullException("dashboardDS");
            }
            // If the key is already present the call does nothing, keeping the first object; to
            // replace it, call RemoveCachedDashboardDSObject first.
            if (!DoesCachedDashboardDSObjectExist(projectNumber, isPMMode))
            {
                string key = string.Format("{0}{1}", projectNumber, isPMMode);
                DashboardDSCache.Add(key, dashboardDS);
            }
        }

        /// <summary>
        /// Removes the cached DashboardDS object for the given revit project number and PM Mode, if there is one.
        /// </summary>
        /// <param name="projectNumber"></param>
        /// <param name="isPMMode"></param>
        internal static void RemoveCachedDashboardDSObject(int projectNumber, bool isPMMode)
        {
            // Removing a key that is not cached does nothing.
            if (DoesCachedDashboardDSObjectExist(projectNumber, isPMMode))
            {
                string key = string.Format("{0}{1}", projectNumber, isPMMode);
                DashboardDSCache.Remove(key);
            }
        }

        internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window windowHandle)
        {
            try
            {
                // The name sent is the deployment data's Name, a dash, and the product name with
                // "2020" removed; any failure is shown through LogAndNotifyException instead of
                // being thrown.
                string productName = Common.ProductPathAndDeploymentData.Name + " - " + GetCurrentProductName();
                TELBEZOSupport.ContactSupport(supportType, Common.ProductVersion, productName, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                Common.LogAndNotifyException(ex, "Unable to contact support", windowHandle);
            }
        }

        internal static DashboardDSFactory DashboardDSFactory
        {
            get
            {
                if (Common._dashboardDSFactory == null)
                {
                    // Built once with the bare log file name from GetAddInLogFilePath;
                    // ResetCachedObjects does not clear it.
                    Common._dashboardDSFactory = new DashboardDSFactory(GetAddInLogFilePath());
                }
                return Common._dashboardDSFactory;
            }
        }

        /// <summary>
        /// Provides a centralized way to get the current schedule. The Dashboard Data (DashboardDS) object is created and
        /// prepopulated if it hasn't been created already.
        /// </summary>
        internal static DashboardDS CurrentSchedule
        {
            get
            {
                if (Common._currentSchedule == null)
                {
                    // Built through the factory for the fixed version from GetRevitVersion, then
                    // kept for the session.
                    Common._currentSchedule = DashboardDSFactory.CreateAndPrePopulateDashboardDS(GetRevitVersion());
                }
                return Common._currentSchedule;
            }
        }
        internal static FormSpreadSheet FormSpreadsheet
        {
            get
            {
                // Rebuilt when the previous form has been disposed, such as after it was closed,
                // so callers never get a disposed form.
                if (Common._formSpreadsheet == null || Common._formSpreadsheet.IsDisposed == true)
                {
                    Common._formSpreadsheet = new FormSpreadSheet();
                }
                return Common._formSpreadsheet;
            }
        }
        internal static LoggingFunctions AddInLogger
        {
            get
            {
                if (Common._addInLogger == null)
                {
                    // The log file lives in the add-in's own folder, with a separate title and
                    // file name from the error log path given to the factory.
                    string revitLogFilePath = System.IO.Path.Combine(AddInDirectory, "RevitExtensionsLog.txt");
                    Common._addInLogger = new LoggingFunctions(GetAddInLoggerFormTitle(), revitLogFilePath, false)
                    {
                        AppendNewlineToLogEntries = true,
                        OnPermissionsErrorWriteLogFileToUserTempFolder = true,
                        PrependLogEntriesWithDateTimeStamp = true
                    };
                }
                return Common._addInLogger;
            }
        }
        internal static RevitWindowHandle GetRevitWindowHandle(Autodesk.Revit.UI.UIApplication uiApplication)
        {
            // The first uiApplication passed in decides the handle; later arguments are ignored
            // until ResetCachedObjects clears it.
            if (_hostWindowHandle == null)
            {
                _hostWindowHandle = new RevitWindowHandle(uiApplication);
            }
            return _hostWindowHandle;
        }
        #endregion

        /// <summary>
        /// Provides a centralized way to get the current dashboard data set object.
        /// </summary>
        internal static DashboardDS DashboardDS
        {
            get
            {
                // Built from whichever document is active on first access and kept after that, so
                // switching documents needs ResetCachedObjects before this reflects the new one.
                if (Common._dashboardDS == null)
                {
                    Common._dashboardDS = ScheduleFunctions.GetScheduleDashboardDSFromViewSchedule(Common.Document);
                }
                return Common._dashboardDS;
            }
        }

        /// <summary>
        /// Centralized alternative to instantiating a new ProjectDataAccessor object everytime access is needed.
        /// </summary>
        internal static ProjectDataAccessor ProjectDataAccessor
        {
            get
            {
                if (Common._projectDataAccessor == null)
                {
                    // Bound to the document active when first created; it keeps that document
                    // until ResetCachedObjects clears it.
                    Common._projectDataAccessor = new ProjectDataAccessor(Common.GetAddInLogFilePath(), Common.Document);
                }
                return Common._projectDataAccessor;
            }
        }

        internal static UserSettings2DS UserSettings2DS
        {
            get
            {
                if (Common._userSettings2DS == null)
                {
                    // Created empty on first access and shared until ResetCachedObjects.
                    Common._userSettings2DS = new UserSettings2DS();
                }
                return Common._userSettings2DS;
            }
        }

        internal static ImportResultDS ImportResultDS
        {
            get
            {
                if (Common._importResultDS == null)
                {
                    // Created empty on first access and shared until ResetCachedObjects, which
                    // drops any results gathered so far.
                    Common._importResultDS = new ImportResultDS();
                }
                return Common._importResultDS;
            }
        }

        internal static Dictionary<string, DashboardDS> DashboardDSCache
        {
            get
            {
                // Recreated empty after ResetCachedObjects, so all cached data sets are lost on
                // reset.
                if (Common._dashboardDSCache == null)
                {
                    Common._dashboardDSCache = new Dictionary<string, DashboardDS>();
                }
                return Common._dashboardDSCache;
            }
        }
        internal static ProductDeploymentData ProductPathAndDeploymentData
        {
            get
            {
                if (Common._productPathAndDeploymentData == null)
                {
                    // Loaded once from the add-in folder under a fixed product key and never
                    // cleared by ResetCachedObjects.
                    Common._productPathAndDeploymentData = ProductDeploymentData.LoadFromProductFolder("TelbezoSpreadsheetLink2020", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                }
                return Common._productPathAndDeploymentData;
            }
        }
        private static string GetAddInLoggerFormTitle()
        {
            return "RET Log Tester";
        }
        internal static string GetAddInLogFilePath()
        {
            // A bare file name with no directory; DashboardDSFactory and ProjectDataAccessor
            // receive it exactly as given.
            return "RevitExtensionsErrorLog.txt";
        }
    }
}
