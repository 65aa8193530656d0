namespace TELBEZO.RET.ModelCompare
{
    // Accessors of the hidden strings ModelCompare reads by id or by an obfuscated name; the real texts are not in the
    // tree. Each gives a stand-in text made from the id (or the name) alone.
    internal static class StringTable
    {
        internal static string Get(int id) { return id.ToString(); }
        internal static string GetString(int id) { return id.ToString(); }
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_A1_ => "A1_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Analysis_Date => "Analysis_Date";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_B1_ => "B1_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_C1_ => "C1_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Comparison_Comps_ => "Comparison_Comps_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Configuration_Comparison => "Configuration_Comparison";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_EpAeA1_ => "EpAeA1_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_EpEpEpEpEpEpEpBpEpEpFpFpBpAeAeAeAeFpFpAe => "EpEpEpEpEpEpEpBpEpEpFpFpBpAeAeAeAeFpFpAe";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Families_Types_Properties => "Families_Types_Properties";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_File => "File";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Formatting_Spreadsheet => "Formatting_Spreadsheet";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_FpBpFpBpEpAeA1_ => "FpBpFpBpEpAeA1_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_GpFpBpFpBpEpAeA1_ => "GpFpBpFpBpEpAeA1_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_HpGpFpBpFpBpEpAeA1_ => "HpGpFpBpFpBpEpAeA1_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_IDENTICAL_Families => "IDENTICAL_Families";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_KEDLFPELDHPGDEMHHIJAIBANAMJOIKNHJIIFBICEKHOPCBKCDJJBNOFGFFLKMCCEGECDKFEMBJJBJDHGLLPDFNILMJGDOGGGOHEJKCOKCCEJEJFGFGMFCOJDKNAMEPLJOOJNJNDDCCFBPDAHFNDNEADNPFLJBILOLPAMNKKEEJAPNGFDDOBPHIKOEBBOHKLCPDHFIIAHODHBFCCJCIHJJDEEIICKB => "KEDLFPELDHPGDEMHHIJAIBANAMJOIKNHJIIFBICEKHOPCBKCDJJBNOFGFFLKMCCEGECDKFEMBJJBJDHGLLPDFNILMJGDOGGGOHEJKCOKCCEJEJFGFGMFCOJDKNAMEPLJOOJNJNDDCCFBPDAHFNDNEADNPFLJBILOLPAMNKKEEJAPNGFDDOBPHIKOEBBOHKLCPDHFIIAHODHBFCCJCIHJJDEEIICKB";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Model_Comparison_Results => "Model_Comparison_Results";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Model_File_A => "Model_File_A";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Model_File_B => "Model_File_B";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_NON_IDENTICAL_Families => "NON_IDENTICAL_Families";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_NOT_PRESENT_Families => "NOT_PRESENT_Families";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Out_Of_Cells => "Out_Of_Cells";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_RaEpAeFpFpAeFpFpBpEpAepCpAeBpCpAeA_mCpC1C_nmnC1 => "RaEpAeFpFpAeFpFpBpEpAepCpAeBpCpAeA_mCpC1C_nmnC1";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_RaFpAeAeBmAeFpFpAeFpFpBpEpAepCpBpCpAeAamCpC1CnmmAnC1C_maFpFpFpGpC1naEpAemCpC1COpBpAeFpBpEpFpAeAenFpnAeAeFpFpBpAenaCpG_nmaBpCpA4_ama_na__naDpomeFpCpqpBpAena_mmomCqpomeltpAeBpBpAenAacpBpkpBpBpCpAeA_ma_nna1C1aDpomeFpBpAenaDpomeFpAemEpEpAemCpkprpltpAeBpBpAenBpApvpBpBpCpAeA_mmo_nC1amepomeBpAeCpomeFpCpoqpBpAen => "RaFpAeAeBmAeFpFpAeFpFpBpEpAepCpBpCpAeAamCpC1CnmmAnC1C_maFpFpFpGpC1naEpAemCpC1COpBpAeFpBpEpFpAeAenFpnAeAeFpFpBpAenaCpG_nmaBpCpA4_ama_na__naDpomeFpCpqpBpAena_mmomCqpomeltpAeBpBpAenAacpBpkpBpBpCpAeA_ma_nna1C1aDpomeFpBpAenaDpomeFpAemEpEpAemCpkprpltpAeBpBpAenBpApvpBpBpCpAeA_mmo_nC1amepomeBpAeCpomeFpCpoqpBpAen";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Spreadsheet_populated => "Spreadsheet_populated";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Total_Families => "Total_Families";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Total_Family_Types => "Total_Family_Types";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_ => "_or_";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_2 => "_or_2";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_3 => "_or_3";
        internal static string ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_g__Open_filter_settings_qpomeFpDpBpwFpFpAelelCpFpFpBpEpAeFp_mmomCqpomeFpCpoqpBpAengrgCpomiFpoqBpAelelCpFpFpBpEpAeFp_mmomCqpomeFpCpoqpBpAenBr_g_ => "g__Open_filter_settings_qpomeFpDpBpwFpFpAelelCpFpFpBpEpAeFp_mmomCqpomeFpCpoqpBpAengrgCpomiFpoqBpAelelCpFpFpBpEpAeFp_mmomCqpomeFpCpoqpBpAenBr_g_";
    }

    internal static class EncodedStrings
    {
        internal static string Get(int id) { return id.ToString(); }
    }

    internal static class ObfuscatedStrings
    {
        internal static string Get(int id) { return id.ToString(); }
    }

    internal static class ModelCompareStrings
    {
        internal static class StringDecoder
        {
            internal static string Decode(int id) { return id.ToString(); }
        }
    }
}

namespace fSxStKlmqHyEdGRUYu
{
    internal static class m4bpguG5abU260W8Ln
    {
        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) { return id.ToString(); }
    }
}
