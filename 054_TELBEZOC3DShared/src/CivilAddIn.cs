/*
 * Extends the generic add-in base with an environment specific to Civil 3D. It keeps its own typed
 * reference alongside the one passed to the base, and checks that the configured version matches
 * the host that is running.
 */
using System;
using System.Runtime.CompilerServices;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;

namespace TELBEZO.C3D.Shared
{
    public class CivilAddIn : AddIn
    {
        private readonly CivilEnvironment _civilEnvironment;

        public CivilEnvironment CivilEnvironment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _civilEnvironment;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CivilAddIn(AddInEnvironment environment,
            CivilEnvironment civilEnvironment,
            IExceptionHandler exceptionHandler,
            IFileLogger fileLogger) : base(environment, civilEnvironment, exceptionHandler, fileLogger)
        {
            // Throws rather than storing null, because ValidateEnvironment reads the property
            // without a check. The base constructor has already received the same object before
            // this line runs.
            _civilEnvironment = civilEnvironment ??
                                throw new ArgumentNullException(nameof(civilEnvironment));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateEnvironment()
        {
            string desiredEnvironment = CivilEnvironment.VersionNumber;
            string currentEnvironment = CivilEnvironment.CivilVersionMajor + "." + CivilEnvironment.CivilVersionMinor;

            // Compares plain strings. For example, a VersionNumber of "24.1" passes against major
            // "24" and minor "1", while a host reporting "24.2" throws.
            if (desiredEnvironment != currentEnvironment)
            {
                throw new Exception("This is predefined for Autodesk Civil 3D " + CivilEnvironment.VersionNumber +
                                    ".x However, you use " + currentEnvironment + "." +
                                    " Please rerun the setup and select the right one.");
            }
        }
    }
}
