// Accessor of the texts in Literals.resx (written: the tree holds no .resx): each text is read by its name.
using System.Globalization;
using System.Resources;

namespace TELBEZO.RET.ViewCreator
{
    internal class Literals
    {
        private static ResourceManager resourceManager;

        internal Literals()
        {
        }

        internal static ResourceManager ResourceManager => resourceManager ?? (resourceManager = new ResourceManager("TELBEZO.RET.ViewCreator.Literals", typeof(Literals).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string ViewCreatorDS => ResourceManager.GetString("ViewCreatorDS", Culture);

        internal static string allViews => ResourceManager.GetString("allViews", Culture);

        internal static string cannotBeNull => ResourceManager.GetString("cannotBeNull", Culture);

        internal static string comboBox => ResourceManager.GetString("comboBox", Culture);

        internal static string couldNotCreateView => ResourceManager.GetString("couldNotCreateView", Culture);

        internal static string couldNotCreateViewRootViewNotFound => ResourceManager.GetString("couldNotCreateViewRootViewNotFound", Culture);

        internal static string couldNotFindScopeBoxColumnName => ResourceManager.GetString("couldNotFindScopeBoxColumnName", Culture);

        internal static string createViews => ResourceManager.GetString("createViews", Culture);

        internal static string dependentViewsDataSet => ResourceManager.GetString("dependentViewsDataSet", Culture);

        internal static string dependentViewsTable => ResourceManager.GetString("dependentViewsTable", Culture);

        internal static string document => ResourceManager.GetString("document", Culture);

        internal static string errorCheckingAllCells => ResourceManager.GetString("errorCheckingAllCells", Culture);

        internal static string errorCheckingSelectedCells => ResourceManager.GetString("errorCheckingSelectedCells", Culture);

        internal static string errorCreatingViews => ResourceManager.GetString("errorCreatingViews", Culture);

        internal static string errorSelectingPhase => ResourceManager.GetString("errorSelectingPhase", Culture);

        internal static string errorSelectingView => ResourceManager.GetString("errorSelectingView", Culture);

        internal static string errorUncheckingAllCells => ResourceManager.GetString("errorUncheckingAllCells", Culture);

        internal static string errorUncheckingSelectedCells => ResourceManager.GetString("errorUncheckingSelectedCells", Culture);

        internal static string gridColumn => ResourceManager.GetString("gridColumn", Culture);

        internal static string gridRow => ResourceManager.GetString("gridRow", Culture);

        internal static string key => ResourceManager.GetString("key", Culture);

        internal static string noPhaseSelected => ResourceManager.GetString("noPhaseSelected", Culture);

        internal static string phase => ResourceManager.GetString("phase", Culture);

        internal static string toolStripProgressBar => ResourceManager.GetString("toolStripProgressBar", Culture);

        internal static string value => ResourceManager.GetString("value", Culture);

        internal static string view => ResourceManager.GetString("view", Culture);

        internal static string viewComboBox => ResourceManager.GetString("viewComboBox", Culture);

        internal static string viewCreator => ResourceManager.GetString("viewCreator", Culture);

        internal static string viewId => ResourceManager.GetString("viewId", Culture);

        internal static string viewName => ResourceManager.GetString("viewName", Culture);

        internal static string viewType => ResourceManager.GetString("viewType", Culture);
    }
}
