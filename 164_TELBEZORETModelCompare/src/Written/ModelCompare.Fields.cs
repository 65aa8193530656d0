namespace TELBEZO.RET.ModelCompare
{
    // The report texts, change symbols and colours that ModelCompare.WorksheetRows.cs sets in its static constructor (their
    // declarations are in no piece).
    internal partial class ModelCompare
    {
        internal static string AGJJJOOOFPEKCFJDLLPALMFEMNENCMOAMAGM;
        internal static string CNKIEBNNLCNHLCDHFHPKCNNIHODIIHHHCFKA;
        internal static string CFLEKKBDIOOBBLEFBHAPOLEAEMMAHHKLALAA;
        internal static string PIGIGCJBHIGLEBMBHMDIPENHPMMELAMCGMOA;
        internal static string KOFNKAPBMEPGJOMJDCAJNEMANIPDFGDMPILP;
        internal static string MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE;
        internal static string IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO;
        internal static System.Drawing.Color LHDANAABHOABLJMIGEENFEKDFJNFDFKKNICN;
        internal static System.Drawing.Color OODIHBFBOHMCJNMBAABILKKDIAAJPEAKCFAI;
        internal static string MISMATCH_SYMBOL;
        internal static string MATCH_SYMBOL;
        internal static string OLD_ELEMENT_MISSING_IN_MODEL;
        internal static string NEW_ELEMENT_IN_MODEL;
        internal static string GREATER_SYMBOL;
        internal static string LESS_SYMBOL;
        internal static double NUMERIC_TOLERANCE;
        internal static System.Drawing.Color FBGFDHNFIIBMCHANLADGJGONBEMLDEELAOJC;
        internal static System.Drawing.Color NEW_ELEMENT_IN_MODEL_FORE_COLOR;
        internal static System.Drawing.Color IPEMLDIDLDHHFHOKFOPKABLAEDIDJMCJECHM;
        internal static System.Drawing.Color NIJGBHLDPLOBFGMPEDHKONBPHCFGPKCIAHIK;
        internal static System.Drawing.Color NEW_ELEMENT_IN_MODEL_BACK_COLOR;
        internal static System.Drawing.Color MISMATCH_BACK_COLOR;
        internal static System.Drawing.Color MATCH_BACK_COLOR;
        internal static bool ProgressCancelRequested;
    }
}
