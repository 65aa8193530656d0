/*
 * Reads Civil 3D styles, either from the active drawing or from another DWG file, into flat
 * StyleInfo rows, and writes edited rows back to the style objects found by their handle.
 * GetStyles and CompareDwg start a transaction in the shared static _ts and call
 * GetAllPointLabelStyles, which resets IndexCount and runs the category collectors in a fixed
 * order. The GetAll*Style readers open objects through _ts, so they work only while one of those
 * transactions is open. Every StyleInfo value is a string: booleans, numbers and enums are
 * rendered with ToString, and some numeric or digit-leading values get a leading apostrophe. The
 * three Set*Styles methods convert those strings back with Convert, assign only properties whose
 * value differs, and commit one transaction per call.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Models;
using System.Diagnostics;
using System.Reflection;

namespace TELBEZO.CIM.StyleManager.Helpers
{
    [Obfuscation( Exclude = true, ApplyToMembers = false )]
    partial class Civil3DApiCalling
    {
        #region Variables

        /// <summary>
        /// Transaction shared by the read path. GetStyles and CompareDwg assign it in their using
        /// blocks, and GetAllLabelStyle and GetAllTableStyle open objects through it, so those
        /// readers must run inside one of those blocks.
        /// </summary>
        static Transaction _ts = null;

        /// <summary>
        /// Public static option flags and texts. They keep their values for the life of the
        /// process, and no method here resets them.
        /// </summary>
        public static bool NameChecked = false;
        public static bool DescriptionChecked = false;
        public static bool CreatedByChecked = false;
        public static bool NameAddChecked = false;
        public static bool DescriptionAddChecked = false;
        public static bool CreatedByAddChecked = false;
        public static bool MatchCaseChecked = false;
        public static string TxtFindTextBox = null;
        public static string TxtAddText = null;
        public static string TxtReplaceTextBox = null;
        public static string TxtAddTextBox = null;
        public static string CmbAddTextCombo = null;
        public static string MatchByCmbBox = null;
        public static string ConfirmationMessage = null;
        /// <summary>
        /// Starts as CompareMode.Apply until something assigns another mode.
        /// </summary>
        public static CompareMode SelectedCompareMode = CompareMode.Apply;
        public static string CellValue = null;
        public static List<string> LayersList = null;
        public static List<string> TextStyleList = null;
        /// <summary>
        /// Captured once, when the class is first initialized, so it stays the document that was
        /// active at that moment. The methods below query MdiActiveDocument again on each call
        /// instead.
        /// </summary>
        internal static Document Doc = Application.DocumentManager.MdiActiveDocument;
        /// <summary>
        /// Taken from that same Doc at the same moment, so it does not follow later document
        /// switches either.
        /// </summary>
        internal static Database Db = Doc.Database;
        public static ActionEnum ActionEnum;
        public static ActionEnumAddSection ActionEnumAddSection;
        /// <summary>
        /// Running row number shared by all collectors. GetAllPointLabelStyles sets it to 0 and
        /// each row pre-increments it, so the first row gets IndexNo 1, the second 2, and so on in
        /// collection order.
        /// </summary>
        public static int IndexCount = 0;
        #endregion


        internal static List<StyleInfo> StyleInfos = null;
        /// <summary>
        /// Reads every style of the active drawing. It also calls LayersToList and TextStyleToList
        /// on the same database while the transaction is open. The transaction is never committed,
        /// so disposing it aborts it and nothing is written.
        /// </summary>
        internal static List<StyleInfo> GetStyles()
        {
            var allStyles = new List<StyleInfo>();
            // Looks up the database of the document that is active at call time rather than using
            // the cached Db field.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            using ( _ts = db.TransactionManager.StartTransaction() )
            {
                // CivilApplication.ActiveDocument gives the Civil document for that drawing. Rows
                // are appended to allStyles.
                GetAllPointLabelStyles( CivilApplication.ActiveDocument, allStyles );
                LayersToList( db );
                TextStyleToList( db );
            }
            _ts.Dispose();
            return allStyles;
        }

        /// <summary>
        /// Loads another drawing into a side database that has no document window, then collects
        /// its styles the same way as GetStyles. It never throws. On a failure it logs the error
        /// and returns the list as built so far, which may be empty. GetAllPointLabelStyles catches
        /// its own errors, so anything that reaches this catch comes from opening the file or
        /// starting the transaction.
        /// </summary>
        public static List<StyleInfo> CompareDwg( string DwgURL )
        {
            var allStyles = new List<StyleInfo>();
            try
            {
                // Database(false, true) creates an empty database that is not tied to a document
                // and is meant to be filled by ReadDwgFile. The using block disposes it, with the
                // file, after reading.
                using ( Database db = new Database( false, true ) )
                {
                    // OpenForReadAndAllShare opens the file read-only and lets others keep it
                    // open. The null argument means no password is given.
                    db.ReadDwgFile( DwgURL, FileOpenMode.OpenForReadAndAllShare, false, null );

                    using ( _ts = db.TransactionManager.StartTransaction() )
                    {
                        // Wraps the side database as a Civil document so the same collectors work
                        // on it. This also resets IndexCount, the counter used by the
                        // active-drawing read.
                        GetAllPointLabelStyles( CivilDocument.GetCivilDocument( db ), allStyles );
                    }
                }
            }
            catch ( System.Exception Ex )
            {
                // Logs the exception message with the file path. The caller cannot tell a failed
                // read from a drawing with no styles.
                Commands.CivilAddIn.FileLogger.Log( Ex.Message, $"Compare dwg file error on:{DwgURL}" );
            }
            return allStyles;
        }

        #region Edit style and Label Styles

        /// <summary>
        /// Id is the decimal handle string that the readers store in StyleInfo.Id, for example
        /// "255". Convert.ToInt64 turns it back into a Handle, and GetObjectId resolves it in the
        /// database that is active now. The method opens the style for write, assigns the changed
        /// fields and commits. Any exception is logged and rethrown, and because the transaction
        /// was not committed, every change made in this call is rolled back.
        /// </summary>
        internal static void SetAllStyleBaseStyles( string Id, string Name, string Description, string CreatedBy )
        {
            try
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using ( Transaction ts = db.TransactionManager.StartTransaction() )
                {
                    // Writes the resolved ObjectId to the trace output before the style is opened.
                    Trace.WriteLine( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ) );
                    // The as-cast yields null if the handle refers to something that is not a
                    // StyleBase. The next access then throws, and that exception is logged and
                    // rethrown.
                    var style = ts.GetObject( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ), OpenMode.ForWrite ) as StyleBase;
                    // Each property is compared before it is assigned, so unchanged values are not
                    // written.
                    if ( style.Name != Name )
                        style.Name = Name;
                    if ( style.Description != Description )
                        style.Description = Description;
                    if ( style.CreateBy != CreatedBy )
                        style.CreateBy = CreatedBy;
                    // Commits only after every assignment has succeeded. An earlier failure leaves
                    // the style as it was.
                    ts.Commit();
                }
            }
            catch ( System.Exception Ex )
            {
                Commands.CivilAddIn.FileLogger?.Log( Ex.Message, $"Edit style error on:{Id}" );
                throw;
            }
        }

        /// <summary>
        /// Uses the same handle lookup and rethrow pattern as SetAllStyleBaseStyles, extended to
        /// label visibility, text style, layer and plan readability. Boolean strings must be "True"
        /// or "False" in any letter case, which matches what bool.ToString produced in
        /// GetAllLabelStyle. Any other text throws FormatException, which is logged and rethrown.
        /// </summary>
        internal static void SetAllLabelStyleStyles( string Id, string Name, string Description, string CreatedBy, string LabelVisibility, string TextStyle, string Layer, string OrientationReference, string ForcedInsertion, string ForceInsideCurve, string PlanReadable, string ReadabilityBias, string FlipAnchorswithText )
        {
            try
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using ( Transaction ts = db.TransactionManager.StartTransaction() )
                {
                    Trace.WriteLine( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ) );
                    var style = ts.GetObject( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ), OpenMode.ForWrite ) as LabelStyle;
                    if ( style.Name != Name )
                        style.Name = Name;
                    if ( style.Description != Description )
                        style.Description = Description;
                    if ( style.CreateBy != CreatedBy )
                        style.CreateBy = CreatedBy;
                    if ( style.Properties.Label.Visibility.Value != Convert.ToBoolean( LabelVisibility ) )
                        style.Properties.Label.Visibility.Value = Convert.ToBoolean( LabelVisibility );
                    if ( style.Properties.Label.TextStyle.Value != TextStyle )
                        style.Properties.Label.TextStyle.Value = TextStyle;
                    // Assigns Layer exactly as given. GetAllLabelStyle prefixes digit-leading
                    // names with an apostrophe, so such a name has to arrive without the
                    // apostrophe to match the real layer.
                    if ( style.Properties.Label.Layer.Value != Layer )
                        style.Properties.Label.Layer.Value = Layer;
                    if ( style.Properties.PlanReadability.PlanReadable.Value != Convert.ToBoolean( PlanReadable ) )
                        style.Properties.PlanReadability.PlanReadable.Value = Convert.ToBoolean( PlanReadable );
                    if ( style.Properties.PlanReadability.PlanReadableBias.Value != Convert.ToDouble( ReadabilityBias ) )
                        style.Properties.PlanReadability.PlanReadableBias.Value = Convert.ToDouble( ReadabilityBias );
                    if ( style.Properties.PlanReadability.FlipAnchorsWithText.Value != Convert.ToBoolean( FlipAnchorswithText ) )
                        style.Properties.PlanReadability.FlipAnchorsWithText.Value = Convert.ToBoolean( FlipAnchorswithText );
                    ts.Commit();
                }
            }
            catch ( System.Exception Ex )
            {
                Commands.CivilAddIn.FileLogger?.Log( Ex.Message, $"Edit style error on:{Id}" );
                throw;
            }
        }

        #endregion

        #region Edit Table style

        /// <summary>
        /// Uses the same lookup, compare-then-assign and rethrow pattern for a table style. Text
        /// heights are parsed as doubles and the sort column as an int. A null or empty text-style
        /// name leaves that style untouched. Sortorder is matched case-sensitively against
        /// "Ascending" and "Descending", and any other value leaves the sort order as it was.
        /// </summary>
        internal static void SetAllTableStyleStyles( string Id, string Name, string Description, string CreatedBy, string WrapText, string Maintainvieworientation, string Repeattitleinsplittables, string Repeatcolumnheadersinsplittables, string Transposetable, string Textheighttitle, string Techheightheader, string Textheightdata, string Textstyletitle, string Textstyleheader, string Textstyledata, string Sortdata, string Sortcolumn, string Sortorder )
        {
            try
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using ( Transaction ts = db.TransactionManager.StartTransaction() )
                {
                    Trace.WriteLine( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ) );
                    var style = ts.GetObject( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ), OpenMode.ForWrite ) as TableStyle;
                    if ( style.Name != Name )
                        style.Name = Name;
                    if ( style.Description != Description )
                        style.Description = Description;
                    if ( style.CreateBy != CreatedBy )
                        style.CreateBy = CreatedBy;
                    if ( style.EnableWordWrapping != Convert.ToBoolean( WrapText ) )
                        style.EnableWordWrapping = Convert.ToBoolean( WrapText );
                    if ( style.MaintainViewOrientation != Convert.ToBoolean( Maintainvieworientation ) )
                        style.MaintainViewOrientation = Convert.ToBoolean( Maintainvieworientation );
                    if ( style.RepeatTitleInSplitTables != Convert.ToBoolean( Repeattitleinsplittables ) )
                        style.RepeatTitleInSplitTables = Convert.ToBoolean( Repeattitleinsplittables );
                    if ( style.RepeatHeaderInSplitTables != Convert.ToBoolean( Repeatcolumnheadersinsplittables ) )
                        style.RepeatHeaderInSplitTables = Convert.ToBoolean( Repeatcolumnheadersinsplittables );
                    // The three text heights are stored by GetAllTableStyle with a leading
                    // apostrophe, so they must reach this method as plain numbers to parse.
                    if ( style.TitleTextHeight != Convert.ToDouble( Textheighttitle ) )
                        style.TitleTextHeight = Convert.ToDouble( Textheighttitle );
                    if ( style.HeaderTextHeight != Convert.ToDouble( Techheightheader ) )
                        style.HeaderTextHeight = Convert.ToDouble( Techheightheader );
                    if ( style.DataTextHeight != Convert.ToDouble( Textheightdata ) )
                        style.DataTextHeight = Convert.ToDouble( Textheightdata );

                    // If reading or writing TitleTextStyle through the managed property throws,
                    // the catch opens the same style again by its handle and sets the property on
                    // its AcadObject through dynamic dispatch. The fallback has no try of its own,
                    // so a failure there reaches the outer catch and aborts the whole edit.
                    try
                    {
                        if ( !string.IsNullOrEmpty(Textstyletitle) && style.TitleTextStyle != Textstyletitle )
                            style.TitleTextStyle = Textstyletitle;
                    }
                    catch
                    {
                        dynamic acadObject = (ts.GetObject( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ), OpenMode.ForWrite ) as TableStyle).AcadObject;
                        SetTitleTextStyle( acadObject, Textstyletitle );
                    }

                    // Same fallback as the title style, applied to the header text style.
                    try
                    {
                        if ( !string.IsNullOrEmpty(Textstyleheader) && style.HeaderTextStyle != Textstyleheader )
                            style.HeaderTextStyle = Textstyleheader;
                    }
                    catch
                    {
                        dynamic acadObject = (ts.GetObject( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ), OpenMode.ForWrite ) as TableStyle).AcadObject;
                        SetHeaderTextStyle( acadObject, Textstyleheader );
                    }

                    // Same fallback again, for the data rows' text style.
                    try
                    {
                        if ( !string.IsNullOrEmpty(Textstyledata) && style.DataTextStyle != Textstyledata )
                            style.DataTextStyle = Textstyledata;
                    }
                    catch
                    {
                        dynamic acadObject = (ts.GetObject( db.GetObjectId( false, new Handle( Convert.ToInt64( Id ) ), 0 ), OpenMode.ForWrite ) as TableStyle).AcadObject;
                        SetDataTextStyle( acadObject, Textstyledata );
                    }

                    // SortData takes a "True" or "False" string. SortingColumn is parsed by
                    // Convert.ToInt32, so "2" becomes column 2 and a non-numeric string throws.
                    if ( style.SortData != Convert.ToBoolean( Sortdata ) )
                        style.SortData = Convert.ToBoolean( Sortdata );
                    if ( style.SortingColumn != Convert.ToInt32( Sortcolumn ) )
                        style.SortingColumn = Convert.ToInt32( Sortcolumn );
                    // The two strings are the names that TableSortingOrderType.ToString gives,
                    // which GetAllTableStyle stores in Sortorder, so a row read earlier can be
                    // written back unchanged.
                    if ( Sortorder == "Ascending" )
                    {
                        if ( style.SortingOrder != TableSortingOrderType.Ascending )
                            style.SortingOrder = TableSortingOrderType.Ascending;
                    }
                    else if ( Sortorder == "Descending" )
                    {
                        if ( style.SortingOrder != TableSortingOrderType.Descending )
                            style.SortingOrder = TableSortingOrderType.Descending;
                    }
                    ts.Commit();
                }
            }
            catch ( System.Exception Ex )
            {
                Commands.CivilAddIn.FileLogger?.Log( Ex.Message, $"Edit style error on:{Id}" );
                throw;
            }
        }

        /// <summary>
        /// Sets TitleTextStyle by late binding, so the property is resolved at run time on whatever
        /// object AcadObject returned. A missing property or a rejected value throws to the caller.
        /// </summary>
        [Obfuscation( Exclude = true, ApplyToMembers = true )]
        static void SetTitleTextStyle( dynamic dyanmicStyleObject, string titleTextStyle )
        {
            dyanmicStyleObject.TitleTextStyle = titleTextStyle;
        }
        /// <summary>
        /// Same late-bound assignment for HeaderTextStyle.
        /// </summary>
        [Obfuscation( Exclude = true, ApplyToMembers = true )]
        static void SetHeaderTextStyle( dynamic dyanmicStyleObject, string headerTextStyle )
        {
            dyanmicStyleObject.HeaderTextStyle = headerTextStyle;
        }
        /// <summary>
        /// Same late-bound assignment for DataTextStyle.
        /// </summary>
        [Obfuscation( Exclude = true, ApplyToMembers = true )]
        static void SetDataTextStyle( dynamic dyanmicStyleObject, string dataTextStyle )
        {
            dyanmicStyleObject.DataTextStyle = dataTextStyle;
        }
        #endregion

        #region Get Style

        /// <summary>
        /// Builds a row for a plain StyleBase. Only the general fields are filled; every label and
        /// table field is an empty string, and TypeDataId is "1". A null style adds nothing. Any
        /// exception is swallowed, so a style that cannot be read drops only its own row.
        /// </summary>
        static void GetAllObjectStyle( StyleBase oStyleBase, ObjectId id, List<StyleInfo> styleList, string oCategoryName, string oStyleName, string oCategoryPath )
        {
            try
            {
                if ( oStyleBase != null )
                {
                    // CategoryName keeps the text before the first '.', so "Point.Styles" becomes
                    // "Point"; a name without a '.' makes Substring throw and the row is skipped.
                    // DateModified is parsed with Commands.baseCulture and shown as "dd-MMM-yyyy
                    // HH:mm". Type is the runtime type name without the Styles namespace prefix,
                    // so "Autodesk.Civil.DatabaseServices.Styles.PointStyle" becomes "PointStyle".
                    // Id is the decimal handle value and HandleId is "H-" plus the hex handle
                    // text, so handle 255 gives Id "255" and HandleId "H-FF".
                    var styleInfo = new StyleInfo()
                    {
                        CategoryName = oCategoryName.Substring( 0, oCategoryName.IndexOf( '.' ) ),
                        StyleName = oStyleName,
                        Name = oStyleBase.Name,
                        DateModified = Convert.ToDateTime( oStyleBase.DateModified, Commands.baseCulture ).ToString( "dd-MMM-yyyy HH:mm" ),
                        CreatedBy = oStyleBase.CreateBy,
                        Description = oStyleBase.Description,
                        LabelVisibility = "",
                        TextStyle = "",
                        Layer = "",
                        OrientationReference = "",
                        ForcedInsertion = "",
                        ForceInsideCurve = "",
                        PlanReadable = "",
                        ReadabilityBias = "",
                        FlipAnchorswithText = "",
                        WrapText = "",
                        Maintainvieworientation = "",
                        Repeattitleinsplittables = "",
                        Repeatcolumnheadersinsplittables = "",
                        Transposetable = "",
                        Textheighttitle = "",
                        Techheightheader = "",
                        Textheightdata = "",
                        Textstyletitle = "",
                        Textstyleheader = "",
                        Textstyledata = "",
                        Sortdata = "",
                        Sortcolumn = "",
                        Sortorder = "",
                        Type = oStyleBase.GetType().ToString().Trim().Replace( "Autodesk.Civil.DatabaseServices.Styles.", "" ).Trim(),
                        Id = id.Handle.Value.ToString(),
                        EditName = "",
                        TypeDataId = "1",
                        HandleId = "H-" + oStyleBase.Handle.ToString(),
                        HighlightId = "",
                        CategoryPath = oCategoryPath,
                        IndexNo = ++IndexCount,
                        CategoryFilter = oStyleName,
                    };

                    if ( oStyleBase.Name != null || oStyleBase.Name != "" )
                        styleList.Add( styleInfo );
                }
            }
            catch ( System.Exception )
            {
            }
        }
        /// <summary>
        /// Opens a label style through _ts and builds a row with TypeDataId "2". The three behavior
        /// values are read only when their flags are set and are otherwise left as empty strings.
        /// The method then recurses into the child styles depth-first, so each parent row is
        /// followed by its children in index order. Because the recursion sits inside the same try,
        /// a failure on a parent also skips all of its children.
        /// </summary>
        static void GetAllLabelStyle( ObjectId id, List<StyleInfo> styleList, string oCategoryName, string oStyleName, bool IsOrientationReference, bool IsForcedInsertion, bool IsForceInsideCurve, string oCategoryPath )
        {
            try
            {
                // The as-cast gives null for an object that is not a LabelStyle. The following
                // property access then throws, and the catch drops the row.
                LabelStyle oLabelStyle = _ts.GetObject( id, OpenMode.ForRead ) as LabelStyle;
                string orientation = "";
                if ( IsOrientationReference )
                    orientation = oLabelStyle.Properties.Behavior.OrientationReference.Value.ToString();

                string Insertion = "";
                if ( IsForcedInsertion )
                    Insertion = oLabelStyle.Properties.Behavior.InsertOption.Value.ToString();

                string InsideCurve = "";
                if ( IsForceInsideCurve )
                    InsideCurve = oLabelStyle.Properties.Behavior.InsideCurveOption.Value.ToString();
                string Layer = oLabelStyle.Properties.Label.Layer.Value;
                // A layer name that starts with a digit gets a leading apostrophe, so "0" becomes
                // "'0". Blank names and names that start with any other character are kept as they
                // are.
                if ( !string.IsNullOrWhiteSpace(Layer) && char.IsDigit(Layer, 0)) { Layer = "'" + Layer; }
                // ReadabilityBias is always stored with a leading apostrophe, so a bias of 110
                // becomes "'110". The label visibility and flip values are stored as "True" or
                // "False".
                var styleInfo = new StyleInfo()
                {
                    CategoryName = oCategoryName.Substring( 0, oCategoryName.IndexOf( '.' ) ),
                    StyleName = oStyleName,
                    Name = oLabelStyle.Name,
                    DateModified = Convert.ToDateTime( oLabelStyle.DateModified, Commands.baseCulture ).ToString( "dd-MMM-yyyy HH:mm" ),
                    CreatedBy = oLabelStyle.CreateBy,
                    Description = oLabelStyle.Description,
                    LabelVisibility = oLabelStyle.Properties.Label.Visibility.Value.ToString(),
                    TextStyle = oLabelStyle.Properties.Label.TextStyle.Value.ToString(),
                    Layer = Layer,
                    OrientationReference = orientation.ToString(),
                    ForcedInsertion = Insertion,
                    ForceInsideCurve = InsideCurve,
                    PlanReadable = oLabelStyle.Properties.PlanReadability.PlanReadable.Value.ToString(),
                    ReadabilityBias = "'" + oLabelStyle.Properties.PlanReadability.PlanReadableBias.Value.ToString(),
                    FlipAnchorswithText = oLabelStyle.Properties.PlanReadability.FlipAnchorsWithText.Value.ToString(),
                    WrapText = "",
                    Maintainvieworientation = "",
                    Repeattitleinsplittables = "",
                    Repeatcolumnheadersinsplittables = "",
                    Transposetable = "",
                    Textheighttitle = "",
                    Techheightheader = "",
                    Textheightdata = "",
                    Textstyletitle = "",
                    Textstyleheader = "",
                    Textstyledata = "",
                    Sortdata = "",
                    Sortcolumn = "",
                    Sortorder = "",
                    Type = oLabelStyle.GetType().ToString().Trim().Replace( "Autodesk.Civil.DatabaseServices.Styles.", "" ).Trim(),
                    Id = id.Handle.Value.ToString(),
                    EditName = "",
                    TypeDataId = "2",
                    HandleId = "H-" + oLabelStyle.Handle.ToString(),
                    HighlightId = "",
                    CategoryPath = oCategoryPath,
                    IndexNo = ++IndexCount,
                    CategoryFilter = oStyleName,
                };

                if ( oLabelStyle.Name != null || oLabelStyle.Name != "" )
                    styleList.Add( styleInfo );

                // get child
                if ( oLabelStyle.ChildrenCount > 0 )
                {
                    // Child styles read orientation and insertion only where the parent did, and
                    // always skip the inside-curve option. Each level adds "/Child" to the path, so a
                    // grandchild gets ".../Child/Child".
                    for ( int i = 0; i < oLabelStyle.ChildrenCount; i++ )
                    {
                        // oLabelStyle[i] gives the child's ObjectId. Children receive the parent's
                        // category and style names, so they share its CategoryName and
                        // CategoryFilter and differ only in CategoryPath.
                        GetAllLabelStyle( oLabelStyle[i], styleList, oCategoryName, oStyleName, IsOrientationReference, IsForcedInsertion, false, $"{oCategoryPath}/Child" );
                    }
                }
            }
            catch ( System.Exception )
            {
            }
        }
        /// <summary>
        /// Opens a table style through _ts and builds a row with TypeDataId "3". The three flags
        /// decide whether the view-orientation and split-table values are read or left empty. Text
        /// heights are stored with a leading apostrophe, and Sortorder holds the enum name that
        /// SetAllTableStyleStyles matches. A failure before the row is added drops it.
        /// </summary>
        static void GetAllTableStyle( ObjectId id, List<StyleInfo> styleList, string oCategoryName, string oStyleName, string oCategoryPath, bool bMaintainvieworientation, bool bRepeattitleinsplittables, bool bRepeatcolumnheadersinsplittables )
        {
            try
            {
                TableStyle oTableStyle = _ts.GetObject( id, OpenMode.ForRead ) as TableStyle;
                // Hex handle text, used only in the trace line below.
                string handleID = oTableStyle.Handle.ToString();

                string maintainvieworientation = "";
                if ( bMaintainvieworientation )
                    maintainvieworientation = oTableStyle.MaintainViewOrientation.ToString();
                string Repeattitleinsplittables = "";
                if ( bRepeattitleinsplittables )
                    Repeattitleinsplittables = oTableStyle.RepeatTitleInSplitTables.ToString();
                string Repeatcolumnheadersinsplittables = "";
                if ( bRepeatcolumnheadersinsplittables )
                    Repeatcolumnheadersinsplittables = oTableStyle.RepeatHeaderInSplitTables.ToString();

                var styleInfo = new StyleInfo()
                {
                    CategoryName = oCategoryName.Substring( 0, oCategoryName.IndexOf( '.' ) ),
                    StyleName = oStyleName,
                    Name = oTableStyle.Name,
                    DateModified = Convert.ToDateTime( oTableStyle.DateModified, Commands.baseCulture ).ToString( "dd-MMM-yyyy HH:mm" ),
                    CreatedBy = oTableStyle.CreateBy,
                    Description = oTableStyle.Description,
                    LabelVisibility = "",
                    TextStyle = "",
                    Layer = "",
                    OrientationReference = "",
                    ForcedInsertion = "",
                    ForceInsideCurve = "",
                    PlanReadable = "",
                    ReadabilityBias = "",
                    FlipAnchorswithText = "",
                    WrapText = oTableStyle.EnableWordWrapping.ToString(),
                    Maintainvieworientation = maintainvieworientation,
                    Repeattitleinsplittables = Repeattitleinsplittables,
                    Repeatcolumnheadersinsplittables = Repeatcolumnheadersinsplittables,
                    Transposetable = "",
                    Textheighttitle = "'" + oTableStyle.TitleTextHeight.ToString(),
                    Techheightheader = "'" + oTableStyle.HeaderTextHeight.ToString(),
                    Textheightdata = "'" + oTableStyle.DataTextHeight.ToString(),
                    Sortdata = oTableStyle.SortData.ToString(),
                    Sortcolumn = oTableStyle.SortingColumn.ToString(),
                    Sortorder = oTableStyle.SortingOrder.ToString(),
                    Type = oTableStyle.GetType().ToString().Trim().Replace( "Autodesk.Civil.DatabaseServices.Styles.", "" ).Trim(),
                    Id = id.Handle.Value.ToString(),
                    EditName = "",
                    TypeDataId = "3",
                    HandleId = "H-" + oTableStyle.Handle.ToString(),
                    HighlightId = "",
                    CategoryPath = oCategoryPath,
                    IndexNo = ++IndexCount,
                    CategoryFilter = oStyleName,
                };

                // Each text-style property is read in its own try. One that throws leaves its
                // field as "", and the row is still added.
                try
                {
                    styleInfo.Textstyletitle = oTableStyle.TitleTextStyle;
                }
                catch
                {
                }
                try
                {
                    styleInfo.Textstyleheader = oTableStyle.HeaderTextStyle;
                }
                catch
                {
                }
                try
                {
                    styleInfo.Textstyledata = oTableStyle.DataTextStyle;
                }
                catch
                {
                }

                // Traces the hex and decimal forms of the same handle side by side.
                Trace.WriteLine( handleID + "    " + id.Handle.Value.ToString() );
                if ( oTableStyle.Name != null || oTableStyle.Name != "" )
                    styleList.Add( styleInfo );
            }
            catch ( System.Exception )
            {
            }
        }

        /// <summary>
        /// Resets the row counter and then runs the per-category collectors in this fixed order,
        /// each appending to styleList. The order of rows and their IndexNo values therefore
        /// follows this sequence. The trace lines mark where each category starts and ends. An
        /// exception that escapes one collector skips all the categories after it, is swallowed
        /// here, and leaves the caller with a partial list.
        /// </summary>
        static void GetAllPointLabelStyles( CivilDocument civilDoc, List<StyleInfo> styleList )
        {
            try
            {
                // Resetting the counter makes every full read number its rows from 1. Reading
                // another drawing with CompareDwg restarts the same shared counter.
                IndexCount = 0;
                Trace.WriteLine( "-------General------------" );
                // General runs first, so its rows get the lowest IndexNo values.
                General( civilDoc, styleList );
                Trace.WriteLine( "-------Point------------" );
                Point( civilDoc, styleList );
                Trace.WriteLine( "-------Point End------------" );
                Trace.WriteLine( "-------Surface------------" );
                Surface( civilDoc, styleList );
                Trace.WriteLine( "-------Surface End------------" );
                Trace.WriteLine( "-------Parcel------------" );
                Parcel( civilDoc, styleList );
                Trace.WriteLine( "-------Parcel End------------" );
                Trace.WriteLine( "-------Grading------------" );
                Grading( civilDoc, styleList );
                Trace.WriteLine( "-------Grading End------------" );
                Trace.WriteLine( "-------Alignment------------" );
                Alignment( civilDoc, styleList );
                Trace.WriteLine( "-------Alignment End------------" );
                Trace.WriteLine( "-------Profile------------" );
                Profile( civilDoc, styleList );
                Trace.WriteLine( "-------Profile End------------" );
                Trace.WriteLine( "-------Profile View------------" );
                ProfileView( civilDoc, styleList );
                Trace.WriteLine( "-------Profile View End------------" );
                Trace.WriteLine( "-------Superelevation View------------" );
                SuperelevationView( civilDoc, styleList );
                Trace.WriteLine( "-------Superelevation View End------------" );
                Trace.WriteLine( "-------Cant View ------------" );
                CantView( civilDoc, styleList );
                Trace.WriteLine( "-------Cant View End------------" );
                Trace.WriteLine( "-------Sample Line ------------" );
                SampleLine( civilDoc, styleList );
                Trace.WriteLine( "-------Sample Line End------------" );
                Trace.WriteLine( "-------Section ------------" );
                Section( civilDoc, styleList );
                Trace.WriteLine( "-------Section End------------" );
                Trace.WriteLine( "-------Section View ------------" );
                SectionView( civilDoc, styleList );
                Trace.WriteLine( "-------Section View End------------" );
                Trace.WriteLine( "-------Mass Haul Line------------" );
                MassHaulLine( civilDoc, styleList );
                Trace.WriteLine( "-------Mass Haul Line End------------" );
                Trace.WriteLine( "-------Mass Haul View------------" );
                MassHaulView( civilDoc, styleList );
                Trace.WriteLine( "-------Mass Haul View End------------" );
                Trace.WriteLine( "-------Catchment------------" );
                Catchment( civilDoc, styleList );
                Trace.WriteLine( "-------Catchment  End------------" );
                Trace.WriteLine( "-------Pipe Network------------" );
                PipeNetwork( civilDoc, styleList );
                Trace.WriteLine( "-------Pipe Network End------------" );
                Trace.WriteLine( "-------Pipe------------" );
                Pipe( civilDoc, styleList );
                Trace.WriteLine( "-------Pipe  End------------" );
                Trace.WriteLine( "-------Structure------------" );
                Structure( civilDoc, styleList );
                Trace.WriteLine( "-------Structure  End------------" );
                Trace.WriteLine( "-------Appurtenance------------" );
                Appurtenance( civilDoc, styleList );
                Trace.WriteLine( "-------Appurtenance  End------------" );
                Trace.WriteLine( "-------Fitting------------" );
                Fitting( civilDoc, styleList );
                Trace.WriteLine( "-------Fitting End------------" );
                Trace.WriteLine( "-------PressureNetwork------------" );
                PressureNetwork( civilDoc, styleList );
                Trace.WriteLine( "-------PressureNetwork end------------" );
                Trace.WriteLine( "-------PressurePipe------------" );
                PressurePipe( civilDoc, styleList );
                Trace.WriteLine( "-------PressurePipe End------------" );
                Trace.WriteLine( "-------Corridor------------" );
                Corridor( civilDoc, styleList );
                Trace.WriteLine( "-------Corridor End------------" );
                Trace.WriteLine( "-------Intersection------------" );
                Intersection( civilDoc, styleList );
                Trace.WriteLine( "-------Intersection  End------------" );
                Trace.WriteLine( "-------Assembly------------" );
                Assembly( civilDoc, styleList );
                Trace.WriteLine( "-------Assembly End------------" );
                Trace.WriteLine( "-------Quantity Takeoff------------" );
                QuantityTakeoff( civilDoc, styleList );
                Trace.WriteLine( "-------Quantity Takeoff End------------" );
                Trace.WriteLine( "-------Survey------------" );
                Survey( civilDoc, styleList );
                Trace.WriteLine( "-------Survey End------------" );
                Trace.WriteLine( "-------View Frame------------" );
                ViewFrame( civilDoc, styleList );
                Trace.WriteLine( "-------View Frame End------------" );
                Trace.WriteLine( "-------Match Line------------" );
                MatchLine( civilDoc, styleList );
                Trace.WriteLine( "-------Match Line End------------" );
                Trace.WriteLine( "-------Building Site------------" );
                // This is the last collector. When it returns without throwing, styleList holds
                // every category in the order above.
                BuildingSite( civilDoc, styleList );
                Trace.WriteLine( "-------Building Site End------------" );
            }
            catch ( System.Exception )
            {
            }
        }

        #endregion
    }
}
