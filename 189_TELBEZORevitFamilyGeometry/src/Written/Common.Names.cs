// The names the geometry classes call Common's members by (one thing, several names): each hands on to Common's own.
namespace TELBEZO.Revit.FamilyGeometry
{
  internal partial class Common
  {
    internal static void ValidateAuthenticationKey(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
    internal static void Initialize(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
    internal static void CreateCommonGeometry(string authorizationKey) => ValidateAuthorizationKey(authorizationKey);
    internal static void VerifyAuthorization() => ValidateAuthorizationKey(GetAuthorizationKey());
    internal static void ValidateActiveDocument(Autodesk.Revit.DB.Document document) => ValidateFamilyDocument(document);
    internal static void CheckFamilyDocument(Autodesk.Revit.DB.Document document) => ValidateFamilyDocument(document);
    internal static void CheckDocument(Autodesk.Revit.DB.Document document) => ValidateFamilyDocument(document);
    internal static System.Collections.Generic.List<Autodesk.Revit.DB.Element> GetAllElementInstances(Autodesk.Revit.DB.Document document, System.Type type) => GetElementsOfClass(document, type);
    internal static VectorFunctions Standards() => GetVectorFunctions();
    internal static CurveFunctions CurveArrays() => GetCurveFunctions();
    internal static DuctConnectorFunctions DuctConnectorFunctions() => GetDuctConnectorFunctions();
    internal static PipeConnectorFunctions PipeConnectorFunctions() => GetPipeConnectorFunctions();
    internal static ElectricalConnectorFunctions ElectricalConnectorFunctions() => GetElectricalConnectorFunctions();
  }
}
