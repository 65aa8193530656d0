/*
 * Pairs a drawing file name with a display label made of the layout, three spaces, then the path
 * in parentheses; IsMatch starts true for every new instance.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal class AdjacentSheetInfo
    {
        internal string FileName;
        internal string FullName;
        internal bool IsMatch;

        internal AdjacentSheetInfo(string fileName, string dwgLayout, string path)
        {
            IsMatch = true;
            FileName = fileName;
            FullName = string.Format("{0}   ({1})", dwgLayout, path);
        }
    }
}
