/*
 * Defines three authentication commands; SignIn, numbered zero, is the enum's default value.
 */
namespace TELBEZO.Authentication.Shared
{
    public enum AuthenticationCommand
    {
        SignIn,
        SignOut,
        GetSignedInUser
    }
}
