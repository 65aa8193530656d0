/*
 * Holds process-wide shared state and the checks that other classes run before working. It keeps
 * one lazily created instance each of the curve, connector, extrusion and vector helper classes,
 * plus a lazily built dashboard data set. Each getter creates its helper on the first call,
 * passing the value from GetAuthorizationKey, and returns that same static instance afterwards.
 * ValidateAuthorizationKey compares a caller's key against that same value. ValidateFamilyDocument
 * guards methods that need an open family document.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
namespace TELBEZO.Revit.FamilyGeometry
{
  internal partial class Common
  {
    /// <summary>
    /// Value handed to every helper constructor and the reference that ValidateAuthorizationKey
    /// compares against.
    /// </summary>
    private const string AuthorizationKey = "YOUR_AUTHORIZATION_KEY";
    /// <summary>
    /// Used only to build the dashboard data factory in GetDashboardDS.
    /// </summary>
    private const string DashboardFactoryKey = "YOUR_DASHBOARD_FACTORY_KEY";
    private const string InvalidAuthorizationKeyMessage = "Unreadable message text.";
    private const string DocumentParameterName = "Unreadable parameter name.";
    private const string NotAFamilyDocumentMessage = "Unreadable message text.";

    public static bool IsActive = true;
    /// <summary>
    /// Cached dashboard data set; stays null until GetDashboardDS first runs.
    /// </summary>
    private static TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = ((TELBEZO.Revit.DashboardData.DashboardDS)null);
    /// <summary>
    /// Cached helper instances, one per type, each filled on the first call to its getter and
    /// reused from then on.
    /// </summary>
    private static CurveFunctions curveFunctions = (CurveFunctions)null;
    private static DuctConnectorFunctions ductConnectorFunctions = (DuctConnectorFunctions)null;
    private static ElectricalConnectorFunctions electricalConnectorFunctions = (ElectricalConnectorFunctions)null;
    private static ExtrusionFunctions extrusionFunctions = (ExtrusionFunctions)null;
    private static PipeConnectorFunctions pipeConnectorFunctions = (PipeConnectorFunctions)null;
    private static VectorFunctions vectorFunctions = (VectorFunctions)null;
    internal static CurveFunctions GetCurveFunctions()
    {
      // The instance is created only on the first request, so any state it holds is shared by
      // every caller of this getter.
      if (TELBEZO.Revit.FamilyGeometry.Common.curveFunctions == null)
      {
        TELBEZO.Revit.FamilyGeometry.Common.curveFunctions = new CurveFunctions(TELBEZO.Revit.FamilyGeometry.Common.GetAuthorizationKey());
      }
      return TELBEZO.Revit.FamilyGeometry.Common.curveFunctions;
    }
    internal static DuctConnectorFunctions GetDuctConnectorFunctions()
    {
      if (TELBEZO.Revit.FamilyGeometry.Common.ductConnectorFunctions == null)
      {
        TELBEZO.Revit.FamilyGeometry.Common.ductConnectorFunctions = new DuctConnectorFunctions(TELBEZO.Revit.FamilyGeometry.Common.GetAuthorizationKey());
      }
      return TELBEZO.Revit.FamilyGeometry.Common.ductConnectorFunctions;
    }
    internal static ElectricalConnectorFunctions GetElectricalConnectorFunctions()
    {
      if (TELBEZO.Revit.FamilyGeometry.Common.electricalConnectorFunctions == null)
      {
        TELBEZO.Revit.FamilyGeometry.Common.electricalConnectorFunctions = new ElectricalConnectorFunctions(TELBEZO.Revit.FamilyGeometry.Common.GetAuthorizationKey());
      }
      return TELBEZO.Revit.FamilyGeometry.Common.electricalConnectorFunctions;
    }
    internal static ExtrusionFunctions GetExtrusionFunctions()
    {
      if (TELBEZO.Revit.FamilyGeometry.Common.extrusionFunctions == null)
      {
        TELBEZO.Revit.FamilyGeometry.Common.extrusionFunctions = new ExtrusionFunctions(TELBEZO.Revit.FamilyGeometry.Common.GetAuthorizationKey());
      }
      return TELBEZO.Revit.FamilyGeometry.Common.extrusionFunctions;
    }
    internal static PipeConnectorFunctions GetPipeConnectorFunctions()
    {
      if (TELBEZO.Revit.FamilyGeometry.Common.pipeConnectorFunctions == null)
      {
        TELBEZO.Revit.FamilyGeometry.Common.pipeConnectorFunctions = new PipeConnectorFunctions(TELBEZO.Revit.FamilyGeometry.Common.GetAuthorizationKey());
      }
      return TELBEZO.Revit.FamilyGeometry.Common.pipeConnectorFunctions;
    }
    internal static VectorFunctions GetVectorFunctions()
    {
      if (TELBEZO.Revit.FamilyGeometry.Common.vectorFunctions == null)
      {
        TELBEZO.Revit.FamilyGeometry.Common.vectorFunctions = new VectorFunctions(TELBEZO.Revit.FamilyGeometry.Common.GetAuthorizationKey());
      }
      return TELBEZO.Revit.FamilyGeometry.Common.vectorFunctions;
    }
    /// <summary>
    /// Returns a fixed constant, which GetDashboardDS passes to the factory when it builds the data
    /// set.
    /// </summary>
    internal static int GetRevitVersion()
    {
      return 2022;
    }
    internal static TELBEZO.Revit.DashboardData.DashboardDS GetDashboardDS()
    {
      if (TELBEZO.Revit.FamilyGeometry.Common.dashboardDS == null)
      {
        // The first call builds a factory with the dashboard key, which creates and pre-populates
        // the data set for the value from GetRevitVersion. The result is cached, so later calls
        // never reach the factory.
        TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory factory = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(DashboardFactoryKey);
        int revitVersion = TELBEZO.Revit.FamilyGeometry.Common.GetRevitVersion();
        TELBEZO.Revit.FamilyGeometry.Common.dashboardDS = factory.CreateAndPrePopulateDashboardDS(revitVersion);
      }
      return TELBEZO.Revit.FamilyGeometry.Common.dashboardDS;
    }
    internal static void ValidateAuthorizationKey(string authorizationKey)
    {
      // A null, empty or whitespace key is rejected first, so Equals is never called on null.
      // Otherwise the key must match GetAuthorizationKey ignoring case under the current culture,
      // so a key that differs only in letter case passes.
      if (string.IsNullOrWhiteSpace(authorizationKey) || !authorizationKey.Equals(TELBEZO.Revit.FamilyGeometry.Common.GetAuthorizationKey(), System.StringComparison.CurrentCultureIgnoreCase))
      {
        throw new System.Exception(InvalidAuthorizationKeyMessage);
      }
    }
    internal static string GetAuthorizationKey()
    {
      return AuthorizationKey;
    }
    /// <summary>
    /// A null document throws ArgumentNullException, and a project document (IsFamilyDocument
    /// false) throws ArgumentOutOfRangeException. Callers run this before they touch FamilyManager,
    /// which belongs to family documents.
    /// </summary>
    public static void ValidateFamilyDocument(Autodesk.Revit.DB.Document document)
    {
      if (document == null)
      {
        throw new System.ArgumentNullException(DocumentParameterName);
      }
      if (!document.IsFamilyDocument)
      {
        throw new System.ArgumentOutOfRangeException(NotAFamilyDocumentMessage);
      }
    }
    /// <summary>
    /// Copies every element of the given class into a new list, which is empty when nothing
    /// matches. No family-document check is made here, so any document can be passed.
    /// </summary>
    public static System.Collections.Generic.List<Autodesk.Revit.DB.Element> GetElementsOfClass(Autodesk.Revit.DB.Document document, System.Type type)
    {
      System.Collections.Generic.List<Autodesk.Revit.DB.Element> elements = new System.Collections.Generic.List<Autodesk.Revit.DB.Element>();
      Autodesk.Revit.DB.FilteredElementCollector collector = new Autodesk.Revit.DB.FilteredElementCollector(document);
      // OfClass adds the filter to this collector, and the foreach then walks the filtered result.
      collector.OfClass(type);
      foreach (Autodesk.Revit.DB.Element element in collector)
      {
        elements.Add(element);
      }
      return elements;
    }
    public Common()
    {
    }
  }
}
