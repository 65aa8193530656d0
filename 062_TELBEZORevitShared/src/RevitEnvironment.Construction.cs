using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;

namespace TELBEZO.Revit.Shared;

public partial class RevitEnvironment
{
    /// <summary>At start-up: the version data of the running Revit.</summary>
    public RevitEnvironment(UIControlledApplication application)
        : base(application.ControlledApplication.Language.ToString(), application.ControlledApplication.SubVersionNumber,
               application.ControlledApplication.VersionBuild, application.ControlledApplication.VersionNumber)
    {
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
