/*
 * Turns off Revu's print-to-PDF layout dialog for the current user and later puts the old values
 * back. DisableBluebeamDialogueWindow looks for the Printing\PDF key under the root path and under
 * fifteen year-suffixed variants. For each key that exists, it snapshots six values into
 * OriginalSettings and then overwrites them. RevertBlueBeamRegisrtyKeyToOriginalSettings, called
 * later on the same instance, writes every snapshot back and empties the list. IsInstalled is a
 * separate static check on a registry lookup.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class PDFBluebeamUtils
    {
        #region FIELDS
        private static string RegKeyRootPath = @"Software\Bluebeam\Revu\17.5\Revu";
        private static string RegKeyPrintToPDFSubKeyPath = @"Printing\PDF";

        private static string KeyShowLayout = "ShowLayout";
        private static string KeyLastLayoutDlgAction = "LastLayoutDlgAction";
        private static string KeyLayoutDlgRememberSelection = "LayoutDlgRememberSelection";
        private static string KeyLayoutDlgShowColors = "LayoutDlgShowColors";
        private static string KeyLayoutDlgAnnotationsDefault = "LayoutDlgAnnotationsDefault";
        private static string KeyLayoutDlgScaleToFit = "LayoutDlgScaleToFit";

        /// <summary>
        /// Fallbacks returned by GetValue when a value is missing, and the starting values of each
        /// snapshot; a value that was missing is later restored as this default rather than left
        /// absent.
        /// </summary>
        private static string OriginalShowLayoutSettingValue = "2";
        private static string OriginalLastLayoutDlgAction = "1";
        private static string OriginalLayoutDlgRememberSelection = "";
        private static string OriginalLayoutDlgShowColors = "";
        private static string OriginalLayoutDlgAnnotationsDefault = "";
        private static string OriginalLayoutDlgScaleToFit = "";

        /// <summary>
        /// Values written while the dialog is disabled, all stored as strings.
        /// </summary>
        private static string ShowLayoutSettingValue_NoDisplay = "0";
        private static string LayoutDlgAction_UseThisOption = "0";
        private static string LayoutDlgShowColors_True = "1";
        private static string LayoutDlgAnnotationsDefault_True = "1";
        private static string LayoutDlgScaleToFit_True = "1";

        /// <summary>
        /// One snapshot per key changed by the last DisableBluebeamDialogueWindow call, in the
        /// order the keys were found.
        /// </summary>
        private List<BlueBeamVersionOriginalSetting> OriginalSettings = new List<BlueBeamVersionOriginalSetting>();
        #endregion
        #region METHODS
        internal static bool IsInstalled(string nameOfExeFile)
        {
            string filePath = RegistryUtils.FindRegistryValue(nameOfExeFile);
            // True only when the looked-up path is non-blank and contains BluebeamRevu_x64.exe in
            // any letter case.
            if (!string.IsNullOrWhiteSpace(filePath) && filePath.ToUpperInvariant().Contains("BluebeamRevu_x64.exe".ToUpperInvariant()))
            {
                return true;
            }
            return false;
        }

        internal void DisableBluebeamDialogueWindow(string nameOfExeFile)
        {
            try
            {
                // Drops any snapshots not yet reverted, so each call should be followed by a
                // revert before the next; otherwise values already changed here would be recorded
                // as originals.
                OriginalSettings.Clear();
                // Opened only to check that the root exists; a missing root throws before any
                // change is made, and the outer catch rewraps that exception.
                RegistryKey rkSubOptions = Registry.CurrentUser.OpenSubKey(RegKeyRootPath, true);
                if (rkSubOptions == null)
                {
                    throw new Exception("Sub key does not exist");
                }
                string registrykeypath = string.Empty;
                registrykeypath = RegKeyRootPath + @"\" + RegKeyPrintToPDFSubKeyPath;
                RegistryKey rkSub = Registry.CurrentUser.OpenSubKey(registrykeypath, true);
                if (rkSub != null)
                {
                    BlueBeamVersionOriginalSetting original = new BlueBeamVersionOriginalSetting();
                    original.FulRegKeyPath = registrykeypath;
                    // The snapshot is taken before the overwrite and added to the list at once, so
                    // if a later key fails, the keys already changed can still be reverted.
                    GetOriginalSettings(rkSub, original);
                    OriginalSettings.Add(original);
                    ModifyRegistryKeyValues(rkSub, nameOfExeFile);
                    try
                    {
                        rkSub.Close();

                    }
                    catch
                    {

                    }
                }
                int i = 2015;

                // Probes year suffixes: 2015 to 2019 are appended in full, and 2020 to 2029 as two
                // digits via i % 100, so 2021 gives ...\17.5\Revu21\Printing\PDF.
                for (i = 2015; i < 2030; i++)
                {
                    int newyear = i;
                    if (i >= 2020)
                    {
                        newyear = i % 100;
                    }
                    registrykeypath = RegKeyRootPath + newyear.ToString() + @"\" + RegKeyPrintToPDFSubKeyPath;
                    RegistryKey rkSub1 = Registry.CurrentUser.OpenSubKey(registrykeypath, true);
                    if (rkSub1 != null)
                    {
                        BlueBeamVersionOriginalSetting original = new BlueBeamVersionOriginalSetting();
                        original.FulRegKeyPath = registrykeypath;
                        GetOriginalSettings(rkSub1, original);
                        OriginalSettings.Add(original);
                        ModifyRegistryKeyValues(rkSub1, nameOfExeFile);
                        try
                        {
                            rkSub1.Close();

                        }
                        catch
                        {

                        }
                    }

                }
                try
                {
                    rkSubOptions.Close();

                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                // Keeps the inner exception; keys changed before the failure stay changed until
                // reverted.
                throw new Exception(string.Format("Error occured while trying to disable Bluebeam Dialogue Window. Ex: {0}", ex.Message), ex);
            }
        }

        private void GetOriginalSettings(RegistryKey key, BlueBeamVersionOriginalSetting o)
        {
            // GetValue returns the fallback when the name is missing; a value of a non-string
            // registry type makes the cast throw, which ends DisableBluebeamDialogueWindow through
            // its outer catch.
            o.OriginalShowLayoutSettingValue = (string)key.GetValue(KeyShowLayout, OriginalShowLayoutSettingValue);
            o.OriginalLastLayoutDlgAction = (string)key.GetValue(KeyLastLayoutDlgAction, OriginalLastLayoutDlgAction);
            o.OriginalLayoutDlgRememberSelection = (string)key.GetValue(KeyLayoutDlgRememberSelection, OriginalLayoutDlgRememberSelection);
            o.OriginalLayoutDlgShowColors = (string)key.GetValue(KeyLayoutDlgShowColors, OriginalLayoutDlgShowColors);
            o.OriginalLayoutDlgAnnotationsDefault = (string)key.GetValue(KeyLayoutDlgAnnotationsDefault, OriginalLayoutDlgAnnotationsDefault);
            o.OriginalLayoutDlgScaleToFit = (string)key.GetValue(KeyLayoutDlgScaleToFit, OriginalLayoutDlgScaleToFit);
        }

        private void ModifyRegistryKeyValues(RegistryKey rkSub, string nameOfExeFile)
        {
            rkSub.SetValue(KeyShowLayout, ShowLayoutSettingValue_NoDisplay);
            rkSub.SetValue(KeyLastLayoutDlgAction, LayoutDlgAction_UseThisOption);
            // The remember-selection value takes the caller's exe name rather than a fixed flag.
            rkSub.SetValue(KeyLayoutDlgRememberSelection, nameOfExeFile);

            rkSub.SetValue(KeyLayoutDlgShowColors, LayoutDlgShowColors_True);
            rkSub.SetValue(KeyLayoutDlgAnnotationsDefault, LayoutDlgAnnotationsDefault_True);
            rkSub.SetValue(KeyLayoutDlgScaleToFit, LayoutDlgScaleToFit_True);
        }

        internal void RevertBlueBeamRegisrtyKeyToOriginalSettings()
        {
            foreach (BlueBeamVersionOriginalSetting o in OriginalSettings)
            {
                // Each key is restored in its own try, so a failure or a deleted key skips only
                // that key and the rest are still restored.
                try
                {
                    RegistryKey rkSubOptions = Registry.CurrentUser.OpenSubKey(o.FulRegKeyPath, true);
                    if (rkSubOptions != null)
                    {
                        rkSubOptions.SetValue(KeyShowLayout, o.OriginalShowLayoutSettingValue);
                        rkSubOptions.SetValue(KeyLastLayoutDlgAction, o.OriginalLastLayoutDlgAction);
                        rkSubOptions.SetValue(KeyLayoutDlgRememberSelection, o.OriginalLayoutDlgRememberSelection);
                        rkSubOptions.SetValue(KeyLayoutDlgShowColors, o.OriginalLayoutDlgShowColors);
                        rkSubOptions.SetValue(KeyLayoutDlgAnnotationsDefault, o.OriginalLayoutDlgAnnotationsDefault);
                        rkSubOptions.SetValue(KeyLayoutDlgScaleToFit, o.OriginalLayoutDlgScaleToFit);
                        try
                        {
                            rkSubOptions.Close();

                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {

                }
            }
            // Emptied even when some keys failed, so those keys cannot be retried later.
            OriginalSettings.Clear();
        }

        /// <summary>
        /// Field initializers seed each snapshot with the same fallbacks that GetValue uses.
        /// </summary>
        private class BlueBeamVersionOriginalSetting
        {
            internal string FulRegKeyPath = string.Empty;
            internal string OriginalShowLayoutSettingValue = PDFBluebeamUtils.OriginalShowLayoutSettingValue;
            internal string OriginalLastLayoutDlgAction = PDFBluebeamUtils.OriginalLastLayoutDlgAction;
            internal string OriginalLayoutDlgRememberSelection = PDFBluebeamUtils.OriginalLayoutDlgRememberSelection;
            internal string OriginalLayoutDlgShowColors = PDFBluebeamUtils.OriginalLayoutDlgShowColors;
            internal string OriginalLayoutDlgAnnotationsDefault = PDFBluebeamUtils.OriginalLayoutDlgAnnotationsDefault;
            internal string OriginalLayoutDlgScaleToFit = PDFBluebeamUtils.OriginalLayoutDlgScaleToFit;
        }


        #endregion
    }

}
