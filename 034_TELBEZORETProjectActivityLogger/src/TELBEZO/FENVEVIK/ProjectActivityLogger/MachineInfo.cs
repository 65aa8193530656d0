/*
 * Collects hardware and operating-system details of the local machine as short strings or
 * integers, mostly by querying WMI classes through System.Management and, for network data,
 * through the NetworkInformation and DNS APIs. Each static method stands alone, with no shared
 * state and no required call order. Every method catches its own exceptions and returns a fallback
 * such as a "...: Unknown" string or 0 instead of throwing. Several text results are capped at 32
 * or 254 characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace TELBEZO.FENVEVIK.ProjectActivityLogger {

	/// <summary>
	/// DESCRIPTION:	Provides information for current machine
	/// USE:			var info = MachineInfo.GetProcessorId();
	/// </summary>
	internal static class MachineInfo {
		/// <summary>
		/// Reads processorID from the first Win32_Processor instance only. With no instances it
		/// returns an empty string, and a null property makes ToString throw, which ends in the
		/// fallback text.
		/// </summary>
		internal static string GetProcessorId() {
			try {
				ManagementClass managClass = new ManagementClass("win32_processor");
				ManagementObjectCollection managCollec = managClass.GetInstances();

				string res = string.Empty;
				foreach (ManagementObject managObj in managCollec) {
					res = managObj.Properties["processorID"].Value.ToString();
					break;// Only one processor per board - so take the first and quit
				}

				// Filter - value too big
				if (res.Length > 32) {
					// A 40-character ID, for example, keeps only its first 32 characters.
					res = res.Substring(0, 32);
				}
				return res;
			}
			catch {
				return "ProcessorId: Unknown";
			}
		}

		internal static string GetCPU() {
			try {
				double processorSpeed = 0.0;
				
				string manufacturer = string.Empty;
				string cpuInfo = string.Empty;
				string result = string.Empty;

				using (ManagementClass managClass = new ManagementClass("Win32_Processor")) {
					foreach (ManagementObject managObj in managClass.GetInstances()) {
						manufacturer = managObj.Properties["Manufacturer"].Value.ToString();
						// MaxClockSpeed is in MHz, so 3400 becomes 3.4 GHz, and "##.#" prints it
						// as "3.4". The unboxing cast to uint throws if WMI returns another type,
						// which lands in the catch.
						processorSpeed = (double)(0.001 * (uint)managObj.Properties["MaxClockSpeed"].Value);
						cpuInfo = String.Format(",{0}; GHz:{1}", manufacturer, processorSpeed.ToString("##.#"));
						result += cpuInfo;
					}
				}
				if (string.IsNullOrEmpty(result))
					return "CPU: Unknown";
				return result.Substring(1).Trim();
			}
			catch {
				return "CPU: Unknown";
			}
		}

		internal static string GetMACAddress() {
			string macAddress = string.Empty;
			try {
				// Because && binds tighter than ||, the Up check applies only to plain Ethernet.
				// The other four Ethernet types match whatever their status.
				macAddress = NetworkInterface
					.GetAllNetworkInterfaces()
					.Where(nic => (nic.OperationalStatus == OperationalStatus.Up 
						&& nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
						|| nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet3Megabit
						|| nic.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx
						|| nic.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT
						|| nic.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet)
					.Select(nic => nic.GetPhysicalAddress().ToString())
					.FirstOrDefault();
				// Two "Ethernet Network Interfaces" can be up with one of them has empty mac, 
				// so we should only take one that has non-empty mac
				if (string.IsNullOrWhiteSpace(macAddress)) {
					// As a second try, any interface that is up and is not loopback is accepted.
					macAddress = NetworkInterface.GetAllNetworkInterfaces()
						.Where(nic => nic.OperationalStatus == OperationalStatus.Up
							&& nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
						.Select(nic => nic.GetPhysicalAddress().ToString())
						.FirstOrDefault();
				}

				if (string.IsNullOrWhiteSpace(macAddress)) 
					macAddress = "MAC: Unknown";
				// Only a 12-character value is regrouped. For example, "001A2B3C4D5E" becomes
				// "00:1A:2B:3C:4D:5E".
				if (macAddress.Length == 12) {
					// Replace reads ## of characters, match 12 chars with groups of 2
					string searchFor = "(.{2})(.{2})(.{2})(.{2})(.{2})(.{2})";
					string replaceWith = "$1:$2:$3:$4:$5:$6";
					macAddress = Regex.Replace(macAddress, searchFor, replaceWith);
				}
			}
			catch {
				macAddress = "MAC: Unknown";
			}
			return macAddress;
		}

		internal static string GetIPAddress() {
			string ipAddress = string.Empty;
			try {
				// Each IPv4 match overwrites the last, so the last IPv4 address in the host's list
				// wins. IPv6 entries are ignored.
				foreach (var ip in Dns.GetHostEntry(Environment.MachineName).AddressList) {
					if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {
						ipAddress = Convert.ToString(ip);
					}
				}
				if (string.IsNullOrWhiteSpace(ipAddress))
					ipAddress = "IP: Unknown";
			}
			catch {
				ipAddress = "IP: Unknown";
			}
			return ipAddress;
		}

		internal static string GetOSInformation() {
			string result = string.Empty;
			try {
				//Get Operating system information.
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");

				// The result is overwritten per instance, so the last instance wins. The inner
				// catch skips an instance whose fields are missing, for example a null Caption
				// that makes Trim throw.
				foreach (ManagementObject mObject in searcher.Get()) {
					try {
						result = ((string)mObject["Caption"]).Trim()
							+ ", " + (string)mObject["OSArchitecture"]
							+ ", " + (string) mObject["Version"];
					}
					catch { }
				}

				// A result over 254 characters is first stripped of colons. If it is still too
				// long, the fallback text is returned.
				if (string.IsNullOrEmpty(result))
					result = "OS: Unknown";
				else if (result.Length > 254) {
					// Attempt a second clean to see if gets any
					result = result.Replace(":", "");
					if (result.Length > 254)
						result = "OS: Unknown";
				}
				return result;
			}
			catch {
				return "OS: Unknown";
			}
		}

		internal static string GetHDDInfo() {
			try {
				string result = "";
				string size = "";
				List<string> driveInfo = new List<string>();

				try {
					ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
					foreach (ManagementObject wmi_HD in moSearcher.Get()) {
						// Only drives whose MediaType contains "fixed", in any case, are listed.
						if (wmi_HD["MediaType"].ToString().ToLower().Contains("fixed")) {
							// Size in bytes is divided by 1024³ and rounded to two places. For
							// example, 500107862016 bytes becomes "465.76 GB".
							size = Math.Round(Convert.ToDouble(wmi_HD["Size"]) / 1024 / 1024 / 1024, 2).ToString() + " GB";
							result = String.Format("{0}; {1}", wmi_HD["Model"].ToString().Trim(), size);
							driveInfo.Add(result);
						}
					}
				}
				catch { }

				// Sorting gives the same text whatever order WMI enumerates the drives in.
				driveInfo.Sort();
				return String.Join(", ", driveInfo);
			}
			catch {
				return "HDD: Unknown";
			}
		}

		internal static string GetBoardMaker() {
			try {
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2",
													"SELECT * FROM Win32_BaseBoard");

				string result = string.Empty;
				foreach (ManagementObject obj in searcher.Get())
				{
					try
					{
						// Manufacturers of all boards are joined with a trailing space. The result
						// is cut to 254 characters and then trimmed at the end.
						result += obj.GetPropertyValue("Manufacturer").ToString() + " ";
					}
					catch { }
				}

				if (string.IsNullOrEmpty(result))
					result = "Board Maker: Unknown";
				else if (result.Length > 254)
					result = result.Substring(0, 254);
				return result.TrimEnd();
			}
			catch {
				return "Board Maker: Unknown";
				
			}
		}
		
		internal static string GetBIOSmaker() {
			try {
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2",
													"SELECT * FROM Win32_BIOS");

				string result = string.Empty;
				foreach (ManagementObject obj in searcher.Get()) {
					try {
						result += obj.GetPropertyValue("Manufacturer").ToString() + " ";
					}
					catch {
						// A failing instance replaces everything gathered so far with the fallback
						// text, and later instances still append to it.
						result = "BIOS Maker: Unknown";
					}
				}

				if (string.IsNullOrEmpty(result))
					result = "BIOS Maker: Unknown";
				else if (result.Length > 254)
					result = result.Substring(0, 254);
				return result.TrimEnd();
			}
			catch {
				return "BIOS Maker: Unknown";
			}
		}
		
		/// <summary>
		/// Returns total RAM in GB
		/// </summary>
		internal static int GetRAM() {
			try {
				ManagementScope mgmtScope = new ManagementScope();
				ObjectQuery mgmtQuery = new ObjectQuery("SELECT Capacity FROM Win32_PhysicalMemory");
				ManagementObjectSearcher objMOS = new ManagementObjectSearcher(mgmtScope, mgmtQuery);
				ManagementObjectCollection mgmtInfo = objMOS.Get();

				long ramSizeInGB = 0;
				long ramSingle = 0;
				
				foreach (ManagementObject mgmtObj in mgmtInfo) {
					ramSingle = Convert.ToInt64(mgmtObj["Capacity"]); 
					ramSizeInGB += ramSingle;
				}
				if (ramSizeInGB > 0) {
					// Integer division truncates. Two 8589934592-byte modules give 16, and a total
					// of 12.9 GB would give 12.
					ramSizeInGB = ramSizeInGB / 1024 / 1024 / 1024; // Bytes to GB
					return (int)ramSizeInGB;
				}
				return 0;
			}
			catch {
				return 0;
			}
		}
		
		internal static int GetRamSlots() {
			try {
				int _Count = 0;
				ManagementScope mgmtScope = new ManagementScope();
				ObjectQuery mgmtQuery = new ObjectQuery("SELECT MemoryDevices FROM Win32_PhysicalMemoryArray");
				ManagementObjectSearcher _mgmtObject = new ManagementObjectSearcher(mgmtScope, mgmtQuery);
				ManagementObjectCollection mgmtInfo = _mgmtObject.Get();
				
				foreach (ManagementObject mgmtObj in mgmtInfo) {
					// The MemoryDevices count of the last array is kept. Counts from several
					// arrays are not summed.
					_Count = Convert.ToInt32(mgmtObj["MemoryDevices"]);
				}
				return _Count;
			}
			catch {
				return 0;
			}
		}

		internal static string GetVideo() {
			try {
				//Get Video Card Information
				ManagementObjectSearcher moSearcher2 = new ManagementObjectSearcher("select * from Win32_VideoController");
				string result = "";
				string size = "";
				List<string> videoInfo = new List<string>(); 

				foreach (ManagementObject wmi_HD in moSearcher2.Get()) {
					// AdapterRAM is converted from bytes to GB with two decimals. A null value
					// converts to 0, which gives "0 GB".
					size = Math.Round(Convert.ToDouble(wmi_HD["AdapterRAM"]) / 1024 / 1024 / 1024, 2).ToString() + " GB";
					// A null Name throws here, and that exception sends the whole method to the
					// fallback text.
					result = String.Format("{0}; RAM:{1}; Driver:{2}", 
						wmi_HD["Name"].ToString().Trim(), size, wmi_HD["DriverVersion"]); 
					videoInfo.Add(result);
				}
				// Sorting makes the output independent of WMI enumeration order.
				videoInfo.Sort();
				return String.Join(", ", videoInfo);
			}
			catch {
				return "Video: Unknown";
			}    
		}
	}
}
