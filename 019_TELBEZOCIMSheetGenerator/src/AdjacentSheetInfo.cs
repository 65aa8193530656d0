/*
 * Holds an adjacent sheet's id and a link made from file and layout names, so "A.dwg" and "L1"
 * give "A.dwg#,L1##1". It starts visible.
 */
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    class AdjacentSheetInfo
    {
        #region Public Methods
        internal AdjacentSheetInfo(string id, string fileName, string layoutName)
        {
            Id = id;
            Href = $"{fileName}#,{layoutName}##1";
        }
        #endregion

        #region Public Members
        internal string Id;
        internal string Href;
        internal bool IsVisible = true;
        #endregion
    }
}
