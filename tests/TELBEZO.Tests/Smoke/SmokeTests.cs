using Xunit;
namespace TELBEZO.Tests.Smoke { public class SmokeTests { [Fact] public void Runs() { Assert.True(true); } } }
