using System;
using TELBEZO.Util.DebugTools;
using Xunit;

namespace TELBEZO.Tests.DebugTools
{
    public class SystemInformationTests
    {
        [Theory]
        [InlineData("RDP-Tcp#3", DesktopSessionType.RemoteDesktop)]
        [InlineData("ICA-tcp#1", DesktopSessionType.Citrix)]
        [InlineData("Console", DesktopSessionType.LocalNativeWindows)]
        [InlineData("XY", DesktopSessionType.Unknown)]
        [InlineData(null, DesktopSessionType.Unknown)]
        public void DesktopSessionTypeComesFromSessionName(string sessionName, DesktopSessionType expected)
        {
            string before = Environment.GetEnvironmentVariable("SESSIONNAME");
            try
            {
                Environment.SetEnvironmentVariable("SESSIONNAME", sessionName);
                Assert.Equal(expected, new SystemInformation().GetDesktopSessionType());
            }
            finally
            {
                Environment.SetEnvironmentVariable("SESSIONNAME", before);
            }
        }
    }
}
