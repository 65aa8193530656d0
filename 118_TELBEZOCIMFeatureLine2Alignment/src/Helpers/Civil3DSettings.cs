/*
 * Builds the full path of a Civil 3D tool-specific settings XML file under the machine-wide
 * application data folder. The release folder comes from the running AutoCAD version, and an eng
 * or cht subfolder comes from the PRODUCTSETTING system variable. The constructor holds no state,
 * so all the work happens in the static method.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.FeatureLine2Alignment.Helpers
{
    class Civil3DSettings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildSettingsPath()
        {
            string dataPath = "";
            string CommonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            System.Version ver = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version;
            string civilRevision = "";

            // Major 18 maps to 2014, 19.0 to 2015 and 19.1 to 2016. Any other version leaves the
            // revision empty, which yields a folder named just "C3D ".
            if (ver.Major == 18)
            {
                civilRevision = "2014";
            }
            else if (ver.Major == 19)
            {
                if (ver.Minor == 0)
                {
                    civilRevision = "2015";
                }
                else if (ver.Minor == 1)
                {
                    civilRevision = "2016";
                }
            }
            string versionStringName = "DataVersion";
            string productSetting = "CurrentProductSetting";
            string productSettingEng = "eng";
            string productSettingCht = "cht";
            bool engUnits = true;
            string productData = Autodesk.AutoCAD.ApplicationServices.Core.Application.TryGetSystemVariable("PRODUCTSETTING") as string;
            int startIndex = productData.LastIndexOf(versionStringName);
            int endIndex = productData.LastIndexOf(productSetting);
            if (startIndex != -1 && endIndex != -1)
            {
                // Keeps the text after the last DataVersion marker, minus as many trailing
                // characters as CurrentProductSetting is long. Only a "cht" match in that slice
                // switches to the cht folder, and a missing marker keeps eng.
                productData = productData.Substring(startIndex + versionStringName.Length, productData.Length - startIndex - versionStringName.Length - productSetting.Length);
                if (productData.Contains(productSettingCht))
                {

                    engUnits = false;
                }
            }
            string engOrMetric = engUnits ? productSettingEng : productSettingCht;

            if (civilRevision.Length >= 0)
            {
                // For example, version 19.1 with cht gives <CommonApplicationData>\Autodesk\C3D
                // 2016\enu\Data\Tool Specific Settings\cht\cht.xml.
                dataPath = CommonApplicationData + "\\Autodesk\\C3D " + civilRevision +
                    "\\enu\\Data\\Tool Specific Settings\\" + engOrMetric + "\\" + engOrMetric +
                    ".xml";
            }

            return dataPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Civil3DSettings()
        {

        }
    }
}
