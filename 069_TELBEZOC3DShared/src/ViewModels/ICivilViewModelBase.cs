using System;
using System.Runtime.CompilerServices;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using TELBEZO.C3D.Shared.Enums;
using Newtonsoft.Json.Converters;
namespace TELBEZO.C3D.Shared.ViewModels
{
    /// <summary>
    /// Interface for the AddIn and the Civil Environment
    /// </summary>
    public interface ICivilViewModelBase
    {
        /// <summary>
        /// Implementers expose both read-only, so a view model reaches its add-in and Civil design
        /// environment without setting them itself.
        /// </summary>
        CivilAddIn AddIn { get; }
        CivilEnvironment CivilEnvironment { get; }
    }
}
