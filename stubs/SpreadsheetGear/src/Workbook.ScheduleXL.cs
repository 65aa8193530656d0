// Stands in for SpreadsheetGear's workbook (members ScheduleXL calls): its file (kept for each ClosedXML workbook when it
// is opened or saved), its defined names, closing it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Workbook : INames
    {
        private static readonly ConditionalWeakTable<XLWorkbook, string> Files = new ConditionalWeakTable<XLWorkbook, string>();

        internal static void SetFile(XLWorkbook book, string fileName)
        {
            Files.Remove(book);
            Files.Add(book, System.IO.Path.GetFullPath(fileName));
        }

        /// <summary>The workbook's full path; its name alone ("Book1") when it was never opened or saved.</summary>
        public string FullName => Files.TryGetValue(book, out string file) ? file : "Book1";

        public INames Names => this;

        public void Close() => book.Dispose();

        /// <summary>A date serial number of the 1900 date system (the one ClosedXML writes).</summary>
        public System.DateTime NumberToDateTime(double serialDate) => System.DateTime.FromOADate(serialDate);

        private List<IName> NameList =>
            book.DefinedNames.Select(n => (IName)new Name(n)).Concat(book.Worksheets.SelectMany(s => s.DefinedNames.Select(n => (IName)new Name(n)))).ToList();

        int INames.Count => NameList.Count;

        IEnumerator IEnumerable.GetEnumerator() => NameList.GetEnumerator();

        private class Name : IName
        {
            private readonly IXLDefinedName name;

            internal Name(IXLDefinedName name) { this.name = name; }

            string IName.Name => name.Name;

            /// <summary>The first range the name refers to; null when it refers to none.</summary>
            public IRange RefersToRange
            {
                get
                {
                    IXLRange r = name.Ranges.FirstOrDefault();
                    return r == null ? null : new Range(r.Worksheet, r.RangeAddress.FirstAddress.RowNumber - 1, r.RangeAddress.FirstAddress.ColumnNumber - 1, r.RowCount(), r.ColumnCount());
                }
            }
        }
    }
}
