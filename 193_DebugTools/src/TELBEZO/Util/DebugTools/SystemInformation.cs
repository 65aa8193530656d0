using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Management;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Net.NetworkInformation; // Need to reference the System.Net namespace from the .NET Framework for this to work

namespace TELBEZO.Util.DebugTools
{
    /// <summary>
    /// GENERAL NOTES
    /// 
    /// This entire class assumes that the application will be run in an AnyCPU fashion.
    /// This means that the application can determine which platform it is running on, and update its behavior accordingly.
    /// </summary>
    public class SystemInformation
    {
        /// <summary>
        /// Gets the computer's domain.  This is different than the user's NT Domain of origin, which should effectively be the same thing.
        /// </summary>
        /// <returns>The computer's IP domain member name, or an empty string if unable to get.</returns>
        public string GetComputerDomain()
        {
            string domain = String.Empty;

            try
            {
                // Failures are swallowed, so callers receive an empty string instead of an
                // exception. The same pattern applies to every getter in this class.
                domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            }
            catch
            {
            }

            return domain;
        }

        /// <summary>
        /// Gets the login name for the currently logged-in user.
        /// </summary>
        /// <returns>The user's login name, or an empty string if unable to get.</returns>
        public string GetUserLoginName()
        {
            string name = String.Empty;

            try
            {
                name = Environment.UserName;
            }
            catch
            {
            }

            return name;
        }

        /// <summary>
        /// Gets the operating system bitness.
        /// This returns either 32 for 32-bit, or 64 for 64-bit.
        /// </summary>
        /// <returns>The operating system bitness as either 32(bit) or 64(bit), or -1 if unable to get.</returns>
        public int GetOperatingSystemBitness()
        {
            try
            {
                // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so the answer
                // follows the process this code runs in.
                if (IntPtr.Size == 8)
                {
                    return 64;
                }
                else
                {
                    return 32;
                }
            }
            catch
            {
                return -1;
            }
        }
        
        /// <summary>
        /// Gets the language of the operating system.
        /// A complete list is at http://msdn.microsoft.com/en-us/goglobal/bb896001, but this will return, for instance, "English (United States)".
        /// </summary>
        /// <returns>The operating system language, or an empty string if unable to get.</returns>
        public string GetOperatingSystemLanguage()
        {
            string language = String.Empty;

            try
            {
                language = CultureInfo.InstalledUICulture.EnglishName;
            }
            catch
            {
            }

            return language;
        }

        /// <summary>
        /// Gets the name of the operating system, in a "friendly" form that end-users can understand.
        /// </summary>
        /// <returns>The operating system name, or an empty string if unable to get.</returns>
        public string GetFriendlyOperatingSystemName()
        {
            string name = String.Empty;

            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                // Only the first Win32_OperatingSystem row is used.
                foreach (ManagementObject info in mos.Get())
                {
                    name = info["Caption"].ToString();
                    break;
                }

                // The bitness suffix is appended even when no WMI row was returned. In that case
                // the name is just "(64-bit)" or "(32-bit)".
                name = name + "(" + GetOperatingSystemBitness().ToString() + "-bit)"; // For old versions of Windows, this may not be included, so "inject" it ourselves
            }
            catch
            {
            }

            return name;
        }

        /// <summary>
        /// Gets the operating system kernel.
        /// </summary>
        /// <returns>The operating system kernel, or an empty string if unable to get.</returns>
        public string GetOperatingSystemKernel()
        {
            string kernel = String.Empty;

            try
            {
                kernel = Environment.OSVersion.ToString();
            }
            catch
            {
            }

            return kernel;
        }

        /// <summary>
        /// Gets the operating system's locale ID for the installed UI culture.
        /// Please note that this may not necessarily be the same as the one Revit is running in.
        /// </summary>
        /// <returns>The operating system locale ID, or -1 if unable to get.</returns>
        public int GetOperatingSystemLocaleID()
        {
            int localeID = -1;

            try
            {
                // LCID is an integer, so the report prints it in decimal. For example, 1033 is
                // printed rather than 0x0409.
                localeID = CultureInfo.InstalledUICulture.LCID;
            }
            catch
            {
            }

            return localeID;
        }

        /// <summary>
        /// Gets the system directory.
        /// </summary>
        /// <returns>The system directory, or an empty string if unable to get.</returns>
        public string GetSystemDirectory()
        {
            string path = String.Empty;

            try
            {
                path = Environment.SystemDirectory;
            }
            catch
            {
            }

            return path;
        }

        /// <summary>
        /// Gets the name of the computer.
        /// </summary>
        /// <returns>The computer's name, or an empty string if unable to get.</returns>
        public string GetComputerName()
        {
            string name = String.Empty;

            try
            {
                name = Environment.MachineName;
            }
            catch
            {
            }

            return name;
        }

        /// <summary>
        /// Gets the user's domain of origin.
        /// </summary>
        /// <returns>The user's origin domain, or an empty string if unable to get.</returns>
        public string GetUserDomain()
        {
            string domain = String.Empty;

            try
            {
                domain = Environment.UserDomainName;
            }
            catch
            {
            }

            return domain;
        }

        /// <summary>
        /// Gets the number of logical processors present on the computer.
        /// </summary>
        /// <returns>The total number of logical processors present on the computer, or -1 if unable to get.</returns>
        public int GetProcessorCount()
        {
            int count = -1;

            try
            {
                count = Environment.ProcessorCount;
            }
            catch
            {
            }

            return count;
        }

        /// <summary>
        /// Gets the total physical memory installed on the computer, in bytes.
        /// </summary>
        /// <returns>The total number of bytes of physical memory installed on the computer, or -1 if unable to get.</returns>
        public long GetTotalPhysicalMemoryInBytes()
        {
            long memory = -1;

            try
            {
                ManagementObjectSearcher moc = new ManagementObjectSearcher("Select * from Win32_ComputerSystem");

                // Only the first Win32_ComputerSystem row is read. If the query returns no rows,
                // the value stays -1.
                foreach (ManagementObject info in moc.Get())
                {
                    // WMI reports TotalPhysicalMemory as an unsigned 64-bit value. Convert.ToInt64
                    // brings it into the signed long this method returns.
                    memory = Convert.ToInt64(info["TotalPhysicalMemory"]);
                    break;
                }
            }
            catch
            {
            }

            return memory;
        }

        /// <summary>
        /// Gets the name of the video controller(s) installed on the computer.
        /// </summary>
        /// <returns>The video controller(s)' name(s), or an empty string if unable to get.</returns>        
        /// <remarks>This method is obsolete.  Use the GetVideoControllersInfo method, which returns all video cards.</remarks>
        [System.Obsolete("This method is obsolete.  Use the new GetVideoControllersInfo method, which returns info about all installed video cards.")]
        public string GetGraphicsCardName()
        {
            string graphicsCardName = String.Empty;

            try
            {
                ManagementObjectSearcher mosGraphicsCards = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");

                foreach (ManagementObject info in mosGraphicsCards.Get())
                {
                    // Only the Caption property is wanted. The outer loop has no break, so when
                    // several cards exist, the last card's caption is the one returned.
                    foreach (PropertyData collection in info.Properties)
                    {
                        if (collection.Name == "Caption")
                        {
                            graphicsCardName = collection.Value.ToString();
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            return graphicsCardName;
        }

        /// <summary>
        /// Gets the amount of RAM the video controller(s) installed on the computer have, in bytes.
        /// If more than one graphics controller is installed, this will only return the RAM of the first one found.
        /// </summary>
        /// <returns>The amount of RAM the first matching video controller present on the computer has, in bytes, or 0 if unable to get.</returns>
        /// <remarks>This method is obsolete.  Use the GetVideoControllersInfo method, which returns all video cards.</remarks>
        [System.Obsolete("This method is obsolete.  Use the GetVideoControllersInfo method, which returns info about all installed video cards.")]
        public uint GetGraphicsCardRAMInBytes()
        {
            uint memory = 0;

            try
            {
                ManagementObjectSearcher mosGraphicsCards = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");

                foreach (ManagementObject info in mosGraphicsCards.Get())
                {
                    // The "as uint?" conversion yields null for a missing value or any other boxed
                    // type, so such controllers are skipped rather than read as 0.
                    uint? memoryOrNull = info.Properties["AdapterRam"].Value as uint?;

                    if (memoryOrNull != null)
                    {
                        memory = (uint)memoryOrNull;
                        // The first controller with a readable RAM value wins, and later cards are
                        // ignored.
                        break;
                    }
                }
            }
            catch
            {
            }

            return memory;
        }

        /// <summary>
        /// Gets the list of all installed video controllers on the computer.
        /// </summary>
        /// <returns>A list of all installed video controllers on the computer, or an empty list if unable to get.</returns>
        /// <remarks>This method is not obsolete.  It gets the name and amount of RAM each and every video card has, if available.</remarks>
        public List<VideoControllerInfo> GetVideoControllersInfo()
        {            
            List<VideoControllerInfo> videoControllers = new List<VideoControllerInfo>();

            try
            {
                ManagementObjectSearcher mosGraphicsCards = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");

                foreach (ManagementObject info in mosGraphicsCards.Get())
                {
                    PropertyData AdapterDACTypeProperty = info.Properties["AdapterDACType"];
                    PropertyData AdapterRAMProperty = info.Properties["AdapterRam"];
                    PropertyData CaptionProperty = info.Properties["Caption"];

                    // A controller is only listed when it reports a non-null AdapterDACType and a
                    // Caption property exists. Controllers without a DAC type are left out of the
                    // list entirely.
                    if ((AdapterDACTypeProperty != null) 
                        && (CaptionProperty != null) 
                        && (AdapterDACTypeProperty.Value != null))
                    {
                        VideoControllerInfo controller = new VideoControllerInfo();
                        controller.Name = CaptionProperty.Value.ToString();
                        // A missing or null AdapterRam is recorded as 0. The direct cast throws if
                        // WMI hands back a value that is not a boxed uint. In that case the catch
                        // ends the loop and the method returns only the controllers added so far.
                        controller.VideoRAMInBytes = (AdapterRAMProperty != null && AdapterRAMProperty.Value != null) ? (uint)AdapterRAMProperty.Value : 0;
                        videoControllers.Add(controller);
                    }
                }
            }
            catch
            {
            }

            return videoControllers;
        }

        /// <summary>
        /// Gets the type of Windows desktop session that Revit is running in.
        /// There are three possibilities: Local native Windows, Citrix, or Remote Desktop
        /// </summary>
        /// <returns>The type of Windows desktop session Revit is running in, or DesktopSessionType.Unknown if unable to determine.</returns>
        public DesktopSessionType GetDesktopSessionType()
        {
            DesktopSessionType sessionType = DesktopSessionType.Unknown;

            try
            {
                // Only the first three characters of SESSIONNAME are compared, so "RDP-Tcp#3"
                // matches "RDP" and "Console" matches "CON". If the variable is unset (null) or
                // shorter than three characters, the call throws, the catch swallows it, and the
                // result stays Unknown.
                string sessionName = Environment.GetEnvironmentVariable("SESSIONNAME").ToUpperInvariant().Substring(0, 3);
                // Any other prefix leaves the result as Unknown.
                if (sessionName == "ICA")
                {
                    sessionType = DesktopSessionType.Citrix;
                }
                else if (sessionName == "RDP")
                {
                    sessionType = DesktopSessionType.RemoteDesktop;
                }
                else if (sessionName == "CON")
                {
                    sessionType = DesktopSessionType.LocalNativeWindows;
                }
            }
            catch
            {
            }

            return sessionType;
        }

        /// <summary>
        /// Gets all system information relevant to the user's Revit environment, application, and hardware, as a formatted string,
        /// for use in technical support requests and the like.
        /// </summary>
        /// <param name="applicationName">The name of the currently running application.  For example, if your application has three submenus,
        /// and the user clicks a button on the second submenu, this would be the name of that button on the second submenu.</param>
        /// <param name="executingAssembly">Your application's executing assembly.
        /// To get this, use the static Assembly.GetExecutingAssembly method; in your Execute method call, so in Command.cs, call Assembly.GetExecutingAssembly.
        /// This lets us get the file path and version of your command's DLL file.
        /// If you pass in null for this parameter, this method will not know the path of your DLL, and also will not provide version information for that DLL.
        /// Passing null here is OK; just know that TELBEZO Support will thus not know the file path of your add-in DLL or the verison number of your add-in DLL.</param>
        /// <param name="revitVersionNumber">The version number of the installed Revit software, as a string.
        /// For example, "2011", "2012", "2013", "2014", "2015", or "2016".  
        /// 
        /// To get this string, in a Revit API add-in, use RevitAPI.Application.VersionNumber.
        /// 
        /// To skip this parameter, pass in null, or an empty string, or a string containing only whitespace.
        /// The resulting string will not contain this information.</param>
        /// <param name="revitVersionBuild">The version build number of the installed Revit software, as a string.
        /// For example, "20100220_1515(x86)", "20110308_1515(x64)", "20121128_1515(x64)", "20130823_1515(x64)", "20141105_1515(x64)", and "20150707_1515(x64)".
        /// 
        /// To get this string, in a Revit API add-in, use RevitAPI.Application.VersionBuild.
        /// 
        /// To skip this parameter, pass in null, or an empty string, or a string containing only whitespace.
        /// The resulting string will not contain this information.</param>
        /// <param name="revitLanguage">The language of the Revit UI, as a string.
        /// 
        /// To get this, in a Revit add-in, use RevitAPI.Application.Language.
        /// 
        /// To skip this parameter, pass in null, or an empty string, or a string containing only whitespace.
        /// The resulting string will not contain this information.
        /// </param>
        /// <returns>A formatted string of all important environment, software, and hardware information.</returns>        
        public string GetSystemInformation(string applicationName,
                                           Assembly executingAssembly,
                                           string revitVersionNumber,
                                           string revitVersionBuild,
                                           string revitLanguage)
        {
            string installFolder = String.Empty;

            try
            {
                if (executingAssembly != null)
                {
                    // If Location cannot be read or is empty, the catch leaves installFolder
                    // empty, and the overload below receives an empty string.
                    installFolder = Path.GetDirectoryName(executingAssembly.Location);  // We can derive the installation folder from the add-in assembly location
                }
            }
            catch
            {
            }

            // A null executingAssembly still reaches the full overload, with installFolder left as
            // an empty string.
            return GetSystemInformation(applicationName, executingAssembly, revitVersionNumber, revitVersionBuild, revitLanguage, installFolder);
        }

        /// <summary>
        /// Gets all system information relevant to the user's Revit environment, application, and hardware, as a formatted string,
        /// for use in technical support requests and the like.
        /// </summary>
        /// <param name="applicationName">The name of the currently running application.
        /// 
        /// For example, if your application has three submenus,
        /// and the user clicks a button on the second submenu, this would be the name of that button on the second submenu.</param>
        /// <param name="executingAssembly">Your application's executing assembly.
        /// 
        /// To get this, use the static Assembly.GetExecutingAssembly method; in your Execute method call, so in Command.cs, call Assembly.GetExecutingAssembly.
        /// This lets us get the file path and version of your command's DLL file.
        /// If you pass in null for this parameter, this method will not know the path of your DLL, and also will not provide version information for that DLL.
        /// Passing null here is OK; just know that TELBEZO Support will thus not know the file path of your add-in DLL or the version number of your add-in DLL.</param>
        /// <param name="revitVersionNumber">The version number of the installed Revit software, as a string.
        /// 
        /// For example, "2024", "2025", or "2026", or possibly higher/lower numbers in the future.
        /// Pre-2020, Revit's version numbers were different from the year numbers (i.e. we may see "2019").
        ///
        /// To get this string, in a Revit API add-in, use RevitAPI.Application.VersionNumber.
        /// 
        /// To skip this parameter, pass in null, or an empty string, or a string containing only whitespace.
        /// The resulting string will not contain this information.</param>
        /// <param name="revitVersionBuild">The version build number of the installed Revit software, as a string.
        /// 
        /// For example, "20240112_1515(x64)", "20231115_1515(x64)", or "20230427_1515(x64)", or possibly other variants of other years in the future (i.e. "20220512_1515(x64)" or "20250302_1515(x64)").
        ///
        /// To get this string, in a Revit API add-in, use RevitAPI.Application.VersionBuild.
        /// 
        /// To skip this parameter, pass in null, or an empty string, or a string containing only whitespace.
        /// The resulting string will not contain this information.</param>
        /// <param name="revitLanguage">The language of the Revit UI, as a string.
        /// 
        /// To get this, in a Revit add-in, use RevitAPI.Application.Language.
        /// 
        /// To skip this parameter, pass in null, or an empty string, or a string containing only whitespace.
        /// The resulting string will not contain this information.
        /// </param>
        /// <param name="TELBEZOProductInstallationFolder">The installation folder of the TELBEZO product, as specified in the TELBEZOFramework.ini file during a TELBEZO product installation.</param>
        /// <returns>A formatted string of all important environment, software, and hardware information.</returns>
        public string GetSystemInformation(string applicationName,
                                           Assembly executingAssembly,
                                           string revitVersionNumber,
                                           string revitVersionBuild,
                                           string revitLanguage,
                                           string TELBEZOProductInstallationFolder)
        {
            StringBuilder info = new StringBuilder();

            info.AppendLine("SYSTEM INFORMATION");
            info.AppendLine("-------------------");
            info.AppendLine();

            try
            {
                // Any exception while reading the product version is swallowed, and the whole
                // product section is then omitted.
                string telbezoProductVersion = ProductInformation.GetInstalledTELBEZOProductVersion(TELBEZOProductInstallationFolder);

                // The section header is written only when a non-blank version comes back, so no
                // empty section ever appears.
                if (!String.IsNullOrWhiteSpace(telbezoProductVersion))
                {
                    info.AppendLine("TELBEZO PRODUCT INFORMATION");
                    info.AppendLine("TELBEZO product Revit version: " + telbezoProductVersion);
                    info.AppendLine();
                }
            }
            catch
            {
            }

            // A null, empty or whitespace-only command name omits the whole command section. That
            // includes the assembly details, even when an assembly was passed.
            if (!String.IsNullOrEmpty(applicationName) && !String.IsNullOrEmpty(applicationName.Trim()))
            {
                info.AppendLine("TELBEZO REVIT COMMAND");
                info.AppendLine("Command name: " + applicationName); // The name of the currently executing macro.

                // Smarter versatile way of getting macro DLL path
                if (executingAssembly != null)
                {
                    // This call sits outside any try block, so an exception from reading the file
                    // version propagates to the caller.
                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(executingAssembly.Location);
                    info.AppendLine("Command file version: " + fileVersionInfo.FileVersion.ToString());
                    info.AppendLine("Command assembly version: " + executingAssembly.GetName().Version.ToString());
                    info.AppendLine("Command assembly path: " + executingAssembly.Location);
                }

                info.AppendLine();
            }            

            // The Revit section appears only if at least one of the three values is non-blank.
            // Inside it, each line is written only for its own non-blank value.
            if (!String.IsNullOrWhiteSpace(revitVersionNumber) || !String.IsNullOrWhiteSpace(revitVersionBuild) || !String.IsNullOrWhiteSpace(revitLanguage))
            {
                info.AppendLine("REVIT INFORMATION");

                if (!String.IsNullOrWhiteSpace(revitVersionNumber))
                {
                    info.AppendLine("Revit version number: " + revitVersionNumber);
                }

                if (!String.IsNullOrWhiteSpace(revitVersionBuild))
                {
                    info.AppendLine("Revit version build: " + revitVersionBuild);
                }

                if (!String.IsNullOrWhiteSpace(revitLanguage))
                {
                    info.AppendLine("Revit language name: " + revitLanguage);
                }

                info.AppendLine();
            }
                        
            // Basic system information
            info.AppendLine("OPERATING SYSTEM INFORMATION");
            info.AppendLine("Operating system name: " + GetFriendlyOperatingSystemName());  // e.g. "Windows XP"
            info.AppendLine("Operating system kernel version: " + GetOperatingSystemKernel());  // e.g. "5.1.2600.131072"            
            info.AppendLine("Operating system locale LCID: " + GetOperatingSystemLocaleID().ToString());  // e.g. 0x0409
            info.AppendLine("Operating system locale name: " + GetOperatingSystemLanguage()); // e.g. English (United States) or English
            // This stays empty only if the enum gains a member that the switch does not handle.
            string sessionType = String.Empty;
            switch (GetDesktopSessionType())
            {
                case DesktopSessionType.LocalNativeWindows:
                    sessionType = "Local native Windows";
                    break;
                case DesktopSessionType.Unknown:
                    sessionType = "Unknown";
                    break;
                case DesktopSessionType.Citrix:
                    sessionType = "Citrix";
                    break;
                case DesktopSessionType.RemoteDesktop:
                    sessionType = "Remote Desktop";
                    break;
            }
            info.AppendLine("Operating system session type: " + sessionType);
            info.AppendLine("Operating system path: " + GetSystemDirectory());
            info.AppendLine("Computer name: " + GetComputerName());
            info.AppendLine("Computer domain member name: " + GetComputerDomain());
            info.AppendLine();

            info.AppendLine("USER INFORMATION");
            info.AppendLine("Windows user login name: " + GetUserLoginName());
            info.AppendLine("Windows user domain member name: " + Environment.UserDomainName);
            info.AppendLine();

            info.AppendLine("HARDWARE AND VIDEO CARD INFORMATION");
            info.AppendLine("Logical processor count: " + GetProcessorCount().ToString());

            // Integer division truncates toward zero. For example, 17,096,372,224 bytes is 15.9
            // GiB, which becomes 15. If the memory query failed, -1 divides down to 0, so the
            // report shows "0GB".
            long installedSystemRamMemoryInGB = GetTotalPhysicalMemoryInBytes() / 1024 / 1024 / 1024;

            // An odd whole-GB count is bumped up to the next even number. This makes a truncated
            // 15 read as 16, but it also turns a genuine 3 into 4. That is why the label says "or
            // nearest multiple of 2".
            if (installedSystemRamMemoryInGB % 2 != 0)
            {
                installedSystemRamMemoryInGB++;
            }

            // The value is computed with 1024-based divisors but labelled "GB". Any script that
            // parses this line relies on both the label text and the number.
            info.AppendLine("Installed system RAM: " + installedSystemRamMemoryInGB.ToString() + "GB (or nearest multiple of 2)");  // Must be GB not GiB; don't want to break anyone's validation scripts!

            List<VideoControllerInfo> videoControllers = GetVideoControllersInfo();

            // An empty list comes from a failed query, from no rows, or from every controller
            // being filtered out. In all three cases the report asks the user to check manually
            // instead of listing cards.
            if (videoControllers.Count > 0)
            {
                foreach (VideoControllerInfo videoController in videoControllers)
                {
                    // Each card is preceded by a blank line, which separates card entries in the
                    // report.
                    info.AppendLine();
                    info.AppendLine("* Video card name: " + videoController.Name);

                    // VideoRAMInMB truncates. A 0 here can mean the RAM size was unavailable as
                    // well as a card with under 1 MB.
                    info.AppendLine("* Video card RAM: " + videoController.VideoRAMInMB.ToString() + "MB");  // Must be MB not MiB; don't want to break anyone's validation scripts!
                }
            }
            else
            {
                info.AppendLine("Video card information unavailable - please manually check the Video Card section of Windows' System Information.");
            }

            return info.ToString();
        }
    }
}
