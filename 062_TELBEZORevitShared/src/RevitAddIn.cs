/*
 * Builds the Revit-side add-in object on top of the shared AddIn base and checks whether the
 * current Revit session may run the tool. The constructor stores the Revit environment, the
 * external event handler and the list of document kinds the tool accepts. In release builds it
 * also opens a SuiteSettingsDAL. Callers are expected to construct the add-in first and then call
 * ValidateEnvironment. ValidateEnvironment reads the ExternalCommandData that RevitEnvironment.Add
 * stores, so Add must have run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Revit.Shared.Handlers;

namespace TELBEZO.Revit.Shared;

public class RevitAddIn : AddIn
{
    private readonly RevitEnvironment _revitEnvironment;
    private readonly RevitExternalEventHandler _revitExternalEventHandler;
    /// <summary>
    /// Set only in release builds, so in any other build this field and the SuiteSettingsDal
    /// property stay null.
    /// </summary>
    private readonly SuiteSettingsDAL _suiteSettingsDal;
    /// <summary>
    /// Holds the document kinds the tool accepts. The constructor ensures the list holds at least
    /// one entry.
    /// </summary>
    private readonly IReadOnlyCollection<RevitAddInCanRun> _supportedDocuments;

    public RevitEnvironment RevitEnvironment
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _revitEnvironment;
    }

    public RevitExternalEventHandler RevitExternalEventHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _revitExternalEventHandler;
    }

    public SuiteSettingsDAL SuiteSettingsDal
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _suiteSettingsDal;
    }

    public IReadOnlyCollection<RevitAddInCanRun> SupportedDocuments
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _supportedDocuments;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RevitAddIn(
        AddInEnvironment environment,
        RevitEnvironment revitEnvironment,
        IExceptionHandler exceptionHandler,
        IFileLogger fileLogger,
        RevitExternalEventHandler revitExternalEventHandler,
        IReadOnlyCollection<RevitAddInCanRun> supportedDocuments)
        : base(
            environment,
            revitEnvironment,
            exceptionHandler,
            fileLogger)
    {
        // A null list and an empty list both throw ArgumentNullException, because a tool that
        // accepts no document kind could never pass ValidateEnvironment.
        if (supportedDocuments == null ||
            !supportedDocuments.Any())
        {
            throw new ArgumentNullException(nameof(supportedDocuments));
        }
        
        _revitEnvironment =  revitEnvironment ?? throw new ArgumentNullException(nameof(revitEnvironment));
        _revitExternalEventHandler = revitExternalEventHandler ?? throw new ArgumentNullException(nameof(revitExternalEventHandler));
        _supportedDocuments = supportedDocuments;

        // The connection is built from the path that AuthKeys.SassDev assembles from Consts and
        // from the add-in's assembly directory.
        if (environment.IsReleaseBuild)
        {
            _suiteSettingsDal = new SuiteSettingsDAL(AuthKeys.SassDev(), environment.AddInAssemblyDirectory);
        }
    }

    /// <summary>
    ///     Validate to see if the Revit Add-In should continue execution based on if the given environment
    ///      meets the requirements to run (documents environment's are open, etc).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ValidateEnvironment()
    {
        // Each check throws a plain Exception, which stops at the first unmet rule. The checks run
        // in order: command data, application, document presence, document kind, then Revit
        // version.
        if (RevitEnvironment.ExternalCommandData == null)
        {
            throw new Exception("No external command data exists.");
        }
        if (RevitEnvironment.ExternalCommandData.Application == null)
        {
            throw new Exception("No Revit application exists.");
        }
        // A tool that lists WithoutDocument may run with no active document, and the two checks
        // below then do not apply.
        if (!SupportedDocuments.Contains(RevitAddInCanRun.WithoutDocument) &&
            RevitEnvironment.ExternalCommandData.Application.ActiveUIDocument == null)
        {
            throw new Exception("This tool cannot be used without a Revit document open.");
        }
        // The null-conditional makes the comparison false when no document is open, so a tool
        // allowed to run WithoutDocument is not rejected here. Example: a list holding only
        // InProjectDocument with a family document open throws at this check.
        if (!SupportedDocuments.Contains(RevitAddInCanRun.InFamilyDocument) &&
             RevitEnvironment.ExternalCommandData.Application.ActiveUIDocument?.Document.IsFamilyDocument == true)
        {
            throw new Exception("This tool cannot be used in an open family document, please open the project.");
        }
        // This mirrors the family check. With no document open the result is null, not false, so
        // this check is skipped too.
        if (!SupportedDocuments.Contains(RevitAddInCanRun.InProjectDocument) &&
            RevitEnvironment.ExternalCommandData.Application.ActiveUIDocument?.Document.IsFamilyDocument == false)
        {
            throw new Exception("This tool cannot be used in an project document, please open an Revit family document.");
        }
        // The running Revit version must equal the single year in Consts.Year. A tool built for
        // one year is refused in every other release.
        if (RevitEnvironment.VersionNumber != Consts.Year)
        {
            throw new Exception($"This Revit Windows Application was created to work in Revit {Consts.Year}.");
        }
    }
}
