using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using TELBEZO.Revit.Shared.Extensions;

namespace TELBEZO.Revit.Shared;

public partial class RevitEnvironment
{
    /// <summary>At start-up: the version data of the running Revit, and its UI application (which 026 hands to
    /// RevitTask and its API services read the active document from).</summary>
    public RevitEnvironment(UIControlledApplication application)
        : base(application.ControlledApplication.Language.ToString(), application.ControlledApplication.SubVersionNumber,
               application.ControlledApplication.VersionBuild, application.ControlledApplication.VersionNumber)
    {
        UiApplication = application.GetUiApplication();
    }

    /// <summary>For a command: the version data of the running Revit, and the command data (see Add).</summary>
    public RevitEnvironment(ExternalCommandData externalCommandData)
        : this(externalCommandData.Application.Application)
    {
        Add(externalCommandData);
    }

    private RevitEnvironment(Application application)
        : base(application.Language.ToString(), application.SubVersionNumber, application.VersionBuild, application.VersionNumber)
    {
    }
}
