using System;
using System.Threading.Tasks;
using TELBEZO.HIVE.PAL.Accounts;
using Xunit;

namespace TELBEZO.Tests.Clients
{
    public class HivePalTests
    {
        [Fact]
        public async Task AFailedSignInGivesNoUser()
        {
            var result = await new LoginMapper("not the key", "Development").GetUserId();

            Assert.Equal(Guid.Empty, result.Key);
            Assert.Equal("--", result.Value);
        }
    }
}
