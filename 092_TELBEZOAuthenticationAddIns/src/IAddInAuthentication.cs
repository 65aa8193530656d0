/*
 * Declares the contract for add-in authentication: sign in with a chosen method, sign out, and get
 * the signed-in user.
 */
namespace TELBEZO.Authentication.AddIns {
    using TELBEZO.Authentication.Shared;
    using TELBEZO.Authentication.Shared.Models;

    public interface IAddInAuthentication {
        AuthenticationResult SignIn(AuthenticationMethod authMethod);
        SignOutResult SignOut();
        User GetSignedInUser();
    }
}
