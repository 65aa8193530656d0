/*
 * Turns a Revit BuiltInCategory value into a display name for that category. The category's
 * integer value picks one case of a large switch, and each listed value fetches its text from the
 * StringResources table at a fixed index. Many values share an index and so return the same text.
 * Values with no case fall back to the enum member's own name, with four leading characters cut
 * off when that name starts with a string held at another resource index. The method reads and
 * writes no fields of the class, so calls do not affect one another and may come in any order.
 */
using Autodesk.Revit.DB;
using TELBEZO.Util.LoggingTools;
using System;
using System.Runtime.CompilerServices;
using Resources;

namespace TELBEZO.Revit.ProjectUtils
{
    public partial class CategoryFunctions
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its callers, so it stays a
        /// separate frame of its own in stack traces and profiles. The method works in two ways. A
        /// listed category gets its text from StringResources.GetString with the index written in
        /// its case. Any other value gets text built from the enum's own name in the default
        /// branch. Either way the result flows through the single local and the single return at
        /// the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCategoryName(BuiltInCategory builtInCategory)
        {
            // Every case, including default, assigns this local before its break, so the
            // compiler's definite-assignment check passes without an initial value. Anyone adding
            // a case must keep an assignment in it, or the build fails at the return statement.
            string categoryName;
            // Switching on the raw integer instead of the enum member lets the cases be written as
            // plain numbers. It also means any integer cast to BuiltInCategory, even one that
            // matches no named member, is handled: it simply reaches default. C# rejects two case
            // labels with the same constant, so each integer may appear once. The order of the
            // cases has no effect on which one is chosen.
            switch ((int)builtInCategory)
            {
                // This is the most negative value listed, and the rest follow in rising order
                // toward -2000011. A trace: passing a category whose integer value is -2010001
                // matches here, calls GetString(166), stores that string in categoryName and
                // breaks straight to the return. No other case is tested after a match.
                case -2010001: categoryName = StringResources.GetString(166); break;
                // The cases from -2009657 down to -2009630 each carry their own index, apart from
                // two repeats. A value of -2009644, -2009646, -2009647 or -2009648 has no case in
                // this run, so it skips to default and gets its enum-derived name instead.
                case -2009657: categoryName = StringResources.GetString(194); break;
                case -2009656: categoryName = StringResources.GetString(230); break;
                case -2009655: categoryName = StringResources.GetString(296); break;
                case -2009654: categoryName = StringResources.GetString(362); break;
                case -2009653: categoryName = StringResources.GetString(436); break;
                case -2009652: categoryName = StringResources.GetString(480); break;
                case -2009651: categoryName = StringResources.GetString(526); break;
                case -2009650: categoryName = StringResources.GetString(574); break;
                case -2009649: categoryName = StringResources.GetString(620); break;
                case -2009645: categoryName = StringResources.GetString(664); break;
                case -2009643: categoryName = StringResources.GetString(700); break;
                case -2009642: categoryName = StringResources.GetString(758); break;
                case -2009641: categoryName = StringResources.GetString(816); break;
                case -2009640: categoryName = StringResources.GetString(882); break;
                case -2009639: categoryName = StringResources.GetString(918); break;
                case -2009638: categoryName = StringResources.GetString(956); break;
                case -2009637: categoryName = StringResources.GetString(982); break;
                case -2009636: categoryName = StringResources.GetString(1010); break;
                case -2009635: categoryName = StringResources.GetString(1050); break;
                case -2009634: categoryName = StringResources.GetString(1076); break;
                case -2009633: categoryName = StringResources.GetString(1106); break;
                // -2009632 and -2009631 reuse indexes 1050 and 1076, the same pair used three and
                // four lines above for -2009635 and -2009634. Those four categories therefore
                // produce only two distinct names, and the result cannot tell either pair apart.
                case -2009632: categoryName = StringResources.GetString(1050); break;
                case -2009631: categoryName = StringResources.GetString(1076); break;
                case -2009630: categoryName = StringResources.GetString(1144); break;
                case -2009608: categoryName = StringResources.GetString(1180); break;
                case -2009606: categoryName = StringResources.GetString(1210); break;
                case -2009605: categoryName = StringResources.GetString(1224); break;
                // From here to -2009500 every case returns index 1234. The same index also appears
                // later for -2009062, -2009050, -2009032, -2001358, -2001334, -2001329, -2001302,
                // -2000607, -2000587 and -2000271. Because so many categories share this single
                // text, the returned string is not unique. Callers must not use it as a dictionary
                // key or to identify a category.
                case -2009532: categoryName = StringResources.GetString(1234); break;
                case -2009531: categoryName = StringResources.GetString(1234); break;
                // The run skips -2009530 and, four lines below, -2009525. Those two values
                // therefore do not get index 1234. They land in default and come back as their
                // enum-derived name, unlike their neighbours on either side.
                case -2009529: categoryName = StringResources.GetString(1234); break;
                case -2009528: categoryName = StringResources.GetString(1234); break;
                case -2009527: categoryName = StringResources.GetString(1234); break;
                case -2009526: categoryName = StringResources.GetString(1234); break;
                case -2009524: categoryName = StringResources.GetString(1234); break;
                case -2009523: categoryName = StringResources.GetString(1234); break;
                case -2009522: categoryName = StringResources.GetString(1234); break;
                case -2009521: categoryName = StringResources.GetString(1234); break;
                case -2009520: categoryName = StringResources.GetString(1234); break;
                case -2009519: categoryName = StringResources.GetString(1234); break;
                case -2009518: categoryName = StringResources.GetString(1234); break;
                case -2009517: categoryName = StringResources.GetString(1234); break;
                case -2009516: categoryName = StringResources.GetString(1234); break;
                case -2009515: categoryName = StringResources.GetString(1234); break;
                case -2009514: categoryName = StringResources.GetString(1234); break;
                case -2009513: categoryName = StringResources.GetString(1234); break;
                case -2009512: categoryName = StringResources.GetString(1234); break;
                case -2009511: categoryName = StringResources.GetString(1234); break;
                case -2009510: categoryName = StringResources.GetString(1234); break;
                case -2009509: categoryName = StringResources.GetString(1234); break;
                case -2009508: categoryName = StringResources.GetString(1234); break;
                case -2009507: categoryName = StringResources.GetString(1234); break;
                case -2009506: categoryName = StringResources.GetString(1234); break;
                case -2009505: categoryName = StringResources.GetString(1234); break;
                case -2009504: categoryName = StringResources.GetString(1234); break;
                case -2009503: categoryName = StringResources.GetString(1234); break;
                case -2009502: categoryName = StringResources.GetString(1234); break;
                case -2009501: categoryName = StringResources.GetString(1234); break;
                case -2009500: categoryName = StringResources.GetString(1234); break;
                // -2009064 to -2009055 mostly carry indexes in the 14800–16200 range, above most
                // others in this switch. -2009062 instead returns the shared index 1234. -2009054
                // through -2009048 have no case and go to default.
                case -2009064: categoryName = StringResources.GetString(16008); break;
                case -2009063: categoryName = StringResources.GetString(16036); break;
                case -2009062: categoryName = StringResources.GetString(1234); break;
                case -2009061: categoryName = StringResources.GetString(14832); break;
                case -2009060: categoryName = StringResources.GetString(14894); break;
                case -2009059: categoryName = StringResources.GetString(16058); break;
                case -2009058: categoryName = StringResources.GetString(16080); break;
                case -2009057: categoryName = StringResources.GetString(16114); break;
                case -2009056: categoryName = StringResources.GetString(16140); break;
                case -2009055: categoryName = StringResources.GetString(16162); break;
                case -2009050: categoryName = StringResources.GetString(1234); break;
                // -2009047 to -2009044 each have their own index. -2009043 and the later gap at
                // -2009035 and -2009034 have no case and fall to default.
                case -2009047: categoryName = StringResources.GetString(16186); break;
                case -2009046: categoryName = StringResources.GetString(16208); break;
                case -2009045: categoryName = StringResources.GetString(16222); break;
                case -2009044: categoryName = StringResources.GetString(16236); break;
                case -2009042: categoryName = StringResources.GetString(14948); break;
                case -2009041: categoryName = StringResources.GetString(14964); break;
                // Index 1262 appears only here, so -2009040 gets a name that no other listed value
                // shares.
                case -2009040: categoryName = StringResources.GetString(1262); break;
                case -2009039: categoryName = StringResources.GetString(14978); break;
                case -2009038: categoryName = StringResources.GetString(14996); break;
                // -2009037 uses index 22, one of the lowest indexes in the switch. -2009036 uses
                // 8260, which is also returned for -2003602, -2000164 and -2000162. That makes
                // four categories with identical text.
                case -2009037: categoryName = StringResources.GetString(22); break;
                case -2009036: categoryName = StringResources.GetString(8260); break;
                case -2009033: categoryName = StringResources.GetString(15012); break;
                case -2009032: categoryName = StringResources.GetString(1234); break;
                // Index 1366 is returned for -2009029, -2009026, -2009012, -2009006 and again much
                // later for -2008108. All five categories share one name.
                case -2009030: categoryName = StringResources.GetString(1318); break;
                case -2009029: categoryName = StringResources.GetString(1366); break;
                case -2009028: categoryName = StringResources.GetString(1386); break;
                case -2009027: categoryName = StringResources.GetString(1468); break;
                case -2009026: categoryName = StringResources.GetString(1366); break;
                case -2009025: categoryName = StringResources.GetString(1494); break;
                // -2009024 and -2009023 have no case, so they reach default even though the values
                // around them are listed.
                case -2009022: categoryName = StringResources.GetString(1530); break;
                case -2009021: categoryName = StringResources.GetString(1606); break;
                case -2009020: categoryName = StringResources.GetString(1678); break;
                case -2009019: categoryName = StringResources.GetString(1724); break;
                case -2009018: categoryName = StringResources.GetString(1758); break;
                case -2009017: categoryName = StringResources.GetString(1796); break;
                case -2009016: categoryName = StringResources.GetString(1846); break;
                case -2009015: categoryName = StringResources.GetString(1912); break;
                case -2009013: categoryName = StringResources.GetString(1960); break;
                case -2009012: categoryName = StringResources.GetString(1366); break;
                case -2009011: categoryName = StringResources.GetString(1986); break;
                case -2009010: categoryName = StringResources.GetString(2058); break;
                case -2009009: categoryName = StringResources.GetString(2136); break;
                case -2009006: categoryName = StringResources.GetString(1366); break;
                case -2009005: categoryName = StringResources.GetString(2198); break;
                case -2009003: categoryName = StringResources.GetString(2276); break;
                // -2009000 is the last value in the -2009xxx group. The integers from -2008999 to
                // -2008222 have no cases, so any such value is named by default.
                case -2009000: categoryName = StringResources.GetString(2338); break;
                // The cases from -2008221 to -2008193 reuse a small set of indexes. 3516 and 3528
                // appear three times each here, 15068 three times, 5162 three times within this
                // stretch and twice more further down, and 15028 twice (-2008221 and -2008198). As
                // an example, -2008219 and -2008217 both yield GetString(3516), so their names are
                // the same.
                case -2008221: categoryName = StringResources.GetString(15028); break;
                case -2008220: categoryName = StringResources.GetString(15052); break;
                case -2008219: categoryName = StringResources.GetString(3516); break;
                case -2008218: categoryName = StringResources.GetString(3528); break;
                case -2008217: categoryName = StringResources.GetString(3516); break;
                case -2008216: categoryName = StringResources.GetString(3528); break;
                case -2008215: categoryName = StringResources.GetString(15068); break;
                case -2008214: categoryName = StringResources.GetString(5162); break;
                case -2008213: categoryName = StringResources.GetString(15090); break;
                case -2008212: categoryName = StringResources.GetString(15158); break;
                case -2008211: categoryName = StringResources.GetString(15068); break;
                case -2008210: categoryName = StringResources.GetString(5162); break;
                case -2008209: categoryName = StringResources.GetString(15216); break;
                case -2008208: categoryName = StringResources.GetString(15278); break;
                case -2008207: categoryName = StringResources.GetString(15068); break;
                case -2008206: categoryName = StringResources.GetString(3516); break;
                case -2008205: categoryName = StringResources.GetString(3528); break;
                case -2008204: categoryName = StringResources.GetString(15330); break;
                case -2008203: categoryName = StringResources.GetString(15388); break;
                case -2008198: categoryName = StringResources.GetString(15028); break;
                case -2008196: categoryName = StringResources.GetString(5162); break;
                case -2008194: categoryName = StringResources.GetString(15438); break;
                case -2008193: categoryName = StringResources.GetString(15500); break;
                // -2008187 through -2008167 form a run of consecutive values, each with its own
                // index. The first two, 2374 and 2390, are reused later by -2008093 and -2008090,
                // so those pairs also match in name.
                case -2008187: categoryName = StringResources.GetString(2374); break;
                case -2008186: categoryName = StringResources.GetString(2390); break;
                case -2008185: categoryName = StringResources.GetString(2432); break;
                case -2008184: categoryName = StringResources.GetString(2470); break;
                case -2008183: categoryName = StringResources.GetString(2498); break;
                case -2008182: categoryName = StringResources.GetString(2536); break;
                case -2008181: categoryName = StringResources.GetString(2566); break;
                case -2008180: categoryName = StringResources.GetString(2606); break;
                case -2008179: categoryName = StringResources.GetString(2640); break;
                case -2008178: categoryName = StringResources.GetString(2676); break;
                case -2008177: categoryName = StringResources.GetString(2706); break;
                case -2008176: categoryName = StringResources.GetString(2750); break;
                case -2008175: categoryName = StringResources.GetString(2788); break;
                case -2008174: categoryName = StringResources.GetString(2826); break;
                case -2008173: categoryName = StringResources.GetString(2854); break;
                case -2008172: categoryName = StringResources.GetString(2874); break;
                case -2008171: categoryName = StringResources.GetString(2908); break;
                case -2008170: categoryName = StringResources.GetString(2940); break;
                case -2008169: categoryName = StringResources.GetString(2972); break;
                case -2008168: categoryName = StringResources.GetString(3002); break;
                case -2008167: categoryName = StringResources.GetString(3016); break;
                case -2008163: categoryName = StringResources.GetString(3048); break;
                case -2008161: categoryName = StringResources.GetString(3078); break;
                case -2008160: categoryName = StringResources.GetString(3116); break;
                // Index 3154 is shared by -2008159, -2008157, -2008118 and -2000083. The value
                // between the first two, -2008158, has no case and falls to default.
                case -2008159: categoryName = StringResources.GetString(3154); break;
                case -2008157: categoryName = StringResources.GetString(3154); break;
                case -2008155: categoryName = StringResources.GetString(3188); break;
                case -2008154: categoryName = StringResources.GetString(3232); break;
                case -2008153: categoryName = StringResources.GetString(3268); break;
                case -2008152: categoryName = StringResources.GetString(3312); break;
                case -2008151: categoryName = StringResources.GetString(3378); break;
                case -2008150: categoryName = StringResources.GetString(3428); break;
                case -2008149: categoryName = StringResources.GetString(3462); break;
                // Index 3490 is returned for -2008141, -2008140, -2008139, -2008136, and later for
                // -2008072, -2008066, -2008021 and -2008001. It is one of the most reused indexes
                // after 1234.
                case -2008141: categoryName = StringResources.GetString(3490); break;
                case -2008140: categoryName = StringResources.GetString(3490); break;
                case -2008139: categoryName = StringResources.GetString(3490); break;
                // -2008138/-2008137 and -2008135/-2008134 each map to the pair 3516 then 3528,
                // matching the pairs at -2008219/-2008218 and -2008206/-2008205.
                case -2008138: categoryName = StringResources.GetString(3516); break;
                case -2008137: categoryName = StringResources.GetString(3528); break;
                case -2008136: categoryName = StringResources.GetString(3490); break;
                case -2008135: categoryName = StringResources.GetString(3516); break;
                case -2008134: categoryName = StringResources.GetString(3528); break;
                case -2008133: categoryName = StringResources.GetString(3540); break;
                case -2008132: categoryName = StringResources.GetString(3568); break;
                case -2008131: categoryName = StringResources.GetString(3588); break;
                case -2008130: categoryName = StringResources.GetString(3622); break;
                case -2008129: categoryName = StringResources.GetString(3648); break;
                case -2008128: categoryName = StringResources.GetString(3692); break;
                case -2008127: categoryName = StringResources.GetString(3728); break;
                case -2008126: categoryName = StringResources.GetString(3778); break;
                case -2008125: categoryName = StringResources.GetString(3820); break;
                case -2008124: categoryName = StringResources.GetString(3862); break;
                case -2008123: categoryName = StringResources.GetString(3890); break;
                case -2008122: categoryName = StringResources.GetString(3926); break;
                case -2008118: categoryName = StringResources.GetString(3154); break;
                // -2008117 and -2008116 use 3962 and 3992. Both indexes return later: 3992 for
                // -2003605, -2000551 and -2000165, and 3962 for -2000163 and -2000161.
                case -2008117: categoryName = StringResources.GetString(3962); break;
                case -2008116: categoryName = StringResources.GetString(3992); break;
                case -2008115: categoryName = StringResources.GetString(4016); break;
                // -2008108 shares index 1366 with four -2009xxx categories listed earlier.
                case -2008108: categoryName = StringResources.GetString(1366); break;
                case -2008107: categoryName = StringResources.GetString(4038); break;
                case -2008101: categoryName = StringResources.GetString(4062); break;
                case -2008100: categoryName = StringResources.GetString(4092); break;
                case -2008099: categoryName = StringResources.GetString(4124); break;
                case -2008095: categoryName = StringResources.GetString(4148); break;
                case -2008094: categoryName = StringResources.GetString(4166); break;
                // -2008093 and -2008090 repeat indexes 2374 and 2390 from -2008187 and -2008186.
                // The two values between them, -2008092 and -2008091, have their own texts.
                case -2008093: categoryName = StringResources.GetString(2374); break;
                case -2008092: categoryName = StringResources.GetString(4192); break;
                case -2008091: categoryName = StringResources.GetString(4212); break;
                case -2008090: categoryName = StringResources.GetString(2390); break;
                case -2008089: categoryName = StringResources.GetString(4232); break;
                case -2008088: categoryName = StringResources.GetString(4266); break;
                case -2008087: categoryName = StringResources.GetString(4310); break;
                case -2008086: categoryName = StringResources.GetString(4346); break;
                case -2008085: categoryName = StringResources.GetString(4394); break;
                case -2008084: categoryName = StringResources.GetString(4434); break;
                case -2008083: categoryName = StringResources.GetString(4470); break;
                case -2008082: categoryName = StringResources.GetString(4498); break;
                case -2008081: categoryName = StringResources.GetString(4552); break;
                case -2008080: categoryName = StringResources.GetString(4598); break;
                case -2008079: categoryName = StringResources.GetString(4642); break;
                case -2008078: categoryName = StringResources.GetString(4678); break;
                case -2008077: categoryName = StringResources.GetString(4726); break;
                case -2008076: categoryName = StringResources.GetString(4766); break;
                case -2008075: categoryName = StringResources.GetString(4812); break;
                case -2008074: categoryName = StringResources.GetString(4850); break;
                // These single cases are scattered among values that have no case. Only -2008072,
                // -2008069, -2008066 and -2008062 are listed between -2008073 and -2008062. Values
                // such as -2008071 or -2008065 fall to default.
                case -2008072: categoryName = StringResources.GetString(3490); break;
                case -2008069: categoryName = StringResources.GetString(3516); break;
                case -2008066: categoryName = StringResources.GetString(3490); break;
                case -2008062: categoryName = StringResources.GetString(3516); break;
                case -2008061: categoryName = StringResources.GetString(4884); break;
                case -2008060: categoryName = StringResources.GetString(4922); break;
                case -2008059: categoryName = StringResources.GetString(4960); break;
                case -2008058: categoryName = StringResources.GetString(4994); break;
                case -2008057: categoryName = StringResources.GetString(5044); break;
                case -2008056: categoryName = StringResources.GetString(5066); break;
                case -2008055: categoryName = StringResources.GetString(5108); break;
                // -2008054 and later -2008036 return 3528, the same index as several -20081xx and
                // -20082xx values.
                case -2008054: categoryName = StringResources.GetString(3528); break;
                case -2008053: categoryName = StringResources.GetString(5144); break;
                // 5162 appears here and again at -2008045, on top of the three earlier uses at
                // -2008214, -2008210 and -2008196.
                case -2008051: categoryName = StringResources.GetString(5162); break;
                case -2008050: categoryName = StringResources.GetString(5188); break;
                case -2008049: categoryName = StringResources.GetString(5212); break;
                case -2008048: categoryName = StringResources.GetString(5242); break;
                case -2008047: categoryName = StringResources.GetString(5274); break;
                case -2008045: categoryName = StringResources.GetString(5162); break;
                case -2008044: categoryName = StringResources.GetString(5296); break;
                case -2008043: categoryName = StringResources.GetString(5310); break;
                case -2008039: categoryName = StringResources.GetString(5342); break;
                case -2008037: categoryName = StringResources.GetString(5356); break;
                case -2008036: categoryName = StringResources.GetString(3528); break;
                // -2008023 repeats index 5144 from -2008053.
                case -2008023: categoryName = StringResources.GetString(5144); break;
                case -2008021: categoryName = StringResources.GetString(3490); break;
                case -2008020: categoryName = StringResources.GetString(5398); break;
                case -2008017: categoryName = StringResources.GetString(5422); break;
                case -2008016: categoryName = StringResources.GetString(5464); break;
                case -2008015: categoryName = StringResources.GetString(5500); break;
                case -2008014: categoryName = StringResources.GetString(5528); break;
                case -2008013: categoryName = StringResources.GetString(5566); break;
                case -2008010: categoryName = StringResources.GetString(5596); break;
                case -2008005: categoryName = StringResources.GetString(5626); break;
                case -2008004: categoryName = StringResources.GetString(5660); break;
                case -2008003: categoryName = StringResources.GetString(5692); break;
                case -2008001: categoryName = StringResources.GetString(3490); break;
                // -2008000 is the last case of the -2008xxx group. -2007004 then stands alone, and
                // every other integer between them reaches default.
                case -2008000: categoryName = StringResources.GetString(5714); break;
                case -2007004: categoryName = StringResources.GetString(5728); break;
                // -2006138 to -2006130 use indexes in the 15500–15800 range, each distinct and not
                // shared with any other case.
                case -2006138: categoryName = StringResources.GetString(15552); break;
                case -2006137: categoryName = StringResources.GetString(15586); break;
                case -2006136: categoryName = StringResources.GetString(15618); break;
                case -2006135: categoryName = StringResources.GetString(15658); break;
                case -2006134: categoryName = StringResources.GetString(15686); break;
                case -2006133: categoryName = StringResources.GetString(15716); break;
                case -2006132: categoryName = StringResources.GetString(15746); break;
                case -2006131: categoryName = StringResources.GetString(15776); break;
                case -2006130: categoryName = StringResources.GetString(15804); break;
                // The cases from here to -2006000 are spaced by tens rather than ones (-2006110,
                // -2006100, -2006090, and so on). An intermediate value such as -2006105 has no
                // case and falls to default.
                case -2006110: categoryName = StringResources.GetString(5778); break;
                case -2006100: categoryName = StringResources.GetString(5834); break;
                case -2006090: categoryName = StringResources.GetString(5874); break;
                case -2006080: categoryName = StringResources.GetString(5922); break;
                case -2006060: categoryName = StringResources.GetString(5964); break;
                case -2006045: categoryName = StringResources.GetString(5998); break;
                case -2006040: categoryName = StringResources.GetString(6032); break;
                case -2006020: categoryName = StringResources.GetString(6056); break;
                case -2006000: categoryName = StringResources.GetString(6082); break;
                // -2005301 has no neighbours in the switch. It is followed by the consecutive run
                // -2005255 to -2005250.
                case -2005301: categoryName = StringResources.GetString(6108); break;
                case -2005255: categoryName = StringResources.GetString(6150); break;
                case -2005254: categoryName = StringResources.GetString(6200); break;
                case -2005253: categoryName = StringResources.GetString(6250); break;
                case -2005252: categoryName = StringResources.GetString(6302); break;
                case -2005251: categoryName = StringResources.GetString(6334); break;
                case -2005250: categoryName = StringResources.GetString(6366); break;
                // -2005218 to -2005210 and then -2005207 to -2005200 each get a distinct index.
                // -2005209 and -2005208 are not listed and reach default.
                case -2005218: categoryName = StringResources.GetString(6400); break;
                case -2005217: categoryName = StringResources.GetString(6430); break;
                case -2005216: categoryName = StringResources.GetString(6468); break;
                case -2005215: categoryName = StringResources.GetString(6504); break;
                case -2005214: categoryName = StringResources.GetString(6538); break;
                case -2005213: categoryName = StringResources.GetString(6562); break;
                case -2005212: categoryName = StringResources.GetString(6586); break;
                case -2005211: categoryName = StringResources.GetString(6610); break;
                case -2005210: categoryName = StringResources.GetString(6634); break;
                case -2005207: categoryName = StringResources.GetString(6680); break;
                case -2005206: categoryName = StringResources.GetString(6722); break;
                case -2005205: categoryName = StringResources.GetString(6764); break;
                case -2005204: categoryName = StringResources.GetString(6808); break;
                case -2005203: categoryName = StringResources.GetString(6862); break;
                case -2005202: categoryName = StringResources.GetString(6886); break;
                case -2005201: categoryName = StringResources.GetString(6910); break;
                case -2005200: categoryName = StringResources.GetString(6936); break;
                // -2005130, -2005111, -2005110 and -2005100 stand apart before the long -2005030
                // to -2005001 run, which skips only -2005024 and -2005005.
                case -2005130: categoryName = StringResources.GetString(6972); break;
                case -2005111: categoryName = StringResources.GetString(7030); break;
                case -2005110: categoryName = StringResources.GetString(7098); break;
                case -2005100: categoryName = StringResources.GetString(7144); break;
                case -2005030: categoryName = StringResources.GetString(7192); break;
                case -2005029: categoryName = StringResources.GetString(7238); break;
                case -2005028: categoryName = StringResources.GetString(7266); break;
                case -2005027: categoryName = StringResources.GetString(7302); break;
                case -2005026: categoryName = StringResources.GetString(7332); break;
                case -2005025: categoryName = StringResources.GetString(7356); break;
                case -2005023: categoryName = StringResources.GetString(7398); break;
                case -2005022: categoryName = StringResources.GetString(7422); break;
                case -2005021: categoryName = StringResources.GetString(7464); break;
                case -2005020: categoryName = StringResources.GetString(7494); break;
                case -2005019: categoryName = StringResources.GetString(7516); break;
                case -2005018: categoryName = StringResources.GetString(7572); break;
                case -2005017: categoryName = StringResources.GetString(7620); break;
                case -2005016: categoryName = StringResources.GetString(7648); break;
                case -2005015: categoryName = StringResources.GetString(7670); break;
                case -2005014: categoryName = StringResources.GetString(7720); break;
                case -2005013: categoryName = StringResources.GetString(7772); break;
                case -2005012: categoryName = StringResources.GetString(7812); break;
                case -2005011: categoryName = StringResources.GetString(7852); break;
                case -2005010: categoryName = StringResources.GetString(7874); break;
                case -2005009: categoryName = StringResources.GetString(7920); break;
                case -2005008: categoryName = StringResources.GetString(7974); break;
                case -2005007: categoryName = StringResources.GetString(8020); break;
                case -2005006: categoryName = StringResources.GetString(8066); break;
                case -2005004: categoryName = StringResources.GetString(8098); break;
                case -2005003: categoryName = StringResources.GetString(8148); break;
                case -2005002: categoryName = StringResources.GetString(8202); break;
                case -2005001: categoryName = StringResources.GetString(8230); break;
                // -2003605, -2003602 and -2003601 reuse indexes 3992, 8260 and 4212 from earlier
                // cases. Their names therefore match -2008116, -2009036 and -2008091 respectively.
                case -2003605: categoryName = StringResources.GetString(3992); break;
                case -2003602: categoryName = StringResources.GetString(8260); break;
                case -2003601: categoryName = StringResources.GetString(4212); break;
                case -2003600: categoryName = StringResources.GetString(8282); break;
                // The run -2003418 to -2003403 has no gaps, and each value has its own index.
                // -2003402 and -2003401 are not listed.
                case -2003418: categoryName = StringResources.GetString(8298); break;
                case -2003417: categoryName = StringResources.GetString(8322); break;
                case -2003416: categoryName = StringResources.GetString(8350); break;
                case -2003415: categoryName = StringResources.GetString(8380); break;
                case -2003414: categoryName = StringResources.GetString(8408); break;
                case -2003413: categoryName = StringResources.GetString(8430); break;
                case -2003412: categoryName = StringResources.GetString(8470); break;
                case -2003411: categoryName = StringResources.GetString(8510); break;
                case -2003410: categoryName = StringResources.GetString(8532); break;
                case -2003409: categoryName = StringResources.GetString(8566); break;
                case -2003408: categoryName = StringResources.GetString(8598); break;
                case -2003407: categoryName = StringResources.GetString(8640); break;
                case -2003406: categoryName = StringResources.GetString(8668); break;
                case -2003405: categoryName = StringResources.GetString(8704); break;
                case -2003404: categoryName = StringResources.GetString(8726); break;
                case -2003403: categoryName = StringResources.GetString(8738); break;
                case -2003400: categoryName = StringResources.GetString(8762); break;
                case -2003327: categoryName = StringResources.GetString(8774); break;
                case -2003326: categoryName = StringResources.GetString(8802); break;
                case -2003325: categoryName = StringResources.GetString(8832); break;
                case -2003324: categoryName = StringResources.GetString(8854); break;
                // -2003308 to -2003302 are consecutive with distinct indexes, followed by the
                // isolated -2003200, -2003101, -2003100 and -2002000.
                case -2003308: categoryName = StringResources.GetString(8868); break;
                case -2003307: categoryName = StringResources.GetString(8892); break;
                case -2003306: categoryName = StringResources.GetString(8912); break;
                case -2003305: categoryName = StringResources.GetString(8934); break;
                case -2003304: categoryName = StringResources.GetString(8952); break;
                case -2003303: categoryName = StringResources.GetString(9006); break;
                case -2003302: categoryName = StringResources.GetString(9028); break;
                case -2003200: categoryName = StringResources.GetString(9074); break;
                case -2003101: categoryName = StringResources.GetString(9088); break;
                case -2003100: categoryName = StringResources.GetString(9130); break;
                case -2002000: categoryName = StringResources.GetString(9146); break;
                case -2001393: categoryName = StringResources.GetString(9174); break;
                case -2001392: categoryName = StringResources.GetString(9202); break;
                case -2001391: categoryName = StringResources.GetString(9226); break;
                case -2001390: categoryName = StringResources.GetString(9244); break;
                case -2001370: categoryName = StringResources.GetString(9262); break;
                case -2001360: categoryName = StringResources.GetString(9284); break;
                // -2001358 returns the shared 1234 text. -2001357 and -2001356 both return 9304,
                // so those two categories produce identical names.
                case -2001358: categoryName = StringResources.GetString(1234); break;
                case -2001357: categoryName = StringResources.GetString(9304); break;
                case -2001356: categoryName = StringResources.GetString(9304); break;
                case -2001355: categoryName = StringResources.GetString(9336); break;
                case -2001354: categoryName = StringResources.GetString(9390); break;
                case -2001352: categoryName = StringResources.GetString(9436); break;
                case -2001350: categoryName = StringResources.GetString(9458); break;
                // Index 9500 is used by -2001344 and again by -2001333.
                case -2001344: categoryName = StringResources.GetString(9500); break;
                case -2001343: categoryName = StringResources.GetString(9526); break;
                case -2001342: categoryName = StringResources.GetString(9566); break;
                case -2001341: categoryName = StringResources.GetString(9602); break;
                case -2001340: categoryName = StringResources.GetString(9644); break;
                // -2001339 draws from the high 16262 index. -2001338 and -2001337 have no case.
                case -2001339: categoryName = StringResources.GetString(16262); break;
                case -2001336: categoryName = StringResources.GetString(9668); break;
                // -2001335 shares index 1180 with -2009608 and -2001334 shares 1234, so neither
                // has a name of its own.
                case -2001335: categoryName = StringResources.GetString(1180); break;
                case -2001334: categoryName = StringResources.GetString(1234); break;
                case -2001333: categoryName = StringResources.GetString(9500); break;
                case -2001330: categoryName = StringResources.GetString(9708); break;
                case -2001329: categoryName = StringResources.GetString(1234); break;
                case -2001328: categoryName = StringResources.GetString(9748); break;
                case -2001327: categoryName = StringResources.GetString(9780); break;
                case -2001326: categoryName = StringResources.GetString(9830); break;
                case -2001325: categoryName = StringResources.GetString(9866); break;
                case -2001324: categoryName = StringResources.GetString(9906); break;
                case -2001323: categoryName = StringResources.GetString(9922); break;
                case -2001322: categoryName = StringResources.GetString(9936); break;
                case -2001321: categoryName = StringResources.GetString(9952); break;
                case -2001320: categoryName = StringResources.GetString(9966); break;
                case -2001302: categoryName = StringResources.GetString(1234); break;
                // -2001300 breaks the -20013xx block. The next listed value is -2001272, so
                // everything from -2001299 to -2001273 is named by default.
                case -2001300: categoryName = StringResources.GetString(10006); break;
                case -2001272: categoryName = StringResources.GetString(10054); break;
                case -2001271: categoryName = StringResources.GetString(10082); break;
                case -2001269: categoryName = StringResources.GetString(10122); break;
                case -2001268: categoryName = StringResources.GetString(10178); break;
                case -2001267: categoryName = StringResources.GetString(10226); break;
                case -2001266: categoryName = StringResources.GetString(10256); break;
                case -2001265: categoryName = StringResources.GetString(10288); break;
                case -2001263: categoryName = StringResources.GetString(10320); break;
                case -2001262: categoryName = StringResources.GetString(10332); break;
                case -2001260: categoryName = StringResources.GetString(10364); break;
                // From -2001220 to -2001000 the cases step by irregular amounts (-2001220,
                // -2001180, -2001160, ...). Only those exact integers match.
                case -2001220: categoryName = StringResources.GetString(10376); break;
                case -2001180: categoryName = StringResources.GetString(10390); break;
                case -2001160: categoryName = StringResources.GetString(10408); break;
                case -2001140: categoryName = StringResources.GetString(10446); break;
                case -2001121: categoryName = StringResources.GetString(10490); break;
                case -2001120: categoryName = StringResources.GetString(10518); break;
                case -2001100: categoryName = StringResources.GetString(10556); break;
                case -2001060: categoryName = StringResources.GetString(10594); break;
                case -2001040: categoryName = StringResources.GetString(10636); break;
                case -2001000: categoryName = StringResources.GetString(10680); break;
                case -2000996: categoryName = StringResources.GetString(10700); break;
                // -2000988 to -2000982 take indexes in the 15800–16500 range, none of them shared
                // with any other case.
                case -2000988: categoryName = StringResources.GetString(16296); break;
                case -2000987: categoryName = StringResources.GetString(16356); break;
                case -2000986: categoryName = StringResources.GetString(16438); break;
                case -2000985: categoryName = StringResources.GetString(16500); break;
                case -2000984: categoryName = StringResources.GetString(15840); break;
                case -2000983: categoryName = StringResources.GetString(15888); break;
                case -2000982: categoryName = StringResources.GetString(15946); break;
                // All six values from -2000976 to -2000971 return index 10732, and the next value,
                // -2000970, returns 10782. Of these seven consecutive categories, six share one
                // name.
                case -2000976: categoryName = StringResources.GetString(10732); break;
                case -2000975: categoryName = StringResources.GetString(10732); break;
                case -2000974: categoryName = StringResources.GetString(10732); break;
                case -2000973: categoryName = StringResources.GetString(10732); break;
                case -2000972: categoryName = StringResources.GetString(10732); break;
                case -2000971: categoryName = StringResources.GetString(10732); break;
                case -2000970: categoryName = StringResources.GetString(10782); break;
                case -2000956: categoryName = StringResources.GetString(10832); break;
                case -2000955: categoryName = StringResources.GetString(10876); break;
                // Index 80 is returned for -2000952, -2000948 and -2000123. Index 138, used by
                // -2000949 between them, appears nowhere else.
                case -2000952: categoryName = StringResources.GetString(80); break;
                case -2000951: categoryName = StringResources.GetString(10920); break;
                case -2000950: categoryName = StringResources.GetString(10958); break;
                case -2000949: categoryName = StringResources.GetString(138); break;
                case -2000948: categoryName = StringResources.GetString(80); break;
                case -2000947: categoryName = StringResources.GetString(10996); break;
                case -2000946: categoryName = StringResources.GetString(11018); break;
                case -2000944: categoryName = StringResources.GetString(11040); break;
                case -2000942: categoryName = StringResources.GetString(11094); break;
                case -2000941: categoryName = StringResources.GetString(11134); break;
                case -2000940: categoryName = StringResources.GetString(11174); break;
                case -2000939: categoryName = StringResources.GetString(11206); break;
                case -2000938: categoryName = StringResources.GetString(11244); break;
                case -2000937: categoryName = StringResources.GetString(11270); break;
                case -2000936: categoryName = StringResources.GetString(11312); break;
                case -2000935: categoryName = StringResources.GetString(11338); break;
                case -2000934: categoryName = StringResources.GetString(11374); break;
                case -2000933: categoryName = StringResources.GetString(11394); break;
                case -2000932: categoryName = StringResources.GetString(11438); break;
                case -2000931: categoryName = StringResources.GetString(11466); break;
                case -2000930: categoryName = StringResources.GetString(11504); break;
                case -2000921: categoryName = StringResources.GetString(11526); break;
                case -2000920: categoryName = StringResources.GetString(11556); break;
                case -2000919: categoryName = StringResources.GetString(11576); break;
                // The triplet 11588, 11602, 11618 is returned for -2000903 to -2000901 and again
                // for -2000713 to -2000711. 11588 alone is also used by -2000078 and -2000051.
                case -2000903: categoryName = StringResources.GetString(11588); break;
                case -2000902: categoryName = StringResources.GetString(11602); break;
                case -2000901: categoryName = StringResources.GetString(11618); break;
                case -2000900: categoryName = StringResources.GetString(11634); break;
                case -2000831: categoryName = StringResources.GetString(11668); break;
                case -2000713: categoryName = StringResources.GetString(11588); break;
                case -2000712: categoryName = StringResources.GetString(11602); break;
                case -2000711: categoryName = StringResources.GetString(11618); break;
                case -2000710: categoryName = StringResources.GetString(11708); break;
                case -2000700: categoryName = StringResources.GetString(11744); break;
                // Four blocks reuse one sequence of indexes, 11766 through 11982 (then 12014 in
                // two of them): -2000617 to -2000609, -2000608 to -2000598, -2000597 to -2000590
                // and -2000588 to -2000580. A trace: -2000616, -2000606, -2000596 and -2000586 all
                // call GetString(11792) and so return the same name.
                case -2000617: categoryName = StringResources.GetString(11766); break;
                case -2000616: categoryName = StringResources.GetString(11792); break;
                case -2000615: categoryName = StringResources.GetString(11820); break;
                case -2000614: categoryName = StringResources.GetString(11848); break;
                case -2000613: categoryName = StringResources.GetString(11876); break;
                case -2000612: categoryName = StringResources.GetString(11906); break;
                case -2000611: categoryName = StringResources.GetString(11952); break;
                case -2000610: categoryName = StringResources.GetString(11982); break;
                case -2000609: categoryName = StringResources.GetString(12014); break;
                case -2000608: categoryName = StringResources.GetString(11766); break;
                // -2000607 and, in the last block, -2000587 break the sequence and return the
                // shared 1234 text instead.
                case -2000607: categoryName = StringResources.GetString(1234); break;
                case -2000606: categoryName = StringResources.GetString(11792); break;
                case -2000605: categoryName = StringResources.GetString(11820); break;
                case -2000604: categoryName = StringResources.GetString(11848); break;
                case -2000603: categoryName = StringResources.GetString(11876); break;
                case -2000602: categoryName = StringResources.GetString(11906); break;
                case -2000601: categoryName = StringResources.GetString(11952); break;
                case -2000600: categoryName = StringResources.GetString(11982); break;
                // -2000598 closes the second block with 12014, as -2000609 does the first.
                // -2000599 and -2000589 have no case and fall to default, and the third and fourth
                // blocks have no 12014 entry.
                case -2000598: categoryName = StringResources.GetString(12014); break;
                case -2000597: categoryName = StringResources.GetString(11766); break;
                case -2000596: categoryName = StringResources.GetString(11792); break;
                case -2000595: categoryName = StringResources.GetString(11820); break;
                case -2000594: categoryName = StringResources.GetString(11848); break;
                case -2000593: categoryName = StringResources.GetString(11876); break;
                case -2000592: categoryName = StringResources.GetString(11906); break;
                case -2000591: categoryName = StringResources.GetString(11952); break;
                case -2000590: categoryName = StringResources.GetString(11982); break;
                case -2000588: categoryName = StringResources.GetString(11766); break;
                case -2000587: categoryName = StringResources.GetString(1234); break;
                case -2000586: categoryName = StringResources.GetString(11792); break;
                case -2000585: categoryName = StringResources.GetString(11820); break;
                case -2000584: categoryName = StringResources.GetString(11848); break;
                case -2000583: categoryName = StringResources.GetString(11876); break;
                case -2000582: categoryName = StringResources.GetString(11906); break;
                case -2000581: categoryName = StringResources.GetString(11952); break;
                case -2000580: categoryName = StringResources.GetString(11982); break;
                case -2000573: categoryName = StringResources.GetString(15986); break;
                case -2000570: categoryName = StringResources.GetString(12046); break;
                case -2000560: categoryName = StringResources.GetString(12084); break;
                case -2000551: categoryName = StringResources.GetString(3992); break;
                case -2000550: categoryName = StringResources.GetString(12114); break;
                case -2000549: categoryName = StringResources.GetString(12154); break;
                // 12154 is shared by -2000549 and -2000547. 12206 is shared by -2000548 and
                // -2000536.
                case -2000548: categoryName = StringResources.GetString(12206); break;
                case -2000547: categoryName = StringResources.GetString(12154); break;
                case -2000544: categoryName = StringResources.GetString(12240); break;
                // -2000543 to -2000540 all return index 12282, so these four categories share one
                // name.
                case -2000543: categoryName = StringResources.GetString(12282); break;
                case -2000542: categoryName = StringResources.GetString(12282); break;
                case -2000541: categoryName = StringResources.GetString(12282); break;
                case -2000540: categoryName = StringResources.GetString(12282); break;
                case -2000539: categoryName = StringResources.GetString(12316); break;
                case -2000538: categoryName = StringResources.GetString(12352); break;
                case -2000537: categoryName = StringResources.GetString(12382); break;
                case -2000536: categoryName = StringResources.GetString(12206); break;
                case -2000535: categoryName = StringResources.GetString(12402); break;
                case -2000530: categoryName = StringResources.GetString(12426); break;
                case -2000515: categoryName = StringResources.GetString(12462); break;
                case -2000510: categoryName = StringResources.GetString(12488); break;
                case -2000501: categoryName = StringResources.GetString(12510); break;
                case -2000485: categoryName = StringResources.GetString(12528); break;
                case -2000480: categoryName = StringResources.GetString(12552); break;
                case -2000460: categoryName = StringResources.GetString(12574); break;
                case -2000450: categoryName = StringResources.GetString(12596); break;
                // The triplet 12622, 12646, 12674 appears three times: for -2000404, -2000403,
                // -2000401, for -2000283 to -2000281, and for -2000044 to -2000042. -2000402 has
                // no case.
                case -2000404: categoryName = StringResources.GetString(12622); break;
                case -2000403: categoryName = StringResources.GetString(12646); break;
                case -2000401: categoryName = StringResources.GetString(12674); break;
                case -2000400: categoryName = StringResources.GetString(12698); break;
                case -2000350: categoryName = StringResources.GetString(12728); break;
                case -2000340: categoryName = StringResources.GetString(12760); break;
                case -2000323: categoryName = StringResources.GetString(12794); break;
                case -2000321: categoryName = StringResources.GetString(12838); break;
                case -2000320: categoryName = StringResources.GetString(12878); break;
                case -2000304: categoryName = StringResources.GetString(12918); break;
                case -2000303: categoryName = StringResources.GetString(12966); break;
                case -2000302: categoryName = StringResources.GetString(13002); break;
                case -2000301: categoryName = StringResources.GetString(13034); break;
                case -2000300: categoryName = StringResources.GetString(13064); break;
                case -2000288: categoryName = StringResources.GetString(13088); break;
                case -2000287: categoryName = StringResources.GetString(13116); break;
                case -2000286: categoryName = StringResources.GetString(13136); break;
                case -2000285: categoryName = StringResources.GetString(13156); break;
                case -2000284: categoryName = StringResources.GetString(13184); break;
                case -2000283: categoryName = StringResources.GetString(12622); break;
                case -2000282: categoryName = StringResources.GetString(12646); break;
                case -2000281: categoryName = StringResources.GetString(12674); break;
                case -2000280: categoryName = StringResources.GetString(13208); break;
                case -2000279: categoryName = StringResources.GetString(13236); break;
                // -2000271 returns the shared 1234 text, though its neighbour -2000270 has its own
                // index.
                case -2000271: categoryName = StringResources.GetString(1234); break;
                case -2000270: categoryName = StringResources.GetString(13250); break;
                case -2000269: categoryName = StringResources.GetString(13272); break;
                case -2000268: categoryName = StringResources.GetString(13286); break;
                case -2000267: categoryName = StringResources.GetString(13316); break;
                case -2000266: categoryName = StringResources.GetString(13340); break;
                case -2000265: categoryName = StringResources.GetString(13362); break;
                case -2000264: categoryName = StringResources.GetString(13388); break;
                case -2000263: categoryName = StringResources.GetString(13424); break;
                case -2000261: categoryName = StringResources.GetString(13458); break;
                case -2000260: categoryName = StringResources.GetString(13516); break;
                case -2000240: categoryName = StringResources.GetString(13540); break;
                case -2000223: categoryName = StringResources.GetString(13556); break;
                case -2000221: categoryName = StringResources.GetString(13594); break;
                case -2000220: categoryName = StringResources.GetString(13638); break;
                case -2000202: categoryName = StringResources.GetString(13652); break;
                case -2000201: categoryName = StringResources.GetString(13694); break;
                case -2000200: categoryName = StringResources.GetString(13722); break;
                // -2000198 and -2000197 both return 13742.
                case -2000198: categoryName = StringResources.GetString(13742); break;
                case -2000197: categoryName = StringResources.GetString(13742); break;
                case -2000196: categoryName = StringResources.GetString(13774); break;
                case -2000194: categoryName = StringResources.GetString(13816); break;
                case -2000193: categoryName = StringResources.GetString(13848); break;
                case -2000191: categoryName = StringResources.GetString(13870); break;
                case -2000190: categoryName = StringResources.GetString(13896); break;
                case -2000181: categoryName = StringResources.GetString(13926); break;
                case -2000180: categoryName = StringResources.GetString(13952); break;
                case -2000173: categoryName = StringResources.GetString(13966); break;
                case -2000171: categoryName = StringResources.GetString(13996); break;
                case -2000170: categoryName = StringResources.GetString(14042); break;
                // -2000165 to -2000161 alternate between reused indexes: 3992, then 8260, 3962,
                // 8260, 3962. So -2000164 and -2000162 have the same name, as do -2000163 and
                // -2000161.
                case -2000165: categoryName = StringResources.GetString(3992); break;
                case -2000164: categoryName = StringResources.GetString(8260); break;
                case -2000163: categoryName = StringResources.GetString(3962); break;
                case -2000162: categoryName = StringResources.GetString(8260); break;
                case -2000161: categoryName = StringResources.GetString(3962); break;
                case -2000160: categoryName = StringResources.GetString(14074); break;
                case -2000151: categoryName = StringResources.GetString(14088); break;
                case -2000150: categoryName = StringResources.GetString(14120); break;
                case -2000133: categoryName = StringResources.GetString(14162); break;
                case -2000132: categoryName = StringResources.GetString(14190); break;
                case -2000131: categoryName = StringResources.GetString(14244); break;
                case -2000130: categoryName = StringResources.GetString(14270); break;
                case -2000129: categoryName = StringResources.GetString(14292); break;
                case -2000128: categoryName = StringResources.GetString(14314); break;
                case -2000127: categoryName = StringResources.GetString(0); break;
                case -2000126: categoryName = StringResources.GetString(14328); break;
                case -2000125: categoryName = StringResources.GetString(14348); break;
                case -2000124: categoryName = StringResources.GetString(14366); break;
                case -2000123: categoryName = StringResources.GetString(80); break;
                case -2000120: categoryName = StringResources.GetString(14402); break;
                case -2000107: categoryName = StringResources.GetString(14418); break;
                case -2000100: categoryName = StringResources.GetString(14442); break;
                case -2000095: categoryName = StringResources.GetString(14460); break;
                // -2000083 shares 3154 with three -2008xxx categories. -2000078 and -2000051 share
                // 11588 with the triplets listed earlier.
                case -2000083: categoryName = StringResources.GetString(3154); break;
                case -2000080: categoryName = StringResources.GetString(14488); break;
                case -2000079: categoryName = StringResources.GetString(14510); break;
                case -2000078: categoryName = StringResources.GetString(11588); break;
                case -2000077: categoryName = StringResources.GetString(14544); break;
                case -2000066: categoryName = StringResources.GetString(14596); break;
                case -2000065: categoryName = StringResources.GetString(14634); break;
                case -2000051: categoryName = StringResources.GetString(11588); break;
                case -2000045: categoryName = StringResources.GetString(14670); break;
                case -2000044: categoryName = StringResources.GetString(12622); break;
                case -2000043: categoryName = StringResources.GetString(12646); break;
                case -2000042: categoryName = StringResources.GetString(12674); break;
                // -2000038 and -2000035 reuse indexes 2854 and 3002 from -2008173 and -2008168.
                case -2000038: categoryName = StringResources.GetString(2854); break;
                case -2000035: categoryName = StringResources.GetString(3002); break;
                case -2000032: categoryName = StringResources.GetString(14690); break;
                case -2000031: categoryName = StringResources.GetString(14706); break;
                // Within the last cases several indexes repeat: 14720 for -2000029 and -2000018,
                // 4148 for -2000027 and -2000022 (and -2008095 earlier), and 14706 for -2000031
                // and -2000016.
                case -2000029: categoryName = StringResources.GetString(14720); break;
                case -2000027: categoryName = StringResources.GetString(4148); break;
                case -2000025: categoryName = StringResources.GetString(14750); break;
                case -2000023: categoryName = StringResources.GetString(14764); break;
                case -2000022: categoryName = StringResources.GetString(4148); break;
                case -2000020: categoryName = StringResources.GetString(14778); break;
                case -2000018: categoryName = StringResources.GetString(14720); break;
                case -2000016: categoryName = StringResources.GetString(14706); break;
                case -2000014: categoryName = StringResources.GetString(14800); break;
                // -2000011 is the highest value with a case. Any BuiltInCategory above it,
                // including every positive or zero integer, goes to default.
                case -2000011: categoryName = StringResources.GetString(14818); break;
				// Reached by any integer with no case above, whether or not it corresponds to a
				// named member of BuiltInCategory. The name then comes from the enum itself rather
				// than from StringResources, except for the prefix string used in the check.
				default:
                    // For a named member this yields the member's identifier. For an integer with
                    // no named member it yields the number in decimal, for example "-2008999". If
                    // several members share a value, Enum.ToString returns one of their names, and
                    // which one is not specified. The result is a non-null string in every case.
                    categoryName = builtInCategory.ToString();
                    // The prefix to look for is fetched from the resource table at index 16554 on
                    // each call that reaches this branch. The one-argument string.StartsWith
                    // compares using the current culture, so the result follows culture comparison
                    // rules rather than ordinal character matching.
                    if (categoryName.StartsWith(StringResources.GetString(16554)))
                    {
                        // The number of characters removed is fixed at four and does not depend on
                        // the length of the fetched prefix, so the two must stay in step. A trace:
                        // a 14-character name that starts with the prefix comes back as its last
                        // 10 characters. A name that does not start with it, such as a bare
                        // number, is returned unchanged.
                        categoryName = categoryName.Substring(4);
                    }

                    break;
            }
            // This is the only exit from the method. The result is whatever GetString returned for
            // a matched case, or the enum-derived text from default.
            return categoryName;
        }
    }
}
