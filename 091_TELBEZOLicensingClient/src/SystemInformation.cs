/*
 * Gathers details about the local machine, the running process and its hardware, and formats them
 * as a plain-text report. Each getter reads one value from Environment, culture data, network
 * properties or a WMI query, swallows any exception, and returns a fallback ("NA", -1 or 0), so
 * one failing source does not abort the caller. FormatSystemInformation calls the getters in a
 * fixed order and groups their results under labelled sections, each ending with a blank line. The
 * class holds no state, so the getters can be called in any order and repeatedly.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// Collects information about the local system.
    /// </summary>
    internal class SystemInformation 
    {
        #region Constructors

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public SystemInformation() {}

        #endregion

        #region Properties
       

        /// <summary>
        /// Gets the domain name of the machine's network configuration.
        /// </summary>
        /// <returns>Returns the Domain Name.</returns>
        ///
        public string GetDomainName()
        {
            string retval = "NA";
            try
            {
                // Only an exception leaves "NA" in place; if the call succeeds and returns an
                // empty string, as it can on a machine with no DNS domain set, that empty value is
                // returned unchanged.
                retval = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Get the current user name.
        /// </summary>
        /// <returns>Returns the user name which is currently logged in.</returns>
        public string GetCurrentUserName()
        {
            string retval = "NA";
            try
            {
                retval = System.Environment.UserName;
            }
            catch { }
            return retval;
        }



        /// <summary>
        /// Gets the platform bitness.
        /// </summary>
        /// <returns>Returns the platform bitness.</returns>
        public int GetBitness()
        {
            try
            {
                // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this reports the
                // bitness of the running process, not of the OS: a 32-bit process on 64-bit
                // Windows gets 32.
                if (IntPtr.Size == 8)
                    return 64;
                else
                    return 32;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Gets the active CULTURE.
        /// </summary>
        /// <returns>Returns the culture string.</returns>
        public string GetCulture()
        {
            string retval = "NA";
            try
            {
                // InstalledUICulture is the UI culture of the OS installation, not the current
                // thread's culture, so user or thread culture changes do not affect it.
                retval = CultureInfo.InstalledUICulture.EnglishName;
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Gets the MAC address of primary network adapter
        /// </summary>
        /// <returns></returns>
        public string GetMac()
        {
            string macAddresses = "NA";
            try
            {
                // Use WMI to get MAC address
                ManagementObjectCollection mbsList = null;
                // Restricting to IPEnabled adapters leaves out adapters with no IP binding, such
                // as disabled ones.
                ManagementObjectSearcher mbs = new ManagementObjectSearcher("Select MACAddress From Win32_NetworkAdapterConfiguration where IPEnabled=true");
                mbsList = mbs.Get();

                // Only the first adapter WMI returns is used, so "primary" means first in WMI's
                // enumeration order; the break stops after one.
                foreach (var o in mbsList)
                {
                    ManagementObject mo = (ManagementObject)o;
                    // If the adapter has no MACAddress value, ToString throws and the catch
                    // returns the plain "NA" with no bitness suffix.
                    macAddresses = mo["MACAddress"].ToString();
                    break;
                }
                // The suffix is added even when no adapter matched, giving "NA@64bit"; with an
                // address "AA-BB" in a 32-bit process the result is "AA-BB@32bit".
                macAddresses = macAddresses + "@" + GetBitness().ToString() + "bit";
            }
            catch
            {
                // Ignored
            }
            return macAddresses;
        }

        /// <summary>
        /// Gets the platform operating system and it's values.
        /// </summary>
        /// <returns>Returns the operating system.</returns>
        public string GetOs()
        {
            string retval = "NA";
            try
            {
                retval = System.Environment.OSVersion.ToString();
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Gets the system LCID.
        /// </summary>
        /// <returns>Returns the windows operating system lcid.</returns>
        public int GetSystemLcid()
        {
            int retval = -1;
            try
            {
                // Reads the same installed UI culture as GetCulture but as its numeric locale
                // identifier, with -1 left on failure.
                retval = System.Globalization.CultureInfo.InstalledUICulture.LCID;
            }
            catch { }
                return retval;
        }
        

        /// <summary>
        /// Gets the system drive absolute path.
        /// </summary>
        /// <returns>Returns the system drive absolute path.</returns>
        public string GetSystemDir()
        {
            string retval = "NA";
            try
            {
                retval = System.Environment.SystemDirectory;
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Gets the machine name.
        /// </summary>
        /// <returns>Returns the machine name.</returns>
        public string GetMachineName()
        {
            string retval = "NA";
            try
            {
                retval = System.Environment.MachineName;
            }
            catch { }

            return retval;
        }

       
        /// <summary>
        /// Gets the domain name.
        /// </summary>
        /// <returns>Returns the domain name.</returns>
        public string GetDomain()
        {
            string retval = "NA";
            try
            {
                // UserDomainName is the domain of the current user's account, which differs from
                // the network DNS domain that GetDomainName reads.
                retval = System.Environment.UserDomainName;
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Gets the number of CPUs.
        /// </summary>
        /// <returns>Returns the number of CPUs.</returns>
        public int GetCpuCount()
        {
            int retval = -1;
            try
            {
                // ProcessorCount counts logical processors, so a core with two hardware threads
                // counts as two.
                retval = System.Environment.ProcessorCount;
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Gets the total physical memory in bytes of the system.
        /// </summary>
        /// <returns>Returns the total physical memory in bytes.</returns>
        public long GetTotalPhysicalMemory()
        {
            long retval = -1;
            try
            {
                // Use WMI to get the total physical memory
                ManagementObjectCollection mbsList = null;
                // Win32_ComputerSystem has one instance; the loop takes the first and breaks,
                // converting the byte count with Convert.ToInt64.
                ManagementObjectSearcher mbs = new ManagementObjectSearcher("Select TotalPhysicalMemory From Win32_ComputerSystem");
                mbsList = mbs.Get();

                foreach (var o in mbsList)
                {
                    ManagementObject mo = (ManagementObject)o;
                    retval = (Convert.ToInt64(mo["TotalPhysicalMemory"]));
                    break;
                }                
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Gets the CPU model name.
        /// </summary>
        /// <returns>Returns the model name of the CPU.</returns>
        public string GetCPUName()
        {
            string retval = "NA";
            try
            {
                // Use WMI to get the CPU name
                ManagementObjectCollection mbsList = null;
                ManagementObjectSearcher mbs = new ManagementObjectSearcher("Select * From Win32_Processor");
                mbsList = mbs.Get();

                foreach (var o in mbsList)
                {
                    ManagementObject mo = (ManagementObject)o;
                    // The inner break only leaves the property loop; the outer loop keeps going,
                    // so on a machine with several processors the last one's name is returned. A
                    // null Name value throws, and the catch keeps whatever name or "NA" was
                    // already set.
                    foreach (PropertyData p in mo.Properties)
                        if (p.Name == "Name")
                        {
                            retval = (p.Value.ToString());
                            break;
                        }
                }
            }
            catch { }
            return retval;
        }

        /// <summary>
        /// Gets the speed.
        /// </summary>
        /// <returns>Returns the speed of the CPU.(In MHz)</returns>
        public uint GetCPUSpeed()
        {
            uint retval = 0;
            try
            {
                // Use WMI to get the CPU speed
                ManagementObjectCollection mbsList = null;
                ManagementObjectSearcher mbs = new ManagementObjectSearcher("Select MaxClockSpeed From Win32_Processor");
                mbsList = mbs.Get();

                foreach (var o in mbsList)
                {
                    ManagementObject mo = (ManagementObject)o;
                    // MaxClockSpeed is in MHz; the as-cast yields null if the value is missing or
                    // not a uint, in which case the next processor is tried, and 0 is returned if
                    // none gives a value.
                    uint? value = mo.Properties["MaxClockSpeed"].Value as uint?;
                    if (value != null)
                    {
                        retval = value.Value;
                        break;
                    }
                }
            }
            catch { }
            return retval;
        }

        // Generate formatted system information
        public string FormatSystemInformation(String filename, Assembly assembly, string releaseAndVersion, string teammentorHost, string applicationName)
        {
            // Append the summary
            StringBuilder sbErrorDetails = new StringBuilder();
            // The report is built top to bottom; each optional section is appended only when its
            // inputs are present.
            sbErrorDetails.AppendLine("SYSTEM INFO:");
            sbErrorDetails.AppendLine("------------");
            sbErrorDetails.AppendLine();

            try
            {
                // release.txt is looked up beside the assembly; a null assembly or unreadable file
                // throws here and the catch simply skips this section.
                String releaseInformationFile = Path.Combine(Path.GetDirectoryName(assembly.Location), "release.txt");
                if (File.Exists(releaseInformationFile))
                {
                    String[] lines = File.ReadAllLines(releaseInformationFile);
                    // Only the first line is used, and only when it holds something other than
                    // whitespace.
                    if (lines.Length > 0 && !String.IsNullOrEmpty(lines[0]) && !String.IsNullOrEmpty(lines[0].Trim()))
                    {
                        sbErrorDetails.AppendLine("Version Information (release.txt):");
                        sbErrorDetails.AppendLine("Release: " + lines[0]);
                        sbErrorDetails.AppendLine();
                    }
                }
            }
            catch { }

            // The process section needs a non-blank filename; the assembly details are written
            // only inside it, so an assembly passed without a filename adds nothing here.
            if (!String.IsNullOrEmpty(filename) && !String.IsNullOrEmpty(filename.Trim()))
            {
                sbErrorDetails.AppendLine("Process Information:");
                sbErrorDetails.AppendLine("Exe: " + filename);

                if (assembly != null)
                {
                    // FileVersion comes from the file's Win32 version resource, while
                    // AssemblyVersion is the assembly identity version; the two can differ.
                    System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
                    sbErrorDetails.AppendLine("FileVersion: " + fvi.FileVersion.ToString());
                    sbErrorDetails.AppendLine("AssemblyVersion: " + assembly.GetName().Version.ToString());
                    sbErrorDetails.AppendLine("Path: " + assembly.Location);
                }
                sbErrorDetails.AppendLine();
            }

            // The application section opens only when the release text or the host is non-blank;
            // an application name alone does not produce it.
            if ((!String.IsNullOrEmpty(releaseAndVersion) && !String.IsNullOrEmpty(releaseAndVersion.Trim())) ||
               (!String.IsNullOrEmpty(teammentorHost) && !String.IsNullOrEmpty(teammentorHost.Trim())))
            {
                sbErrorDetails.AppendLine("Application Information:");
                if (!String.IsNullOrEmpty(releaseAndVersion) && !String.IsNullOrEmpty(releaseAndVersion.Trim()))
                {
                    sbErrorDetails.AppendLine("Release: " + releaseAndVersion);
                }

                if (!String.IsNullOrEmpty(teammentorHost) && !String.IsNullOrEmpty(teammentorHost.Trim()))
                {
                    sbErrorDetails.AppendLine("Teammentor Host: " + teammentorHost);
                }
                
                if (!String.IsNullOrEmpty(applicationName) && !String.IsNullOrEmpty(applicationName.Trim()))
                {
                    sbErrorDetails.AppendLine("Application: " + applicationName);
                }                              
                sbErrorDetails.AppendLine();
            }

            sbErrorDetails.AppendLine("OS Information:");
            sbErrorDetails.AppendLine("MAC: " + GetMac());
            sbErrorDetails.AppendLine("OS Version: " + GetOs());
            // The "Culture" line shows the numeric LCID, and the "EnglishName" line shows the name
            // of the same installed UI culture.
            sbErrorDetails.AppendLine("Culture: " + GetSystemLcid().ToString());
            sbErrorDetails.AppendLine("EnglishName: " + GetCulture());
            sbErrorDetails.AppendLine("System: " + GetSystemDir());
            sbErrorDetails.AppendLine("Name: " + GetMachineName());
            // This is the network DNS domain; the user's account domain appears separately under
            // the next section.
            sbErrorDetails.AppendLine("Domain: " + GetDomainName());
            sbErrorDetails.AppendLine();

            sbErrorDetails.AppendLine("Hardware Information:");
            sbErrorDetails.AppendLine("Username: " + GetCurrentUserName());
            sbErrorDetails.AppendLine("Domain: " + System.Environment.UserDomainName);
            sbErrorDetails.AppendLine();

            sbErrorDetails.AppendLine("Hardware Information:");
            sbErrorDetails.AppendLine("CPU Count: " + GetCpuCount().ToString());
            // Integer division converts bytes to whole GiB, truncating, and an odd result is then
            // bumped up to the next even number. Example: 8,482,000,000 bytes gives 7, which
            // becomes 8; exactly 16 GiB stays 16; a failed read of -1 divides to 0 and prints "0
            // GB".
            long totalPhysicalMemory = GetTotalPhysicalMemory() / 1024 / 1024 / 1024;
            if (totalPhysicalMemory % 2 != 0)
                totalPhysicalMemory++;
            sbErrorDetails.AppendLine("System Memory: " + totalPhysicalMemory.ToString() + " GB" + " (This is not an exact metric.)");
            sbErrorDetails.AppendLine("CPU Model: " + GetCPUName());
            // A value of 0 here means no processor reported a readable MaxClockSpeed.
            uint intClockSpeed = GetCPUSpeed();
            sbErrorDetails.AppendLine("CPU Speed: " + intClockSpeed.ToString() + " MHz (This is not an exact metric)");
            return sbErrorDetails.ToString();
        }
        #endregion
    }
}
