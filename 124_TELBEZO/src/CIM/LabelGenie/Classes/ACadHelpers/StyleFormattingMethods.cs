/*
 * Reads from the active AutoCAD drawing: its document and database, its layer names, and Civil 3D
 * label style paths written as slash-separated names running from the top-level style down to a
 * child. AllFormattedChildStyleNamesIn builds such paths by walking down through children, and
 * getFormattedNameFromFullName builds one by walking up through parents. GetLabelStyle, with
 * getLabelStyle, resolves a path back to an ObjectId. Methods that open their own transaction
 * dispose it without committing, because they only read.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace TELBEZO.CIM.LabelGenie.Classes.ACadHelpers
{
    static class StyleFormattingMethods
    {
        public static Document GetCurrentDocument()
        {
            return Application.DocumentManager.CurrentDocument;
        }

        public static Database GetDrawingDatabase()
        {
            return GetCurrentDocument().Database;
        }

        public static IEnumerable<string> AllFormattedChildStyleNamesIn(Transaction trans, LabelStyle style)
        {
            // Yields paths in preorder rooted at this style, so with A holding B holding C it
            // yields "A", "A/B" and "A/B/C".
            yield return style.Name;
            for (int i = 0; i < style.ChildrenCount; i++)
                using (var t = trans.GetObject(style[i], OpenMode.ForRead, false) as LabelStyle)
                    foreach (var s in AllFormattedChildStyleNamesIn(trans, t))
                        yield return style.Name + "/" + s;
        }

        public static string getFormattedNameFromFullName(Transaction tr, LabelStyle style)
        {
            ObjectId parentStyleID;

            try
            {
                // Reading the parent id throws InvalidOperationException for a style with no
                // parent, which is taken as the top of the chain.
                parentStyleID = style.ParentLabelStyleId;
            }
            catch (System.InvalidOperationException)
            {
                return style.Name;
            }
            using (var x = tr.GetObject(parentStyleID, OpenMode.ForRead, false) as LabelStyle)
            {
                // The recursion climbs to the root first, so C under B under A gives "A/B/C".
                return (getFormattedNameFromFullName(tr, x) + "/" + style.Name);
            }
        }

        //given a LabelStyle file path (+ Name: i.e. top level and parent), return the style ObjectID or Null.
        public static ObjectId GetLabelStyle(Transaction trans, LabelStyleCollection styleCollection, string styleName)
        {
            // A name with no slash is looked up directly in the collection. Otherwise the first
            // segment names the top-level style and the remaining segments are matched level by
            // level, returning ObjectId.Null if any segment is missing.
            var parts = styleName.Split('/');
            if (parts.Length < 2)
            {
                if (styleCollection.Contains(styleName)) return styleCollection[styleName];
                else return ObjectId.Null;
            }
            if (styleCollection.Contains(parts[0]))
            {
                var top = styleCollection[parts[0]];
                if (parts.Length == 1) return top;
                using (var t = trans.GetObject(top, OpenMode.ForRead, false) as LabelStyle)
                    return getLabelStyle(t, 1, parts, trans);
            }
            return ObjectId.Null;
        }

        //for internal use from GetLabelStyle - will recursively start to trace down the style chain
        static ObjectId getLabelStyle(LabelStyle ls, int level, string[] parts, Transaction trans)
        {
            // Matching is exact and case-sensitive against direct children only. For "A/B/C", the
            // call at level 1 finds B, then the call at level 2 finds C and returns its Id.
            var key = parts[level];
            for (int i = 0; i < ls.ChildrenCount; i++)
                using (var t = trans.GetObject(ls[i], OpenMode.ForRead, false) as LabelStyle)
                    if (t.Name.Equals(key))
                    {
                        if (parts.Length == level + 1) return t.Id;
                        else return (getLabelStyle(t, level + 1, parts, trans));
                    }
            return ObjectId.Null;
        }

        public static string GetCurrentLayer()
        {
            using (var trans = GetDrawingDatabase().TransactionManager.StartTransaction())
            using (var lyr = trans.GetObject(GetDrawingDatabase().Clayer, OpenMode.ForRead, false) as LayerTableRecord)
                return lyr.Name;
        }

        public static IEnumerable<string> AllLayerNamesInDrawing()
        {
            using (var trans = Application.DocumentManager.CurrentDocument.Database.TransactionManager.StartTransaction())
            using (var tbl = trans.GetObject(GetDrawingDatabase().LayerTableId, OpenMode.ForRead, false) as LayerTable)
            {
                List<string> lyrList = new List<string>();
                foreach (ObjectId id in tbl)
                {
                    using (var temp = trans.GetObject(id, OpenMode.ForRead) as LayerTableRecord)
                    {
                        // Names containing '|' are xref-dependent layers and are left out.
                        if (!temp.Name.Contains('|'))
                            lyrList.Add(temp.Name);
                    }
                }
                // The list is built and sorted inside the transaction, so no layer record is read
                // after the transaction is disposed.
                lyrList.Sort();
                return lyrList;
            }
        }
        public static string GetCurrentDrawingName()
        {
            using (var trans = GetDrawingDatabase().TransactionManager.StartTransaction())
            using (var lyr = trans.GetObject(GetDrawingDatabase().Clayer, OpenMode.ForRead, false) as LayerTableRecord)
                return lyr.Name;
        }
    }
}
