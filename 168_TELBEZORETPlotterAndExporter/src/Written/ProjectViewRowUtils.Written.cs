using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Products.Data;
using View = Autodesk.Revit.DB.View;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Members ProjectViewRowUtils's callers use that no piece declares, written from those calls.
    partial class ProjectViewRowUtils
    {
        internal static bool AddToViewSet(DashboardDS.ProjectViewRow projectViewRow, ViewSet viewSet, List<View> views, object value3, bool value4, EventLoggingDSFunctions logFunctions, string moduleName) { return AddViewToPrintSet(projectViewRow, viewSet, views, value3 as Document, value4, logFunctions, moduleName); }
        internal static bool AddViewForProjectViewRow(DashboardDS.ProjectViewRow value0, ViewSet pFilterViewSet, List<View> pViews, object value3, bool value4, EventLoggingDSFunctions pEventLoggingDSFunctions, string pPosseCategory) { return AddViewToPrintSet(value0, pFilterViewSet, pViews, value3 as Document, value4, pEventLoggingDSFunctions, pPosseCategory); }
        internal static bool AddViewToCollections(DashboardDS.ProjectViewRow existingProjectViewRow, ViewSet allViewsCombined, List<View> allViewsSeparate, object value3, bool value4, EventLoggingDSFunctions eventLoggingFunctions, string dashBoardElementName) { return AddViewToPrintSet(existingProjectViewRow, allViewsCombined, allViewsSeparate, value3 as Document, value4, eventLoggingFunctions, dashBoardElementName); }
        internal static bool AddViewToViewSetAndListIfNotAlreadyPresent(DashboardDS.ProjectViewRow projectViewRow, ViewSet viewSet, List<View> listOfRevitViews, object value3, bool value4, EventLoggingDSFunctions eventLog, string errorSource1) { return AddViewToPrintSet(projectViewRow, viewSet, listOfRevitViews, value3 as Document, value4, eventLog, errorSource1); }
        internal static bool AreSheetsAndViewsFilteredOut(RevitDocumentFunctions revitDocFunctions, DashboardDS.ProjectViewRow projectViewRow, List<View> viewsCanBeExportedList) { return IsViewInExportList(revitDocFunctions, projectViewRow, viewsCanBeExportedList); }
        internal static bool AssociateProjectViewRow(DashboardDS.ProjectViewRow currProjectViewRow, ViewSet viewSheets, List<View> viewSheetList, object value3, bool value4, EventLoggingDSFunctions eventLogger, string processName) { return AddViewToPrintSet(currProjectViewRow, viewSheets, viewSheetList, value3 as Document, value4, eventLogger, processName); }
        internal static bool DoesQualifyingViewsAlreadyContainViewDuringRunNow(RevitDocumentFunctions revitDocFuncs, DashboardDS.ProjectViewRow projectViewRow, List<View> qualifyingViews) { return IsViewInExportList(revitDocFuncs, projectViewRow, qualifyingViews); }
        internal static IList<int> GetSheetNumberListForView(DashboardDS.ProjectViewRow projectViewRow, Document document, IList<Element> allSheets) { return default; }
        internal static bool IMIIOJMJKOALEPBKEFPIIHAAFKEOGAGLMNAC(RevitDocumentFunctions documentFunctions, DashboardDS.ProjectViewRow projectViewRow, List<View> views) { return IsViewInExportList(documentFunctions, projectViewRow, views); }
        internal static bool IsInvalidProjectViewRow(RevitDocumentFunctions rObject, DashboardDS.ProjectViewRow projectViewRow, List<View> listOfRevitViews) { return IsViewInExportList(rObject, projectViewRow, listOfRevitViews); }
        internal static bool IsProjectViewRowAlreadyListed(RevitDocumentFunctions revitDocumentFunctions, DashboardDS.ProjectViewRow currProjectViewRow, List<View> viewSheetList) { return IsViewInExportList(revitDocumentFunctions, currProjectViewRow, viewSheetList); }
        internal static bool IsViewAlreadyInList(RevitDocumentFunctions revitDocumentFunctions, DashboardDS.ProjectViewRow viewRow, List<View> toPrint) { return IsViewInExportList(revitDocumentFunctions, viewRow, toPrint); }
        internal static bool IsViewExportable(DashboardDS.ProjectViewRow projectViewRow, ViewSet viewsCanBeExported, List<View> viewsCanBeExportedList, object value3, bool value4, EventLoggingDSFunctions returnLog, string callbackFileName) { return AddViewToPrintSet(projectViewRow, viewsCanBeExported, viewsCanBeExportedList, value3 as Document, value4, returnLog, callbackFileName); }
        internal static bool IsViewInCollection(RevitDocumentFunctions revDocFunctions, DashboardDS.ProjectViewRow existingProjectViewRow, List<View> allViewsSeparate) { return IsViewInExportList(revDocFunctions, existingProjectViewRow, allViewsSeparate); }
        internal static bool IsViewInList(RevitDocumentFunctions documentFunctions, DashboardDS.ProjectViewRow projectViewRow, List<View> views) { return IsViewInExportList(documentFunctions, projectViewRow, views); }
        internal static bool JBIGKBMKMJNOJOLLHOEHMHLNBCMPENKNNEHN(DashboardDS.ProjectViewRow projectViewRow, ViewSet viewSet, List<View> views, object value3, bool value4, EventLoggingDSFunctions eventLogging, string eventSource) { return AddViewToPrintSet(projectViewRow, viewSet, views, value3 as Document, value4, eventLogging, eventSource); }
        internal static bool TryAddViewToPrintIfMeetCriterias(DashboardDS.ProjectViewRow viewRow, ViewSet viewsToSheetPrint, List<View> toPrint, object value3, bool value4, EventLoggingDSFunctions eventLoggingDSFunctions, string logSrc) { return AddViewToPrintSet(viewRow, viewsToSheetPrint, toPrint, value3 as Document, value4, eventLoggingDSFunctions, logSrc); }
        internal static bool TryGetInfoAndAddToViewSetOrQualifyingViewsDuringRunNow(DashboardDS.ProjectViewRow projectViewRow, ViewSet exportViewSet, List<View> qualifyingViews, object value3, bool value4, EventLoggingDSFunctions eventLoggingDSFunctions, string contextKey) { return AddViewToPrintSet(projectViewRow, exportViewSet, qualifyingViews, value3 as Document, value4, eventLoggingDSFunctions, contextKey); }
        internal static bool ViewsContainProjectViewRow(RevitDocumentFunctions pOpenDocumentFunctions, DashboardDS.ProjectViewRow value1, List<View> pViews) { return IsViewInExportList(pOpenDocumentFunctions, value1, pViews); }
    }
}
