namespace TELBEZO.Analytics.Client
{
    using System;
    using TELBEZO.Analytics.Shared.Models;

    /// <summary>
    /// The machine an app session runs on, as sent with the session's start.
    /// </summary>
    public class MachineSystemInfo
    {
        public MachineSystemInfo(string computerName, string computerDomain, string userLoginName, string operatingSystemName,
            string operatingSystemKernel, int operatingSystemLocaleId, int operatingSystemBitness, int processorCount,
            long totalPhysicalMemoryInBytes, string operatingSystemLanguage, string desktopSessionType)
        {
            ComputerName = computerName;
            ComputerDomain = computerDomain;
            UserLoginName = userLoginName;
            OperatingSystemName = operatingSystemName;
            OperatingSystemKernel = operatingSystemKernel;
            OperatingSystemLocaleId = operatingSystemLocaleId;
            OperatingSystemBitness = operatingSystemBitness;
            ProcessorCount = processorCount;
            TotalPhysicalMemoryInBytes = totalPhysicalMemoryInBytes;
            OperatingSystemLanguage = operatingSystemLanguage;
            DesktopSessionType = desktopSessionType;
        }

        public string ComputerName { get; }
        public string ComputerDomain { get; }
        public string UserLoginName { get; }
        public string OperatingSystemName { get; }
        public string OperatingSystemKernel { get; }
        public int OperatingSystemLocaleId { get; }
        public int OperatingSystemBitness { get; }
        public int ProcessorCount { get; }
        public long TotalPhysicalMemoryInBytes { get; }
        public string OperatingSystemLanguage { get; }
        public string DesktopSessionType { get; }
    }

    /// <summary>
    /// Body of a v1/StartAppSession request.
    /// </summary>
    internal class StartAppSessionData
    {
        internal StartAppSessionData(Guid sessionId, TelbezoAppInfo app, TelbezoProductInfo product, AutodeskAppInfo autodeskApp,
            TelbezoUserInfo user, MachineSystemInfo machine, string ipAddress)
        {
            SessionId = sessionId;
            App = app;
            Product = product;
            AutodeskApp = autodeskApp;
            User = user;
            Machine = machine;
            IpAddress = ipAddress;
        }

        public Guid SessionId { get; }
        public TelbezoAppInfo App { get; }
        public TelbezoProductInfo Product { get; }
        public AutodeskAppInfo AutodeskApp { get; }
        public TelbezoUserInfo User { get; }
        public MachineSystemInfo Machine { get; }
        public string IpAddress { get; }
    }

    /// <summary>
    /// Body of a v1/EndAppSession request.
    /// </summary>
    internal class EndAppSessionData
    {
        internal EndAppSessionData(Guid sessionId, Guid appId)
        {
            SessionId = sessionId;
            AppId = appId;
        }

        public Guid SessionId { get; }
        public Guid AppId { get; }
    }
}
