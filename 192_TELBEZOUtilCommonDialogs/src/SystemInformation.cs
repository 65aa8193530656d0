using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Utilities for retrieving information about the host computer.
    /// </summary>
    public class SystemInformation
    {
        private TELBEZO.Util.DebugTools.SystemInformation _systemInformation;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="authorizationKey">The GUID authorization key the assembly must be signed with</param>
        public SystemInformation(string authorizationKey)
        {
            // Validation runs before anything else, so a rejected caller never gets a usable
            // instance.
            TELBEZO.Util.DebugTools.Common.ValidateCallingCode(authorizationKey);

            // Every query below passes straight through to this DebugTools instance.
            _systemInformation = new TELBEZO.Util.DebugTools.SystemInformation();
        }

        /// <summary>
        /// Returns the computer domain.
        /// </summary>
        public string GetComputerDomain()
        {
            return _systemInformation.GetComputerDomain();
        }

        /// <summary>
        /// Returns the user login name.
        /// </summary>
        public string GetUserLoginName()
        {
            return _systemInformation.GetUserLoginName();
        }

        /// <summary>
        /// 64-bit or 32-bit?
        /// </summary>
        public int GetOperatingSystemBitness()
        {
            // The result is an int, so callers compare against numbers such as 32 or 64 rather
            // than a flag.
            return _systemInformation.GetOperatingSystemBitness();
        }

        /// <summary>
        /// Returns the operating system language.
        /// </summary>
        public string GetOperatingSystemLanguage()
        {
            return _systemInformation.GetOperatingSystemLanguage();
        }

        /// <summary>
        /// Returns a user-friendly name of the operating system.
        /// </summary>
        public string GetFriendlyOperatingSystemName()
        {
            return _systemInformation.GetFriendlyOperatingSystemName();
        }

        /// <summary>
        /// Returns the operating system version.
        /// </summary>
        public string GetOperatingSystemKernel()
        {
            return _systemInformation.GetOperatingSystemKernel();
        }

        /// <summary>
        /// Returns the operating system unmanaged locale ID (LCID).
        /// </summary>
        public int GetOperatingSystemLocaleID()
        {
            //LCID is best practice for 32 bit platform systems

            return _systemInformation.GetOperatingSystemLocaleID();
        }

        /// <summary>
        /// Returns the system directory of the operating system -- i.e. c:\Windows\system32.
        /// </summary>
        public string GetSystemDirectory()
        {
            return _systemInformation.GetSystemDirectory();
        }

        /// <summary>
        /// Returns the computer name.
        /// </summary>
        public string GetComputerName()
        {
            return _systemInformation.GetComputerName();
        }

        /// <summary>
        /// Returns the user's domain.
        /// </summary>
        public string GetUserDomain()
        {
            return _systemInformation.GetUserDomain();
        }

        /// <summary>
        /// Returns the number of processors on the system.
        /// </summary>
        public int GetProcessorCount()
        {
            return _systemInformation.GetProcessorCount();
        }

        /// <summary>
        /// Returns the amount of physical memory installed on the system, in Bytes.
        /// </summary>
        /// <returns></returns>
        public long GetTotalPhysicalMemoryInBytes()
        {
            return _systemInformation.GetTotalPhysicalMemoryInBytes();
        }

        /// <summary>
        /// Returns the installed graphics card name.
        /// </summary>
        [Obsolete("This method is obsolete.  Use the new GetVideoControllersInfo method, which returns info about all installed video cards.")]
        public string GetGraphicsCardName()
        {
            return _systemInformation.GetGraphicsCardName();
        }

        /// <summary>
        /// Returns the installed graphics card's installed memory (VRAM).
        /// </summary>
        [Obsolete("This method is obsolete.  Use the GetVideoControllersInfo method, which returns info about all installed video cards.")]
        public uint GetGraphicsCardRAMInBytes()
        {
            return _systemInformation.GetGraphicsCardRAMInBytes();
        }

        /// <summary>
        /// Returns a List&lt VideoControllerInfo &gt containing information about all installed video cards.
        ///
        /// Example code to list out all video cards and their VRAM:
        /// 
        ///        MessageBox.Show (String.Format ("This system has {0} installed video cards.\n\n", GetSystemInformation ().GetVideoControllersInfo().Count));
        ///
        ///        foreach (VideoControllerInfo vcInfo in GetSystemInformation().GetVideoControllersInfo())
        ///        {
        ///        MessageBox.Show (String.Format ("{0}, {1} MB", vcInfo.Name, vcInfo.VideoRAMInMB));
        ///        }
        /// </summary>
        public List<VideoControllerInfo> GetVideoControllersInfo()
        {
            // Each DebugTools record is copied into this library's own VideoControllerInfo, so
            // callers never need a reference to the DebugTools types. The list is new on every
            // call and is empty when no controllers are reported.
            List<VideoControllerInfo> controllers = new List<VideoControllerInfo>();

            foreach (TELBEZO.Util.DebugTools.VideoControllerInfo controllerInfo in _systemInformation.GetVideoControllersInfo())
            {
                VideoControllerInfo controllerInfo1 = new VideoControllerInfo();

                controllerInfo1.Name = controllerInfo.Name;
                // The VRAM value is copied as is; VideoRAMInMB is worked out from it when read.
                controllerInfo1.VideoRAMInBytes = controllerInfo.VideoRAMInBytes;

                controllers.Add(controllerInfo1);
            }

            return controllers;
        }

        /// <summary>
        /// Returns the Remote Desktop session type, or indicates that the computer is not within a Remote Desktop session.
        /// 
        /// Current limitation: Indicates if within a Remote Desktop session, but fails to recognize Citrix sessions, which still show as SessionType = Local/Native.
        /// </summary>
        /// <returns></returns>
        public DesktopSessionType GetDesktopSessionType()
        {
            // Any DebugTools value not listed below leaves the result as Unknown, so adding a
            // session type there needs a matching case here.
            DesktopSessionType sessionType = DesktopSessionType.Unknown;

            switch (_systemInformation.GetDesktopSessionType())
            {
                case TELBEZO.Util.DebugTools.DesktopSessionType.Citrix:
                    sessionType = DesktopSessionType.Citrix;
                    break;
                case TELBEZO.Util.DebugTools.DesktopSessionType.LocalNativeWindows:
                    sessionType = DesktopSessionType.LocalNativeWindows;
                    break;
                case TELBEZO.Util.DebugTools.DesktopSessionType.RemoteDesktop:
                    sessionType = DesktopSessionType.RemoteDesktop;
                    break;
                default:
                    break;
            }

            return sessionType;
        }

        /// <summary>
        /// Returns a plain text copy of key system information.
        /// </summary>
        /// <param name="applicationName">TELBEZO application name, i.e. TELBEZO.Collaboration</param>
        /// <param name="executingAssembly">The TELBEZO application's executing assembly</param>
        /// <param name="revitVersionNumber">The TELBEZO application's associated version number of Revit</param>
        /// <param name="revitVersionBuild">The TELBEZO application's associated build number of Revit</param>
        /// <param name="revitLanguage">The TELBEZO application's associated Revit language</param>
        public string GetSystemInformation (string applicationName, Assembly executingAssembly, string revitVersionNumber, string revitVersionBuild, string revitLanguage)
        {
            // The overloads differ only in whether the installation folder is passed on; the
            // report text itself is built by DebugTools.
            return _systemInformation.GetSystemInformation(applicationName, executingAssembly, revitVersionNumber, revitVersionBuild, revitLanguage);
        }

        /// <summary>
        /// Returns a plain text copy of key system information.
        /// </summary>
        /// <param name="applicationName">TELBEZO application name, i.e. "TELBEZO.Administrator"</param>
        /// <param name="executingAssembly">The TELBEZO application's executing assembly</param>
        /// <param name="revitVersionNumber">The TELBEZO application's associated version number of Revit</param>
        /// <param name="revitVersionBuild">The TELBEZO application's associated build number of Revit</param>
        /// <param name="revitLanguage">The TELBEZO application's associated Revit language</param>
        /// <param name="TELBEZOProductInstallationFolder">The filepath of the current TELBEZO product installation directory</param>
        public string GetSystemInformation(string applicationName, Assembly executingAssembly, string revitVersionNumber, string revitVersionBuild, string revitLanguage, string TELBEZOProductInstallationFolder)
        {
            return _systemInformation.GetSystemInformation(applicationName, executingAssembly, revitVersionNumber, revitVersionBuild, revitLanguage, TELBEZOProductInstallationFolder);
        }
    }
}
