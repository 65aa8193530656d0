/*
 * Fetches the document of the active UI document from a UIApplication, optionally warns the user
 * with a TaskDialog when none is open, and narrows the result to a family or a project document.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.Revit.Shared.Extensions;

public static class UiApplicationExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Document GetActiveDocument(this UIApplication uiApplication, bool showDialogIfNoActiveDocumentFound = false)
    {
        Document doc = null;

        // Null-conditional access makes a null application, or one with no active UI document,
        // yield null instead of throwing.
        if (uiApplication?.ActiveUIDocument?.Document != null)
        {
            doc = uiApplication.ActiveUIDocument.Document;
        }

        if (doc == null & showDialogIfNoActiveDocumentFound)
        {
            TaskDialog.Show("No Active Document Found", "Please make sure a document is open and is active", TaskDialogCommonButtons.Ok);
        }

        return doc;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Document GetActiveFamilyDocument(this UIApplication uiApplication, bool showDialogIfNoActiveDocumentFound = false)
    {
        Document doc = GetActiveDocument(uiApplication, showDialogIfNoActiveDocumentFound);
        // A missing document or a project document gives null; the dialog appears only when no
        // document exists, not when the document is of the wrong kind.
        return doc is not { IsFamilyDocument: true } ? null : doc;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Document GetActiveProjectDocument(this UIApplication uiApplication, bool showDialogIfNoActiveDocumentFound = false)
    {
        Document doc = GetActiveDocument(uiApplication, showDialogIfNoActiveDocumentFound);
        // Mirror of the family check: null for no document or for a family document.
        return doc is not { IsFamilyDocument: false } ? null : doc;
    }
}
