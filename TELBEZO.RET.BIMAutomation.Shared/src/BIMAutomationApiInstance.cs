namespace TELBEZO.RET.BIMAutomation.Shared.BIMAutomationApi
{
    /// <summary>
    /// A running API instance as the instances file lists it: the port it answers on and the Revit version it serves.
    /// </summary>
    public class BIMAutomationApiInstance
    {
        public BIMAutomationApiInstance(int port, string revitVersion)
        {
            Port = port;
            RevitVersion = revitVersion;
        }

        public int Port { get; set; }

        public string RevitVersion { get; set; }
    }
}
