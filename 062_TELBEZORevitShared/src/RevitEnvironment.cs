/*
 * Holds the Revit objects handed to an external command and resolves the active document from
 * them. Add stores the command data and takes the UIApplication from it. Until Add runs,
 * UiApplication stays null. The three Get methods pass that UIApplication and the dialog flag
 * straight to extension methods, which choose any document, a family document or a project
 * document. Add must therefore run before any lookup.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.Shared.Extensions;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.Revit.Shared;

public partial class RevitEnvironment : AutodeskEnvironment
{
    /// <summary>
    /// Set only through Add. ValidateEnvironment checks it for null before using it.
    /// </summary>
    public ExternalCommandData ExternalCommandData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get; 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public UIApplication UiApplication
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    public UIControlledApplication UiControlledApplication
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    /// <summary>
    ///     Add Revit specific parameters to Revit environment. 
    /// </summary>
    /// <param name="externalCommandData">
    ///     Revit specific.  Data from Revit for executing command.
    /// </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Add(
        ExternalCommandData externalCommandData)
    {
        // A null argument throws before either property changes, so a failed call leaves the
        // earlier values in place.
        ExternalCommandData = externalCommandData ?? throw new ArgumentNullException(nameof(externalCommandData));
        UiApplication = externalCommandData.Application;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Document GetActiveDocument(
        bool showDialogIfNoActiveDocumentFound = false)
    {
        // The dialog flag defaults to false and is passed on unchanged. The extension method
        // decides whether to show a dialog.
        return UiApplication.GetActiveDocument(showDialogIfNoActiveDocumentFound);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Document GetActiveFamilyDocument(
        bool showDialogIfNoActiveDocumentFound = false)
    {
        return UiApplication.GetActiveFamilyDocument(showDialogIfNoActiveDocumentFound);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Document GetActiveProjectDocument(bool showDialogIfNoActiveDocumentFound = false)
    {
        return UiApplication.GetActiveProjectDocument(showDialogIfNoActiveDocumentFound);
    }
}
