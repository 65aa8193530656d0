/*
 * Extends the add-in base with a Civil environment and checks the running release against one
 * fixed value. ValidateEnvironment joins the environment's release tag and build number with an
 * underscore and throws if that differs from the required string; the error message shows
 * VersionNumber and the current value with "_64" appended.
 */
using System;

using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;

namespace TELBEZO.C3D.Shared
{
	public class CivilAddIn : AddIn
	{
		#region Properties

		private readonly CivilEnvironment _civilEnvironment;

		public CivilEnvironment CivilEnvironment => _civilEnvironment;

		#endregion

		#region Constructors

		public CivilAddIn(AddInEnvironment environment, CivilEnvironment civilEnvironment, IExceptionHandler exceptionHandler, IFileLogger fileLogger)
			: base(environment, civilEnvironment, exceptionHandler, fileLogger)
		{
			// The base constructor has already received civilEnvironment by this point; this check
			// guards the field that ValidateEnvironment reads.
			_civilEnvironment = civilEnvironment ?? throw new ArgumentNullException(nameof(civilEnvironment));
		}

		#endregion

		#region Methods

		public void ValidateEnvironment()
		{
			var requiredEnv = "REQUIRED_ENVIRONMENT";
			var currentEnv = _civilEnvironment.GetReleaseTag() + "_" + _civilEnvironment.GetBuildNumber();

			if (requiredEnv != currentEnv)
				throw new Exception("This add-in or plug-in requires the following Autodesk environment to function properly:\n\n\t" +
					_civilEnvironment.VersionNumber + "\n\nCurrent environment:\n\n\t" + currentEnv + "_64");
		}

		#endregion
	}
}
