/*
 * Holds the text forms of one exception, from the bare message up to the message with stack trace
 * and system information, together with the exception objects.
 * ExceptionFunctions.BuildExceptionDetails fills it in, and the caller reads whichever form it
 * needs.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Util.DebugTools
{
	public class ExceptionDetails
	{
		public string DetailedMessage { get; set; }

		public string DetailedMessageWithStackTrace { get; set; }

		public string DetailedMessageWithStackTraceAndSystemInfo { get; set; }

		public string DisplayMessage { get; set; }

		public string DisplayMessageWithStackTrace { get; set; }

		public string DisplayMessageWithStackTraceAndSystemInfo { get; set; }

		public Exception OriginalException { get; set; }

		public Exception InnermostException { get; set; }

		public string SystemInformation { get; set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExceptionDetails()
		{
			// Strings start empty so that forms the builder doesn't fill read as empty rather than
			// null. The two exception properties stay null here, and InnermostException stays null
			// when there is no inner exception.
			DetailedMessage = string.Empty;
			DetailedMessageWithStackTrace = string.Empty;
			DetailedMessageWithStackTraceAndSystemInfo = string.Empty;
			DisplayMessage = string.Empty;
			DisplayMessageWithStackTrace = string.Empty;
			DisplayMessageWithStackTraceAndSystemInfo = string.Empty;
			SystemInformation = string.Empty;
		}
	}
}
