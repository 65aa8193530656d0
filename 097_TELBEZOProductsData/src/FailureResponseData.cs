/*
 * Error reply with a main message and an optional ResponseMessageCollection of details.
 */
using System;
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class FailureResponseData
	{
		public ResponseMessageCollection DetailedMessages;
		public FailureResponseData(string errorMessage) : this(errorMessage, null)
		{
		}

		[JsonConstructor]
		public FailureResponseData(string errorMessage, ResponseMessageCollection detailedMessages)
		{
			ErrorMessage = errorMessage;
			DetailedMessages = detailedMessages;
		}

		public string ErrorMessage { get; }


		/// <summary>
		/// Each detail goes on its own tab-indented line and uses ResponseMessage's own ToString;
		/// for example, Failed with details A and B gives three lines: Failed, tab A, tab B.
		/// </summary>
		public override string ToString()
		{
			var sb = ErrorMessage;
			if (DetailedMessages != null)
				foreach (var msg in DetailedMessages)
					sb += Environment.NewLine + $"\t{msg}";

			return sb;
		}
	}
}
