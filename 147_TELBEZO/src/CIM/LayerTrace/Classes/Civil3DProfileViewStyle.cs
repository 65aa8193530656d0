/*
 * Reads the profile, section and mass haul view styles of a Civil 3D drawing and records which
 * text styles their graph titles and axes use. It can then rewrite one of those styles so that
 * each matching text style reference points at a replacement. GetAllProfileViewStyles builds one
 * instance per style. To do so it uses the GetAxisStyles overloads to pick each kind's axes and
 * GetAxisTextStyles to read their title and tick text styles. SwapTextStyle reopens the stored
 * style for write, walks the same axes with the ReplaceTextStyle overloads and commits. Text style
 * properties that throw ArgumentException are skipped both when reading and when writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.CIM.LayerTrace.Forms;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    /// <summary>
    /// Wraps one profile, section or mass haul view style; the base class receives the style object
    /// and a type label of ProfileView, SectionView or MassHaulView.
    /// </summary>
    internal class Civil3DProfileViewStyle : Civil3DStyle
    {
        /// <summary>
        /// Text style names referenced by the graph title and axes, collected once at construction;
        /// SwapTextStyle does not update this list.
        /// </summary>
        internal List<String> textStyles;

        /// <summary>
        /// Private, so instances come only from GetAllProfileViewStyles; the list passed in is
        /// stored as the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Civil3DProfileViewStyle(StyleBase viewStyle, List<String> textStyle, String typeName = null) : base(viewStyle, typeName)
        {
            // There are multiple textStyle entities per profile view style
            // Each axis has a TitleStyle and MajorTickStyle at a minimum, with horizontal profile axes typically having a MinorTickStyle and HorizontalGeometryTickStyle as well
            this.textStyles = textStyle;
        }

        /// <summary>
        /// Walks the profile view, section view and mass haul view collections in that order inside
        /// one read transaction, so the result lists them in that order. Each list starts with the
        /// graph title text style, then the axis styles. That gives up to 1 + 4 axes × 3 + 2
        /// geometry ticks = 15 names for a profile view, 1 + 5 × 3 = 16 for a section view and 1 +
        /// 5 × 3 + 3 = 19 for a mass haul view, before Distinct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Civil3DProfileViewStyle> GetAllProfileViewStyles(Document acadDoc, CivilDocument civilDoc)
        {
            List<Civil3DProfileViewStyle> civilStyles = new List<Civil3DProfileViewStyle>();
            using (Transaction transaction = acadDoc.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId item in civilDoc.Styles.ProfileViewStyles)
                {
                    ProfileViewStyle dbObject = transaction.GetObject(item, OpenMode.ForRead) as ProfileViewStyle;
                    List<String> textStyles = new List<string>() { dbObject.GraphStyle.TitleStyle.TextStyle };
                    List<AxisStyle> horizontalAxesStyles, verticalAxesStyles;
                    GetAxisStyles(dbObject, out horizontalAxesStyles, out verticalAxesStyles);
                    // Vertical axes go first and horizontal second, because GetAxisTextStyles
                    // reads HorizontalGeometryTickStyle only from its second list.
                    textStyles.AddRange(GetAxisTextStyles(verticalAxesStyles, horizontalAxesStyles));
                    // Distinct collapses repeats, so a view whose title and axes all use one text
                    // style ends up with a single entry.
                    civilStyles.Add(new Civil3DProfileViewStyle(dbObject, textStyles.Distinct().ToList(), typeName: "ProfileView"));
                }
                foreach (ObjectId item in civilDoc.Styles.SectionViewStyles)
                {
                    SectionViewStyle dbObject = transaction.GetObject(item, OpenMode.ForRead) as SectionViewStyle;
                    List<String> textStyles = new List<string>() { dbObject.GraphStyle.TitleStyle.TextStyle };
                    List<AxisStyle> horizontalAxesStyles;
                    GetAxisStyles(dbObject, out horizontalAxesStyles);
                    // Only one list is passed, so the section view axes yield title, major and
                    // minor tick styles but no HorizontalGeometryTickStyle.
                    textStyles.AddRange(GetAxisTextStyles(horizontalAxesStyles));
                    civilStyles.Add(new Civil3DProfileViewStyle(dbObject, textStyles.Distinct().ToList(), typeName: "SectionView"));
                }
                foreach (ObjectId item in civilDoc.Styles.MassHaulViewStyles)
                {
                    MassHaulViewStyle dbObject = transaction.GetObject(item, OpenMode.ForRead) as MassHaulViewStyle;
                    List<String> textStyles = new List<string>() { dbObject.GraphStyle.TitleStyle.TextStyle };
                    List<AxisStyle> horizontalAxesStyles, verticalAxesStyles;
                    GetAxisStyles(dbObject, out horizontalAxesStyles, out verticalAxesStyles);
                    textStyles.AddRange(GetAxisTextStyles(verticalAxesStyles, horizontalAxesStyles));
                    civilStyles.Add(new Civil3DProfileViewStyle(dbObject, textStyles.Distinct().ToList(), typeName: "MassHaulView"));
                }
            }
            return civilStyles;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetAxisStyles(ProfileViewStyle viewStyle, out List<AxisStyle> horzAxesStyles, out List<AxisStyle> vertAxesStyles)
        {
            // The ProfileView supports switching X and Y in its display; this likely isn't needed but certianly doesn't hurt
            horzAxesStyles = new List<AxisStyle>() { viewStyle.BottomAxis, viewStyle.TopAxis };
            vertAxesStyles = new List<AxisStyle>() { viewStyle.LeftAxis, viewStyle.RightAxis };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetAxisStyles(SectionViewStyle viewStyle, out List<AxisStyle> horzAxesStyles)
        {
            // In addition to the "Top" and "Bottom" axes, the profile and sample line views also have "Center", "Left", and "Right" axes
            horzAxesStyles = new List<AxisStyle>() { viewStyle.BottomAxis, viewStyle.TopAxis, viewStyle.CenterAxis, viewStyle.LeftAxis, viewStyle.RightAxis };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetAxisStyles(MassHaulViewStyle viewStyle, out List<AxisStyle> horzAxesStyles, out List<AxisStyle> vertAxesStyles)
        {
            // The MassHaulView supports switching X and Y in its display; this likely isn't needed but certianly doesn't hurt
            horzAxesStyles = new List<AxisStyle>() { viewStyle.BottomAxis, viewStyle.TopAxis, viewStyle.MiddleAxis };
            vertAxesStyles = new List<AxisStyle>() { viewStyle.LeftAxis, viewStyle.RightAxis };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<String> GetAxisTextStyles(List<AxisStyle> axesStyles, List<AxisStyle> horizontalAxesStyles = null)
        {
            List<String> textStyles = new List<String>();

            // A null second list becomes empty so that both the concatenation and the second loop
            // still run when only one list is given.
            horizontalAxesStyles = horizontalAxesStyles ?? new List<AxisStyle>();
            // Extract the text styles from the axes
            foreach (AxisStyle axisStyle in axesStyles.Concat(horizontalAxesStyles))
            {
                AddTitleTextStyle(axisStyle.TitleStyle);
                AddTickTextStyle(axisStyle.MajorTickStyle);
                AddTickTextStyle(axisStyle.MinorTickStyle);
            }
            // Elevation axes do not have HorizontalGeometryTickStyle
            foreach (AxisStyle axisStyle in horizontalAxesStyles)
            {
                AddTickTextStyle(axisStyle.HorizontalGeometryTickStyle);
            }
            return textStyles;

            // Both local functions append to the enclosing textStyles list; a property that throws
            // ArgumentException adds nothing and the scan goes on.
            void AddTickTextStyle(AxisTickStyle tickStyle)
            {
                try { textStyles.Add(tickStyle.TextStyle); }
                catch (ArgumentException) { return; }
            }

            void AddTitleTextStyle(AxisTitleStyle titleStyle)
            {
                try { textStyles.Add(titleStyle.TextStyle); }
                catch (ArgumentException) { return; }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementStyle)
        {
            // A blank name on either record makes the call do nothing, before the document is even
            // locked.
            if (String.IsNullOrWhiteSpace(currentTextStyle.Name) || String.IsNullOrWhiteSpace(selectedReplacementStyle.Name))
            {
                return;
            }
            // The document stays locked for the whole write transaction.
            using (m_ACADDocument.LockDocument())
            {
                using (Transaction transaction = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    // The object's runtime type decides which axis set is walked below.
                    DBObject dbObject = transaction.GetObject(this.Id, OpenMode.ForWrite);
                    GraphTitleStyle graphTitleStyle;
                    List<AxisStyle> horzAxisStyles, vertAxisStyles;
                    if (dbObject as ProfileViewStyle != null)
                    {
                        ProfileViewStyle viewStyle = dbObject as ProfileViewStyle;
                        graphTitleStyle = viewStyle.GraphStyle.TitleStyle;
                        // The out arguments are given vertical first, so vertAxisStyles here holds
                        // the bottom and top axes and horzAxisStyles the left and right ones. The
                        // HorizontalGeometryTickStyle loop below therefore reaches the bottom and
                        // top axes, the same ones GetAxisTextStyles reads it from.
                        GetAxisStyles(viewStyle, out vertAxisStyles, out horzAxisStyles);
                    }
                    else if (dbObject as SectionViewStyle != null)
                    {
                        SectionViewStyle viewStyle = dbObject as SectionViewStyle;
                        graphTitleStyle = viewStyle.GraphStyle.TitleStyle;
                        GetAxisStyles(viewStyle, out horzAxisStyles);
                        // Left empty, so no HorizontalGeometryTickStyle is replaced on a section
                        // view, matching how its text styles were collected.
                        vertAxisStyles = new List<AxisStyle>();
                    }
                    else if (dbObject as MassHaulViewStyle != null)
                    {
                        MassHaulViewStyle viewStyle = dbObject as MassHaulViewStyle;
                        graphTitleStyle = viewStyle.GraphStyle.TitleStyle;
                        // Same vertical-first order as the profile branch, so vertAxisStyles holds
                        // the bottom, top and middle axes.
                        GetAxisStyles(viewStyle, out vertAxisStyles, out horzAxisStyles);
                    }
                    else
                    {
                        // Thrown inside the transaction, so it is disposed without Commit and
                        // nothing is written.
                        throw new InvalidOperationException("Invalid ProfileViewStyle found on entity.");
                    }

                    // An ArgumentException on the graph title is ignored and the axes are still
                    // processed.
                    try
                    {
                        // The match is an exact string comparison of names, so names differing
                        // only in case are left alone.
                        if (graphTitleStyle.TextStyle == currentTextStyle.Name)
                        {
                            graphTitleStyle.TextStyle = selectedReplacementStyle.Name;
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                    foreach (AxisStyle axisStyle in horzAxisStyles.Concat(vertAxisStyles))
                    {
                        ReplaceTextStyle(axisStyle.TitleStyle, currentTextStyle, selectedReplacementStyle);
                        ReplaceTextStyle(axisStyle.MajorTickStyle, currentTextStyle, selectedReplacementStyle);
                        ReplaceTextStyle(axisStyle.MinorTickStyle, currentTextStyle, selectedReplacementStyle);
                    }
                    // Covers the bottom and top axes of a profile view and the bottom, top and
                    // middle axes of a mass haul view.
                    foreach (AxisStyle axisStyle in vertAxisStyles)
                    {
                        ReplaceTextStyle(axisStyle.HorizontalGeometryTickStyle, currentTextStyle, selectedReplacementStyle);
                    }
                    // Commit comes after every replacement has been attempted; if an uncaught
                    // exception escapes earlier, the transaction is disposed uncommitted and its
                    // changes are dropped.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Replaces the tick's text style only when it currently equals the expected name; an
        /// ArgumentException from the get or set is swallowed and this tick is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReplaceTextStyle(AxisTickStyle tickStyle, TextStyleTableRecord expectedTextStyle, TextStyleTableRecord replacementTextStyle)
        {
            try
            {
                if (tickStyle.TextStyle == expectedTextStyle.Name)
                {
                    tickStyle.TextStyle = replacementTextStyle.Name;
                }
            }
            catch (ArgumentException)
            {
                return;
            }
        }

        /// <summary>
        /// Title counterpart of the tick overload, with the same exact-name match and the same
        /// ArgumentException handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReplaceTextStyle(AxisTitleStyle titleStyle, TextStyleTableRecord expectedTextStyle, TextStyleTableRecord replacementTextStyle)
        {
            try
            {
                if (titleStyle.TextStyle == expectedTextStyle.Name)
                {
                    titleStyle.TextStyle = replacementTextStyle.Name;
                }
            }
            catch (ArgumentException)
            {
                return;
            }
        }
    }
}
