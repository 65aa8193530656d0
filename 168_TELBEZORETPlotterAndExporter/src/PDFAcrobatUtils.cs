/*
 * Points Acrobat at a chosen folder by writing a per-user App Paths value named after the running
 * executable, and later removes that value. EnableAcrobatToUsePaersisentOpenPDF writes the value
 * and records its name in UserPolicies. ResetAcrobatRegistryKeys, called later on the same
 * instance, deletes only the recorded names. IsInstalled is a separate static check on a registry
 * lookup.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class PDFAcrobatUtils
    {
        #region FIELDS
        private static string AcrobatRegKeyUser = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths";
        /// <summary>
        /// Filled once from the process executable path on first use and shared by all instances,
        /// so every instance writes under the same value name.
        /// </summary>
        private static string RegKeyName = null;
        private List<string> UserPolicies = new List<string>();
        #endregion
        #region METHODS
        internal static bool IsInstalled(string nameOfExeFile)
        {
            string filePath = RegistryUtils.FindRegistryValue(nameOfExeFile);
            // True only when the looked-up path is non-blank and contains AcroRd32.exe in any
            // letter case.
            if (!string.IsNullOrWhiteSpace(filePath) && filePath.ToUpperInvariant().Contains("AcroRd32.exe".ToUpperInvariant()))
            {
                return true;
            }
            return false;
        }

        internal void EnableAcrobatToUsePaersisentOpenPDF(string acrobatFilePath)
        {
            if (string.IsNullOrWhiteSpace(RegKeyName))
            {
                RegKeyName = Process.GetCurrentProcess().MainModule.FileName;
            }
            RegistryKey rkSub = Registry.CurrentUser.CreateSubKey(AcrobatRegKeyUser);
            string pathToAcrobatToUse = string.Empty;
            // Ensures a trailing backslash: C:\Acro becomes C:\Acro\, while C:\Acro\ is kept as
            // is.
            if (!acrobatFilePath.ToUpperInvariant().EndsWith(@"\"))
            {
                acrobatFilePath += @"\";
            }
            pathToAcrobatToUse = acrobatFilePath;
            rkSub.SetValue(RegKeyName, pathToAcrobatToUse);
            // Remembered so that ResetAcrobatRegistryKeys can delete exactly what was written
            // here, once the caller has printed.
            if (!UserPolicies.Contains(RegKeyName))
                UserPolicies.Add(RegKeyName);

            try
            {
                rkSub.Close();
            }
            catch
            {

            }
        }

        internal void ResetAcrobatRegistryKeys()
        {
            // Expects the key to exist, as EnableAcrobatToUsePaersisentOpenPDF creates it.
            RegistryKey rkSub = Registry.CurrentUser.OpenSubKey(AcrobatRegKeyUser, true);
            string[] values = rkSub.GetValueNames();
            // Walks backwards so RemoveAt does not shift entries not yet visited; names missing
            // from the key stay in the list.
            for (int i = UserPolicies.Count - 1; i >= 0; i--)
            {
                if (values.Contains(UserPolicies[i]))
                {
                    rkSub.DeleteValue(UserPolicies[i]);
                    UserPolicies.RemoveAt(i);
                }
            }
            try
            {
                rkSub.Close();

            }
            catch
            {

            }
        }


        #endregion

    }
}
