/*
 * Holds static helpers shared by the snapshot service client: a name check that throws unless its
 * input matches a fixed string, getters that return fixed strings, and a file-functions object
 * created on demand and kept in a static field. Every member marked here is excluded from
 * inlining.
 */
using TELBEZO.Revit.DashboardDALFile;
using System;

namespace TELBEZO.ProjectSnapshotServiceClient
{
    /// <summary>
    /// Some common constants and objects shared by the ProjectSnapshotServiceClient.
    /// </summary>
    class Common
    {
        /// <summary>
        /// Rejects null, empty or whitespace-only input before comparing; the comparison ignores
        /// case under the current culture, so a value differing only in letter case still passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateName(string name)
        {
            // If the license key entered doesn't match the valid license string, generate an exception and exit.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(name.Trim()) || !name.Equals((GetExpectedName()), StringComparison.CurrentCultureIgnoreCase))
            {
                throw new System.Exception("Invalid License Key: Please check your XML settings file and make sure that you've entered a valid License Key.");
            }
        }

        /// <summary>
        /// ValidateName compares its input against this value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetExpectedName()
        {
            return @"HQNIhBTKPIM04PTNQFVI1YUOWYCIWKxNJJKLLA==";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetLabel()
        {
            return @"https://snapshot.example/ProjectSnapshot/v13.0";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDALFileFunctions GetFileFunctions()
        {
            // Created on the first call and returned on every later call, so all callers share one
            // instance.
            if (fileFunctions == null)
            {
                fileFunctions = new DashboardDALFileFunctions(@"EF7UTrImNH+nx/dtkswJ4Y4u09kZbMs9MQ==");
            }
            return fileFunctions;
        }
        // DashboardDALFile.DashboardDALFileFunctions
        private static DashboardDALFileFunctions fileFunctions;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetDescriptionText()
        {
            return "HFN3k2+Z26n10zuVLdogFBCQP4wB7iCwJV7GKwIca7E7X3=";
        }
    }
}
