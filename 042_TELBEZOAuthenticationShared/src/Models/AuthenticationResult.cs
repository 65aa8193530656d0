using Newtonsoft.Json;

namespace TELBEZO.Authentication.Shared.Models
{
    /// <summary>
    /// Outcome of an add-in sign-in: whether it succeeded, who signed in, and why it failed.
    /// </summary>
    public class AuthenticationResult
    {
        [JsonConstructor]
        public AuthenticationResult(bool succeeded, bool wasInteractive, User loggedInUser, string message = null, bool cancelledInteractively = false)
        {
            Succeeded = succeeded;
            WasInteractive = wasInteractive;
            LoggedInUser = loggedInUser;
            Message = message;
            CancelledInteractively = cancelledInteractively;
        }

        public bool Succeeded { get; }
        public bool WasInteractive { get; }
        public User LoggedInUser { get; }
        public string Message { get; }
        public bool CancelledInteractively { get; set; }
    }
}
