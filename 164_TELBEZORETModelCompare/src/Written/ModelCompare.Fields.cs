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
        internal static string DBFNEKPNGMGAFBMFKLNBKPLLDGPMOBLCFHKE;
        internal static string NODBEBOJOPGAOJIMAEKOINHJBFPNFHAKDKJB;
        internal static string LBHEKEEJIEJHEBEBCJMJMHGNBMEGNELLGHBB;
        internal static string JLPHLCDLMILIEFLALCOJAOCICEHJHOBJDGBE;
        internal static string HDBCFLLLKHAAACLNKPDFAKCDONHGEINAALOD;
        internal static string NLCKNIOOGFFBDBCAMHLJDKDFKGPGOEAPDPOO;
        internal static double KMOADIDMGOCLHCFDMAPKIMKKDEFAGHFMCIFD;
        internal static System.Drawing.Color FBGFDHNFIIBMCHANLADGJGONBEMLDEELAOJC;
        internal static System.Drawing.Color KMNBECPGDGABJICKIJAAEEJFINIFLMJAHKLH;
        internal static System.Drawing.Color IPEMLDIDLDHHFHOKFOPKABLAEDIDJMCJECHM;
        internal static System.Drawing.Color NIJGBHLDPLOBFGMPEDHKONBPHCFGPKCIAHIK;
        internal static System.Drawing.Color MOCNEFGHPBPDENFFIBJIJGFMIGLIMACFAHEN;
        internal static System.Drawing.Color MDPLENPHPOOKHLGCENLOBFDDLMIMBHCMPCDA;
        internal static System.Drawing.Color LECMJPPCBINGACKKONOGNIMODMHKGMPDHJMM;
        internal static bool LJCPCFLKHPMPOECEJAPFDKNCLBKEAHLOEHIN;
    }
}
