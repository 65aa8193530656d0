using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using Xunit;

namespace TELBEZO.Tests.Clients
{
    public class AddInAuthenticationTests
    {
        [Fact]
        public void WithoutAnAnswerFromTheAuthenticatorNobodyIsSignedIn()
        {
            // The Authenticator program (WPF) is not beside the test assembly, so it gives no result.
            var authentication = new AddInAuthentication("key", AuthenticationEnvironment.Production);

            var result = authentication.SignIn(AuthenticationMethod.AsNeeded);

            Assert.False(result.Succeeded);
            Assert.Contains("Authenticator", result.Message);
            Assert.Null(authentication.GetSignedInUser());
            Assert.False(authentication.SignOut().Succeeded);
        }
    }
}
