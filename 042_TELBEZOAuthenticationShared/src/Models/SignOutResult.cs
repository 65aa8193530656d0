namespace TELBEZO.Authentication.Shared.Models
{
    public class SignOutResult
    {
        public SignOutResult()
        {
        }

        public SignOutResult(bool succeeded)
        {
            Succeeded = succeeded;
        }

        public bool Succeeded { get; set; }
    }
}
