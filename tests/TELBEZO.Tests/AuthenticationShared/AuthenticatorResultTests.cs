using System;
using Newtonsoft.Json;
using Xunit;
using Data = TELBEZO.Authentication.Data;
using Shared = TELBEZO.Authentication.Shared;

namespace TELBEZO.Tests.AuthenticationShared
{
    // The Authenticator program takes command, environment and method as numbers of the
    // TELBEZO.Authentication(.Data) enums and writes its result as JSON of the
    // TELBEZO.Authentication.Data classes; the add-ins read it back as TELBEZO.Authentication.Shared.
    public class AuthenticatorResultTests
    {
        [Fact]
        public void ASignInResultWrittenByTheAuthenticatorReadsBackWithItsUser()
        {
            var user = new Data.User(Guid.NewGuid(), "jdoe@example.com", "J Doe", Guid.NewGuid(), "Org",
                0, new[] { "Admin" }, new[] { Guid.NewGuid() }, "token-1");
            string json = JsonConvert.SerializeObject(new Data.AuthenticationResult(true, true, user, "ok"));

            var read = JsonConvert.DeserializeObject<Shared.Models.AuthenticationResult>(json);

            Assert.True(read.Succeeded);
            Assert.True(read.WasInteractive);
            Assert.Equal("ok", read.Message);
            Assert.Equal(user.Id, read.LoggedInUser.Id);
            Assert.Equal(user.OrganizationId, read.LoggedInUser.OrganizationId);
            Assert.Equal("token-1", read.LoggedInUser.AccessToken);
            Assert.Equal(new[] { "Admin" }, read.LoggedInUser.OrganizationRoles);
        }

        [Fact]
        public void ARefusedSignInAndASignOutReadBack()
        {
            string refused = JsonConvert.SerializeObject(new Data.AuthenticationResult(false, false, null, "refused", true));
            var read = JsonConvert.DeserializeObject<Shared.Models.AuthenticationResult>(refused);
            Assert.False(read.Succeeded);
            Assert.Null(read.LoggedInUser);
            Assert.True(read.CancelledInteractively);

            string signOut = JsonConvert.SerializeObject(new Data.Data.SignOutResult(true));
            Assert.True(JsonConvert.DeserializeObject<Shared.Models.SignOutResult>(signOut).Succeeded);
        }

        [Theory]
        [InlineData(typeof(Shared.AuthenticationCommand), typeof(Data.Enumerations.AuthenticationCommand))]
        [InlineData(typeof(Shared.AuthenticationEnvironment), typeof(TELBEZO.Authentication.Enumerations.AuthenticationEnvironment))]
        [InlineData(typeof(Shared.AuthenticationMethod), typeof(TELBEZO.Authentication.Enumerations.AuthenticationMethod))]
        public void EachNumberPassedToTheAuthenticatorMeansTheSameThere(Type addInSide, Type authenticatorSide)
        {
            foreach (string name in new[] { "SignIn", "SignOut", "GetSignedInUser", "Development", "Production", "Staging",
                                            "Silent", "Interactive", "AsNeeded", "SilentWithRefresh", "AsNeededWithRefresh" })
            {
                if (!Enum.IsDefined(addInSide, name))
                    continue;
                Assert.Equal(Convert.ToInt32(Enum.Parse(addInSide, name)), Convert.ToInt32(Enum.Parse(authenticatorSide, name)));
            }
        }
    }
}
