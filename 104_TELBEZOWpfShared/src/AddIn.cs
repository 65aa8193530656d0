/*
 * Holds the four services an add-in needs: its own environment, the host application's
 * environment, an exception handler and a file logger. Each is set once in the constructor and
 * exposed through get-only properties.
 */
using System;
using System.Windows;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Util.LoggingTools;

#pragma warning disable CS1591
namespace TELBEZO.Wpf.Shared
{
    public class AddIn
    {
        public AutodeskEnvironment AutodeskEnvironment
        {
            get;
        }

        public AddInEnvironment Environment
        {
            get;
        }

        public IExceptionHandler ExceptionHandler
        {
            get;
        }

        public IFileLogger FileLogger
        {
            get;
        }

        public AddIn(AddInEnvironment environment, AutodeskEnvironment autodeskEnvironment, IExceptionHandler exceptionHandler, IFileLogger logger)
        {
            this.Environment = environment ?? throw new ArgumentNullException(nameof(environment));
            this.AutodeskEnvironment = autodeskEnvironment ?? throw new ArgumentNullException(nameof(autodeskEnvironment));
            this.ExceptionHandler = exceptionHandler ?? throw new ArgumentNullException(nameof(exceptionHandler));
            // This is the only argument not checked for null, so FileLogger can be null and code
            // that uses it has to allow for that.
            this.FileLogger = logger;
        }
    }
}
#pragma warning restore CS1591
