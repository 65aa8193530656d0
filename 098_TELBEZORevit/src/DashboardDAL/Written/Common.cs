using System;
using System.Diagnostics;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers (issue 10): the DAL's shared helpers the built files call. The
    /// files name the document helper under several accessors (Factory, RegisterInstance,
    /// Security); all give the one DocumentTools.
    /// </summary>
    internal static class Common
    {
        private const string AuthorizationKey = "AUTHORIZATION-KEY-PLACEHOLDER";
        private static readonly DocumentTools documentTools = new DocumentTools();

        internal static Document ProjectDocument { get; private set; }

        private static TELBEZO.Revit.DashboardData.DashboardDS ds;

        /// <summary>The constants tables (parameter, spec and unit types...) as the dashboard factory fills them; read once.</summary>
        internal static TELBEZO.Revit.DashboardData.DashboardDS DS
        {
            get { return ds ?? (ds = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(null).CreateAndPrePopulateDashboardDS()); }
        }

        internal static DocumentTools Factory() { return documentTools; }
        internal static DocumentTools RegisterInstance() { return documentTools; }
        internal static DocumentTools Security() { return documentTools; }

        internal static void SetProjectDocument(Document document)
        {
            ProjectDocument = document;
        }

        /// <summary>Refuses any key but the one the calling products hand in.</summary>
        internal static void VerifyAuthorizationKey(string authorizationKey)
        {
            if (string.IsNullOrWhiteSpace(authorizationKey))
                throw new ArgumentNullException("authorizationKey");
            if (authorizationKey != AuthorizationKey)
                throw new UnauthorizedAccessException("The Dashboard DAL authorization key is not valid.");
        }

        internal static void VerifyLegacyAuthorizationKey(string authorizationKey)
        {
            VerifyAuthorizationKey(authorizationKey);
        }

        internal static void ValidateProjectDocument(Document document)
        {
            documentTools.ValidateProjectDocument(document);
        }

        internal static int GetElementIdValue(ElementId id)
        {
            return id == null ? -1 : id.IntegerValue;
        }

        internal static long LongFromElementId(ElementId id)
        {
            return id == null ? -1 : id.Value;
        }

        internal static void LogError(string message)
        {
            Trace.TraceError(message);
        }

        internal static void WriteWarning(string message)
        {
            Trace.TraceWarning(message);
        }

        internal static long GetIdValue(this ElementId id)
        {
            return LongFromElementId(id);
        }
    }

    /// <summary>Written from its callers (issue 10): checks documents and finds elements by id.</summary>
    internal class DocumentTools
    {
        internal void ValidateProjectDocument(Document document)
        {
            if (document == null)
                throw new ArgumentNullException("projectDocument");
            if (document.IsFamilyDocument)
                throw new ArgumentException("The document is a family document, not a project document.", "projectDocument");
        }

        internal long GetElementIdAsInt64(ElementId id)
        {
            return Common.LongFromElementId(id);
        }

        internal Element GetElementByID(Document document, ElementId id)
        {
            ValidateProjectDocument(document);
            return document.GetElement(id);
        }
    }
}
