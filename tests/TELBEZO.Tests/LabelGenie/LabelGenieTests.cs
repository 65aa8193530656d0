using System;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using Xunit;
using Xunit.Abstractions;

namespace TELBEZO.Tests.LabelGenie
{
    [Collection("Acad")]
    public class LabelGenieTests
    {
        private readonly ITestOutputHelper _out;
        public LabelGenieTests(ITestOutputHelper o) { _out = o; }

        [Fact]
        public void Scratch()
        {
            foreach (var l in ProviderMapper.GetLabelProviders())
                _out.WriteLine(l.Name + " <- " + l.GetType().Name + " anchors: " + string.Join(", ", l.GetAnchorProviders().Select(a => a.Name)) + " | req: " + string.Join(", ", l.GetRequiredSourceProviders().Select(a => a.Name)) + " | " + l.DataContentsType);
            throw new Exception("x");
        }
    }
}
