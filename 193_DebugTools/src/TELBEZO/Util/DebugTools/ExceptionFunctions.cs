/*
 * Extension methods on Exception that turn an exception into text for logs and for users. Every
 * public formatter calls BuildExceptionDetails and returns either the whole ExceptionDetails or
 * one of its properties. Only the system-information entry point asks it to append machine
 * details. Detailed messages are tagged with the class and method where the exception was thrown.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TELBEZO.Util.DebugTools
{
	public static class ExceptionFunctions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ExceptionDetails TELBEZOGetExceptionDetails(this Exception originalException, bool includeInnermostExceptionMessage = true, string overrideSourceClassAndMethodName = "")
		{
			return BuildExceptionDetails(originalException, includeInnermostExceptionMessage, overrideSourceClassAndMethodName);
		}

		/// <summary>
		/// Passes true for includeSystemInformation, so only this entry point fills
		/// SystemInformation and the two AndSystemInfo properties. The other arguments go unchanged
		/// to GetSystemInformation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ExceptionDetails TELBEZOGetExceptionDetailsWithSystemInfo(this Exception originalException, bool includeInnermostExceptionMessage = true, string overrideSourceClassAndMethodName = "", string applicationName = null, Assembly executingAssembly = null, string autodeskAppVersionNumber = null, string autodeskAppVersionBuild = null, string autodeakAppLanguage = null)
		{
			return BuildExceptionDetails(originalException, includeInnermostExceptionMessage, overrideSourceClassAndMethodName, true, applicationName, executingAssembly, autodeskAppVersionNumber, autodeskAppVersionBuild, autodeakAppLanguage);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TELBEZOGetDetailedMessage(this Exception originalException, bool includeInnermostExceptionMessage = true, string overrideSourceClassAndMethodName = "")
		{
			return BuildExceptionDetails(originalException, includeInnermostExceptionMessage, overrideSourceClassAndMethodName).DetailedMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TELBEZOGetDetailedMessageWithStackTrace(this Exception originalException, bool includeInnermostExceptionMessage = true, string overrideSourceClassAndMethodName = "")
		{
			return BuildExceptionDetails(originalException, includeInnermostExceptionMessage, overrideSourceClassAndMethodName).DetailedMessageWithStackTrace;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TELBEZOGetDisplayMessage(this Exception originalException, bool includeInnermostExceptionMessage = true)
		{
			return BuildExceptionDetails(originalException, includeInnermostExceptionMessage).DisplayMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TELBEZOGetDisplayMessageWithStackTrace(this Exception originalException, bool includeInnermostExceptionMessage = true)
		{
			return BuildExceptionDetails(originalException, includeInnermostExceptionMessage).DisplayMessageWithStackTrace;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Exception TELBEZOGetInnermostException(this Exception exception)
		{
			// Walks the InnerException chain to its end. For A wrapping B wrapping C it returns C,
			// and an exception with no inner exception returns itself.
			if (exception == null)
			{
				throw new ArgumentNullException("originalException");
			}
			while (exception.InnerException != null)
			{
				exception = exception.InnerException;
			}
			return exception;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ExceptionDetails BuildExceptionDetails(Exception exception, bool includeInnermostExceptionMessage = true, string overrideSourceClassAndMethodName = "", bool includeSystemInformation = false, string applicationName = null, Assembly executingAssembly = null, string appVersionNumber = null, string appVersionBuild = null, string appLanguage = null)
		{
			if (exception == null)
			{
				throw new ArgumentNullException("e");
			}
			ExceptionDetails details = new ExceptionDetails();
			details.OriginalException = exception;
			string source = "<UNKNOWN SOURCE>";
			if (!string.IsNullOrWhiteSpace(overrideSourceClassAndMethodName))
			{
				source = overrideSourceClassAndMethodName;
			}
			else
			{
				// Frame 0 of a trace built from the exception is the method that threw it. An
				// exception that was created but never thrown has no frames, so "<UNKNOWN SOURCE>"
				// stays.
				StackTrace stackTrace = new StackTrace(exception);
				if (stackTrace.FrameCount > 0)
				{
					// Any failure while resolving the method or its type is swallowed so the
					// placeholder survives. A throw inside Parser.Read gives the tag
					// "Parser.Read".
					try
					{
						source = stackTrace.GetFrame(0).GetMethod().ReflectedType.Name + "." + stackTrace.GetFrame(0).GetMethod().Name;
					}
					catch
					{
					}
				}
			}
			string systemInfoText = string.Empty;
			// These base values stand when there is no inner exception or
			// includeInnermostExceptionMessage is false. For example, "Bad token" thrown in
			// Parser.Read gives "[Parser.Read] Bad token" and "Bad token".
			details.DetailedMessage = $"[{source}] {exception.Message}";
			details.DisplayMessage = exception.Message;
			details.DetailedMessageWithStackTrace = $"{details.DetailedMessage}{Environment.NewLine}{exception.StackTrace}";
			details.DisplayMessageWithStackTrace = $"{details.DisplayMessage}{Environment.NewLine}{exception.StackTrace}";
			// InnermostException is set whenever an inner exception exists, even when its message
			// is left out of the text.
			if (exception.InnerException != null)
			{
				details.InnermostException = TELBEZOGetInnermostException(exception);
				if (includeInnermostExceptionMessage)
				{
					// The innermost message is added on a new line only if the outer message
					// doesn't already contain it, so a wrapper that repeats the cause doesn't show
					// it twice.
					if (!exception.Message.Contains(details.InnermostException.Message))
					{
						details.DetailedMessage = $"[{source}] {exception.Message}{Environment.NewLine}{details.InnermostException.Message}";
						details.DisplayMessage = $"{exception.Message}{Environment.NewLine}{details.InnermostException.Message}";
					}
					else
					{
						details.DetailedMessage = $"[{source}] {exception.Message}";
						details.DisplayMessage = exception.Message;
					}
					// With the flag on, the stack-trace forms end with a blank line,
					// "InnerException: " and the innermost message, then its stack trace.
					// Exceptions between the outer and innermost ones are skipped.
					details.DetailedMessageWithStackTrace = $"{details.DetailedMessage}{Environment.NewLine}{exception.StackTrace}{Environment.NewLine}{Environment.NewLine}InnerException: {details.InnermostException.Message}{Environment.NewLine}{details.InnermostException.StackTrace}";
					details.DisplayMessageWithStackTrace = $"{details.DisplayMessage}{Environment.NewLine}{exception.StackTrace}{Environment.NewLine}{Environment.NewLine}InnerException: {details.InnermostException.Message}{Environment.NewLine}{details.InnermostException.StackTrace}";
				}
			}
			if (includeSystemInformation)
			{
				SystemInformation systemInformation = new SystemInformation();
				systemInfoText = systemInformation.GetSystemInformation(applicationName, executingAssembly, appVersionNumber, appVersionBuild, appLanguage);
				details.SystemInformation = systemInfoText;
				// Three newlines separate the trace from the system text. Without
				// includeSystemInformation, these properties and SystemInformation keep the
				// constructor's empty strings.
				details.DetailedMessageWithStackTraceAndSystemInfo = $"{details.DetailedMessageWithStackTrace}{Environment.NewLine}{Environment.NewLine}{Environment.NewLine}{systemInfoText}";
				details.DisplayMessageWithStackTraceAndSystemInfo = $"{details.DisplayMessageWithStackTrace}{Environment.NewLine}{Environment.NewLine}{Environment.NewLine}{systemInfoText}";
			}
			return details;
		}
	}
}
