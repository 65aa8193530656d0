namespace TELBEZO.Util.DebugTools
{
    /// <summary>
    /// Kind of Windows desktop session (as TELBEZO.Util.CommonDialogs.DesktopSessionType, which maps from it).
    /// </summary>
    public enum DesktopSessionType
    {
        Unknown = -1,                       // uninitialized sentinel value
        LocalNativeWindows = 0,             // local native machine, not in virtual machine or remote session
        RemoteDesktop = 1,                  // remote desktop user session, local app list
        Citrix = 2,                         // Citrix user session, published app
    }
}
