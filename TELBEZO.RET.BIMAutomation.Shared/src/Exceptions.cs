using System;

namespace TELBEZO.RET.BIMAutomation.Shared.Exceptions
{
    /// <summary>
    /// A request the API can't carry out on the model.
    /// </summary>
    public class BIMAutomationApiException : Exception
    {
        public BIMAutomationApiException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// What a request names (the active project, an element, a parameter, ...) is not found; the API answers 404.
    /// </summary>
    public class BIMAutomationApiNotFoundException : BIMAutomationApiException
    {
        public BIMAutomationApiNotFoundException(string message) : base(message)
        {
        }
    }
}
