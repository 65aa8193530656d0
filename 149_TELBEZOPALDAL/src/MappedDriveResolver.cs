/*
 * Converts rooted Windows paths on a mapped network drive into UNC paths by asking WMI's
 * Win32_LogicalDisk class about the drive letter. ResolveToUncPath gets the letter from
 * GetDriveName, asks ResolveRoot what it maps to, and swaps one for the other. IsNetworkPath runs
 * the same lookup for a yes or no answer. Every method throws ArgumentNullException for blank
 * input and ArgumentException for an unrooted path, and each treats a path starting with two
 * backslashes as already UNC.
 */
using System;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Helper methods for Win32 Mapped Drive queries
    /// </summary>
    internal static class MappedDriveResolver {
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ResolveToUncPath(string path) {
if (String.IsNullOrWhiteSpace(path))
{
throw new ArgumentNullException("$localPath");
}
if(!Path.IsPathRooted(path))
{
throw new ArgumentException($"Path: \"{path}\" is not a local path.");
}
if(path.StartsWith(@"\\"))
{
return path;
}
string root = ResolveRoot(path);
if(path.StartsWith(root))
{
return path;
}
// With Z: mapped to \\srv\share, "Z:\data\a.txt" becomes "\\srv\share\data\a.txt"; on a local
// drive the root "C:\" already prefixes the path, so the check above returns it unchanged.
return path.Replace(GetDriveName(path), root);
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ResolveRoot(string path) {
if (string.IsNullOrWhiteSpace(path))
{
throw new ArgumentNullException("$localPath");
}
if(!Path.IsPathRooted(path))
{
throw new ArgumentException($"Path: \"{path}\" is not a local path.");
}
if(path.StartsWith(@"\\"))
{
return Directory.GetDirectoryRoot(path);
}
string driveName=GetDriveName(path);
using(var managementObject=new ManagementObject())
{
managementObject.Path=new ManagementPath($"Win32_LogicalDisk='{driveName}'");
uint num=(uint)managementObject["DriveType"];
string s=Convert.ToString(managementObject["ProviderName"]);
// DriveType 4 is a network drive, and its ProviderName is the UNC share it maps to.
if(num==4U)
{
return s;
}
return $"{driveName}{Path.DirectorySeparatorChar}";
}
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNetworkPath(string path) {
if (string.IsNullOrWhiteSpace(path))
{
throw new ArgumentNullException("$localPath");
}
if(!Path.IsPathRooted(path))
{
throw new ArgumentException($"Path: \"{path}\" is not a local path.");
}
if(path.StartsWith(@"\\"))
{
return true;
}
string driveName=GetDriveName(path);
using(var managementObject=new ManagementObject())
{
managementObject.Path=new ManagementPath($"Win32_LogicalDisk='{driveName}'");
uint num=(uint)managementObject["DriveType"];
return num==4U;
}
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetDriveName(string path) {
if (string.IsNullOrWhiteSpace(path))
{
throw new ArgumentNullException("$localPath");
}
if(!Path.IsPathRooted(path))
{
throw new ArgumentException($"Path: \"{path}\" is not a local path.");
}
if(path.StartsWith(@"\\"))
{
throw new ArgumentException("Cannot get root directory of a uri.");
}
string root=Directory.GetDirectoryRoot(path);
// "C:\dir\f" gives the root "C:\", which is stripped to "C:", the form used as the
// Win32_LogicalDisk key.
return root.Replace(Path.DirectorySeparatorChar.ToString(), "");
}
	}

}
