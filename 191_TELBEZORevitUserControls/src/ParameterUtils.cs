/*
 * Builds and parses parameter-type labels using the dataset returned by
 * Common.LoadDefaultDashboardDS. Both CleanUp overloads append a row's DisplayName to a given
 * name, wrapped in two fixed strings. GetParameterTypeByName reads a name back out of the last
 * angle-bracket pair in a label and finds its ParameterType row. GetSymbols joins unit symbol rows
 * into one string.
 */
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Rvt = Autodesk.Revit.DB;
using RvtUI = Autodesk.Revit.UI;

namespace TELBEZO.Revit.UserControls
{
    internal class ParameterUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CleanUpParameterTypeDisplayName(string name, int typeID)
        {
            // If no row matches the ID, or its DisplayName is blank, the name is returned
            // unchanged.
            string result = name;
            DashboardDS dashDS = Common.LoadDefaultDashboardDS();
            DashboardDS.ParameterTypeRow pt = dashDS.ParameterType.FindByID(typeID);
            if (pt != null && !string.IsNullOrWhiteSpace(pt.DisplayName))
            {
                // The result is the name, then a fixed string, then DisplayName, then a second
                // fixed string; the string-ID overload uses the same pair.
                result = result + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4550) + pt.DisplayName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4558);
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CleanUpParameterTypeDisplayName(string name, string typeID)
        {
            string result = name;
            DashboardDS dashDS = Common.LoadDefaultDashboardDS();
            // This works like the integer overload, but looks up the SpecTypeId table by its
            // string TypeId.
            DashboardDS.SpecTypeIdRow pt = dashDS.SpecTypeId.FindByTypeId(typeID);
            if (pt != null && !string.IsNullOrWhiteSpace(pt.DisplayName))
            {
                result = result + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4550) + pt.DisplayName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4558);
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ParameterTypeRow GetParameterTypeByName(string name)
        {
            DashboardDS.ParameterTypeRow result = null;
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }
            // Takes the text between the last '>' and the nearest '<' before it, so "Length
            // <Distance>" gives "Distance". A missing bracket, or one at position 0, yields null.
            int index = name.LastIndexOf('>');
            if (index > 0)
            {
                name = name.Substring(0, index);
            }
            else
            {
                return null;
            }
            index = name.LastIndexOf('<');
            if (index > 0)
            {
                name = name.Substring(index + 1);
            }
            else
            {
                return null;
            }
            DashboardDS.ParameterTypeDataTable ptDt = Common.LoadDefaultDashboardDS().ParameterType;
            // Linear scan using an invariant-culture, case-insensitive match; the first matching
            // row wins, and null is returned when none match.
            foreach (DashboardDS.ParameterTypeRow ptRow in ptDt)
            {
                if (ptRow.DisplayName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    result = ptRow;
                    break;
                }
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSymbols(List<DashboardDS.UnitSymbolRow> lSymbols)
        {
            if (lSymbols == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4564));
            }
            StringBuilder sb = new StringBuilder();
            // Blank or whitespace symbols are skipped, and a fixed separator string goes between
            // the kept symbols.
            foreach (DashboardDS.UnitSymbolRow usRow in lSymbols)
            {
                if (!string.IsNullOrWhiteSpace(usRow.Symbol))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4604));
                    }
                    sb.Append(usRow.Symbol);
                }
            }
            // The separator is appended once more at the end and also prefixed on return, so the
            // result is wrapped in it on both sides even when no symbol was kept.
            sb.Append(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4604));
            if (sb.Length > 0)
            {
                return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4604) + sb.ToString();
            }
            return sb.ToString();
        }
    }
}
