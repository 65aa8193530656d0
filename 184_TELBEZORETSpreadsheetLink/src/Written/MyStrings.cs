// The material import's texts (MyStrings.resx), read by name; written here, as no folder holds them.
using System.Resources;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal static partial class MyStrings
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.SpreadsheetLink.MyStrings", typeof(MyStrings).Assembly);

        internal static string material_blue_TransactionName => ResourceManager.GetString(nameof(material_blue_TransactionName));
        internal static string material_blue_exceededmaxcolor => ResourceManager.GetString(nameof(material_blue_exceededmaxcolor));
        internal static string material_blue_exceededmaxcolor2 => ResourceManager.GetString(nameof(material_blue_exceededmaxcolor2));
        internal static string material_delete_TransactionName => ResourceManager.GetString(nameof(material_delete_TransactionName));
        internal static string material_green_TransactionName => ResourceManager.GetString(nameof(material_green_TransactionName));
        internal static string material_green_exceededmaxcolor => ResourceManager.GetString(nameof(material_green_exceededmaxcolor));
        internal static string material_green_exceededmaxcolor2 => ResourceManager.GetString(nameof(material_green_exceededmaxcolor2));
        internal static string material_import_alreadyexists => ResourceManager.GetString(nameof(material_import_alreadyexists));
        internal static string material_name_NotImported => ResourceManager.GetString(nameof(material_name_NotImported));
        internal static string material_name_NotImported2 => ResourceManager.GetString(nameof(material_name_NotImported2));
        internal static string material_name_TransactionName => ResourceManager.GetString(nameof(material_name_TransactionName));
        internal static string material_red_TransactionName => ResourceManager.GetString(nameof(material_red_TransactionName));
        internal static string material_red_exceededmaxcolor => ResourceManager.GetString(nameof(material_red_exceededmaxcolor));
        internal static string material_red_exceededmaxcolor2 => ResourceManager.GetString(nameof(material_red_exceededmaxcolor2));
        internal static string material_transparency_outofrange => ResourceManager.GetString(nameof(material_transparency_outofrange));
        internal static string material_transparency_outofrange2 => ResourceManager.GetString(nameof(material_transparency_outofrange2));
    }
}
