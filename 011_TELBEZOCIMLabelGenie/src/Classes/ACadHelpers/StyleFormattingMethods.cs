/*
 * Reads Civil 3D label styles and AutoCAD layers. Label styles are named by paths such as "A/B/C"
 * that join a style to its ancestors. GetAllLabelStyleNames walks down through children to build
 * these paths, GetFullName walks up through parents, and ParseLabelStyleName with findStyle turns
 * a path back into an ObjectId. The style methods work inside the caller's transaction, while the
 * layer methods start and dispose their own transaction on the current document's database.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.ACadHelpers
{
    internal static class StyleFormattingMethods
    {
        /// <summary>
        /// The AutoCAD document manager's current document.
        /// </summary>
        public static Autodesk.AutoCAD.ApplicationServices.Document document => Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
        /// <summary>
        /// The AutoCAD document manager's current database.
        /// </summary>
        public static Database CurrentDatabase => document.Database;

        /// <summary>
        /// Returns a list with the passed style's name and the names of all its descendants, each prefixed with its ancestors' names.
        /// The passed transaction must be active while the returned IEnumerable is being used.
        /// </summary>
        /// <param name="style">Style to get children from.</param>
        /// <returns>Attribute key list.</returns>
        public static IEnumerable<string> GetAllLabelStyleNames(Transaction transaction, LabelStyle style)
        {
            List<string> keys = new List<string>();
            keys.Add(style.Name);

            // Recurses into each child and prefixes its results with this style's name. For A with
            // child B, which has child C, the results are "A", "A/B", "A/B/C".
            for (int i = 0; i < style.ChildrenCount; i++)
            {
                using (LabelStyle child = transaction.GetObject<LabelStyle>(style[i], OpenMode.ForRead))
                {
                    foreach (string n in GetAllLabelStyleNames(transaction, child))
                        keys.Add(style.Name + '/' + n);
                }
            }

            return keys;
        }

        public static IEnumerable<string> GetAllLabelStyleNames(Transaction transaction, ObjectId styleID)
        {
            using (LabelStyle style = transaction.GetObject<LabelStyle>(styleID, OpenMode.ForRead))
            {
                string name = style.Name;

                return GetAllLabelStyleNames(transaction, style);
            }
        }

        public static string GetFullName(Transaction transaction, ObjectId styleID)
        {
            // A null id gives a null name instead of an error.
            if (styleID.IsNull) return null;

            using (LabelStyle style = transaction.GetObject<LabelStyle>(styleID, OpenMode.ForRead))
                return GetFullName(transaction, style);
        }

        public static string GetFullName(Transaction transaction, LabelStyle style)
        {
            ObjectId parentId;
            // Reading ParentLabelStyleId throws InvalidOperationException on a top-level style, so
            // the throw ends the upward walk. For C under B under A, the result builds to "A/B/C".
            try
            { parentId = style.ParentLabelStyleId; }
            catch (System.InvalidOperationException)
            { return style.Name; }

            using (LabelStyle parent = transaction.GetObject<LabelStyle>(parentId, OpenMode.ForRead))
                return GetFullName(transaction, parent) + '/' + style.Name;
        }

        public static ObjectId ParseLabelStyleName(Transaction trans, LabelStyleCollection styles, string styleName)
        {
            // A name without '/' is looked up directly in the collection. A name with '/' has its
            // first part looked up there and its remaining parts matched level by level among
            // children. Any miss returns ObjectId.Null.
            string[] parts = styleName.Split(new char[] { '/' });
            if (parts.Length < 2)
            {
                if (styles.Contains(styleName))
                    return styles[styleName];
                else
                    return ObjectId.Null;
            }
            ObjectId retStyle;
            if (styles.Contains(parts[0]))
            {
                ObjectId parentId = styles[parts[0]];
                if (parts.Length == 1)
                    return parentId;

                using (LabelStyle parent = trans.GetObject<LabelStyle>(parentId, OpenMode.ForRead))
                {
                    // Matching starts at index 1, because parts[0] has already been resolved from
                    // the collection.
                    retStyle = findStyle(parent, 1, ref trans, ref parts);
                }
            }
            else
                return ObjectId.Null;
            return retStyle;
        }

        private static ObjectId findStyle(LabelStyle parent, int index, ref Transaction trans, ref string[] parts)
        {
            string name = parts[index];
            // string.Equals here is ordinal and case-sensitive. Only the first child with a
            // matching name is followed. If the rest of the path fails below it, Null is returned
            // without trying any later siblings of the same name.
            for (int i = 0; i < parent.ChildrenCount; i++)
            {
                using (LabelStyle child = trans.GetObject<LabelStyle>(parent[i], OpenMode.ForRead))
                    if (child.Name.Equals(name))
                    {
                        // Once the last part of the path matches, that child's id is the result.
                        // Otherwise the search goes one level deeper.
                        if (parts.Length == index + 1)
                        {
                            return child.Id;
                        }
                        else
                            return findStyle(child, index + 1, ref trans, ref parts);
                    }
            }
            return ObjectId.Null;
        }

        public static string GetCurrentLayer()
        {
            // The read-only transaction is disposed without a commit. Nothing is written, so
            // nothing is lost.
            using (Transaction trans = CurrentDatabase.TransactionManager.StartTransaction())
            using (LayerTableRecord layer = trans.GetObject<LayerTableRecord>(CurrentDatabase.Clayer, OpenMode.ForRead))
                return layer.Name;
        }

        public static IEnumerable<string> GetAllLayers()
        {
            using (Transaction trans = Application.DocumentManager.CurrentDocument.Database.TransactionManager.StartTransaction())
            using (LayerTable layers = trans.GetObject<LayerTable>(CurrentDatabase.LayerTableId, OpenMode.ForRead))
            {
                List<string> strs = new List<string>();

                foreach (ObjectId i in layers)
                {
                    using (LayerTableRecord layer = trans.GetObject<LayerTableRecord>(i, OpenMode.ForRead))
                    {
                        // Names containing '|' are left out. AutoCAD uses that character in layers
                        // that come from external references.
                        if (!layer.Name.Contains('|'))
                            strs.Add(layer.Name);
                    }
                }

                // Sorts with the default string comparer, which is culture-sensitive.
                strs.Sort();
                return strs;
            }
        }

        /// <summary>
        /// The layer labels go on unless one is chosen: the current layer (Clayer).
        /// </summary>
        public static string GetLabelGenieLabelingLayerName()
        {
            using (Transaction trans = CurrentDatabase.TransactionManager.StartTransaction())
            using (LayerTableRecord layer = trans.GetObject<LayerTableRecord>(CurrentDatabase.Clayer, OpenMode.ForRead))
                return layer.Name;
        }
    }
}
