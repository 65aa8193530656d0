/*
 * Holds an email and password pair, set through the properties after the empty constructor or
 * passed together to the second constructor.
 */
namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class LoginRequest
    {
        public string Email { get; set; }

        public string Password { get; set; }

        public LoginRequest()
        {
        }

        public LoginRequest(string email, string password)
        {
            Email = email;
            Password = password;
        }
    }
}
