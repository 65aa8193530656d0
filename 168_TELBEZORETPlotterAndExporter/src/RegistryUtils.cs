/*
 * Looks up a value under HKEY_LOCAL_MACHINE. It scans each subkey of the key named by
 * RegistryKeyPath for one whose MatchValueName value equals the given text, and returns that
 * subkey's ResultValueName value. The static constructor sets the three names before any lookup
 * runs. Failures end in an empty string rather than an exception.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class RegistryUtils
    {
        static String RegistryKeyPath;
        static String MatchValueName;
        static String ResultValueName;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static RegistryUtils()
        {
            RegistryKeyPath = "REGISTRY_KEY_PATH";
            MatchValueName = "MATCH_VALUE_NAME";
            ResultValueName = "RESULT_VALUE_NAME";
        }

        /// <summary>
        /// Matching is ordinal, so case matters: "abc" does not match "ABC". The first matching
        /// subkey wins and the scan stops there. A null, empty or whitespace argument returns
        /// String.Empty without touching the registry.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static String FindRegistryValue(String aMatchValue)
        {
            String result = String.Empty;
            if (String.IsNullOrWhiteSpace(aMatchValue) == false)
            {
                try
                {
                    // If the parent key cannot be opened, the exception thrown in the else branch
                    // is caught by the outer empty catch. The caller then gets String.Empty, just
                    // as when no subkey matches.
                    Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryKeyPath);
                    if (parentKey != null)
                    {
                        String[] subKeyNames = parentKey.GetSubKeyNames();
                        foreach (String subKeyName in subKeyNames)
                        {
                            Microsoft.Win32.RegistryKey subKey = parentKey.OpenSubKey(subKeyName);
                            if (subKey != null)
                            {
                                // A subkey without the match value yields String.Empty, which
                                // never equals a non-blank argument. A non-string value makes the
                                // cast throw, and the outer catch turns that into an empty result.
                                if (((String)subKey.GetValue(MatchValueName, String.Empty)).Equals(aMatchValue, StringComparison.Ordinal) == true)
                                {
                                    result = (String)subKey.GetValue(ResultValueName, String.Empty);
                                    return result;
                                }
                                else
                                {
                                    // Close failures are ignored so that one subkey cannot stop
                                    // the scan of the rest.
                                    try
                                    {
                                        subKey.Close();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        try
                        {
                            parentKey.Close();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Failed to open the registry path.
                        throw new Exception(String.Format("Failed to open the registry path: {0}", RegistryKeyPath));
                    }
                }
                catch
                {
                }
            }

            return result;
        }
    }
}
