/*
 * Builds a fixed tree of style categories as a flat ObservableCollection, with one
 * StyleCategoryType per node, and returns it from a single static factory. Each row records its
 * own position in Index and its depth in Level. It also holds its immediate parent's bare name in
 * ParentName, the slash-terminated chain of ancestor names in FullPath, and a
 * StyleSubCategoryGroup that tags it as object, label, table or none. Rows are appended
 * depth-first: every parent comes directly before its subtree, and the whole subtree ends before
 * the parent's next sibling starts. No state is kept between calls, so every call builds fresh
 * objects.
 */
using System.Collections.ObjectModel;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;

namespace TELBEZO.CIM.StyleManager.Data
{
    /// <summary>
    /// The class has no fields and no instance members; its one member is static and is called
    /// without creating an instance. The class itself is not static, so it can still be
    /// instantiated, but an instance adds nothing.
    /// </summary>
    public class CategoryData
    {
        /// <summary>
        /// Returns 204 rows with Index running from 0 to 203. Each call allocates a new collection
        /// and new row objects, so a caller can add, remove or edit rows in its own result without
        /// touching another caller's result. Because the collection is not visible outside until it
        /// is returned, no CollectionChanged subscriber can see the rows being added here; only
        /// changes made after the return raise events for listeners.
        /// </summary>
        public static ObservableCollection<StyleCategoryType> GetAllCategories()
        {
            // The collection must start empty so that Count, read inside each initializer below,
            // equals the zero-based slot the new row is about to occupy.
            var categories = new ObservableCollection<StyleCategoryType>();
            // Index = categories.Count is evaluated while the object initializer runs, before Add
            // is called, so the first row gets 0, the next gets 1, and so on. Inserting, deleting
            // or reordering any row renumbers every row after it, and saved Index values would
            // then point at different categories. Roots such as this one have Level 0, ParentName
            // null, FullPath null and Style_None.
            categories.Add(new StyleCategoryType { CategoryName = "General", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            // A level-1 row names its root in ParentName, and its FullPath is the root name
            // followed by a slash. FullPath plus CategoryName gives "General/Multipurpose Styles",
            // and adding a trailing slash gives exactly the FullPath that this row's children
            // carry.
            categories.Add(new StyleCategoryType { CategoryName = "Multipurpose Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "General", Level = 1, FullPath = "General/" });
            // At level 2, FullPath lists both ancestors, each ending in "/". The number of
            // slash-terminated segments equals Level: two for this row, one for its parent and
            // none for a root. The same rule holds for the level-3 rows further down, for example
            // "Alignment/Label Styles/Station/".
            categories.Add(new StyleCategoryType { CategoryName = "Marker Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Multipurpose Styles", Level = 2, FullPath = "General/Multipurpose Styles/" });
            // These siblings share ParentName, Level, FullPath and group, and differ only in
            // CategoryName and Index. Their order here decides their numbers: Marker Styles is 2,
            // Feature Line Styles 3, and so on up to Shape Styles at 8.
            categories.Add(new StyleCategoryType { CategoryName = "Feature Line Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Multipurpose Styles", Level = 2, FullPath = "General/Multipurpose Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Slope Pattern Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Multipurpose Styles", Level = 2, FullPath = "General/Multipurpose Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Projection Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Multipurpose Styles", Level = 2, FullPath = "General/Multipurpose Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Code Set Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Multipurpose Styles", Level = 2, FullPath = "General/Multipurpose Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Link Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Multipurpose Styles", Level = 2, FullPath = "General/Multipurpose Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Shape Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Multipurpose Styles", Level = 2, FullPath = "General/Multipurpose Styles/" });
            // Level falls back to 1 after the run of level-2 rows. A reader walking the flat list
            // can close the Multipurpose Styles subtree at the first row whose Level is not
            // greater than that node's Level. The group switches to Style_Label, and the children
            // that follow carry the same group.
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "General", Level = 1, FullPath = "General/" });
            // ParentName holds only the bare text "Label Styles", and that name recurs under many
            // roots (General, Point, Surface, Parcel and more). The parent therefore cannot be
            // found by name alone. Matching this row's FullPath "General/Label Styles/" against a
            // candidate's FullPath plus CategoryName plus "/" selects the right parent.
            categories.Add(new StyleCategoryType { CategoryName = "Note", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "General/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "General/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Curve", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "General/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Marker", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "General/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Link", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "General/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Shape", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "General/Label Styles/" });
            // This is the second root, at Index 16, because rows 0 to 15 make up the General
            // subtree. Every root uses null for ParentName and FullPath, not an empty string, so
            // code that concatenates or splits FullPath has to handle null at depth 0.
            categories.Add(new StyleCategoryType { CategoryName = "Point", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            // Point has three level-1 children and no deeper rows, one child for each non-None
            // group: object, label and table, at Index 17, 18 and 19.
            categories.Add(new StyleCategoryType { CategoryName = "Point Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Point", Level = 1, FullPath = "Point/" });
            // This "Label Styles" has the same CategoryName and Level as the General one at Index
            // 9. CategoryName plus Level does not tell them apart, but FullPath ("Point/" versus
            // "General/") does.
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Point", Level = 1, FullPath = "Point/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Point", Level = 1, FullPath = "Point/" });
            // The Surface root sits at Index 20, and its subtree runs through Index 34, covering
            // one object branch, a label branch with four children and a table branch with seven.
            categories.Add(new StyleCategoryType { CategoryName = "Surface", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Surface Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Surface", Level = 1, FullPath = "Surface/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Surface", Level = 1, FullPath = "Surface/" });
            // "Contour" appears here as a label category (Index 23) and again under Table Styles
            // as a table category (Index 32). Both rows have Level 2 and the same root, so only
            // ParentName, FullPath and group distinguish them.
            categories.Add(new StyleCategoryType { CategoryName = "Contour", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Surface/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Slope", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Surface/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Spot Elevation", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Surface/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Watershed", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Surface/Label Styles/" });
            // This Table Styles row at Index 27 starts a Style_Table branch. Its seven children
            // take Index 28 to 34 and all keep Style_Table.
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Surface", Level = 1, FullPath = "Surface/" });
            categories.Add(new StyleCategoryType { CategoryName = "Direction", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Surface/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Elevation", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Surface/Table Styles/" });
            // "Slope" also occurs twice under Surface: as a label category at Index 24 and as a
            // table category here at Index 30. A search that only compares CategoryName within a
            // root would match both.
            categories.Add(new StyleCategoryType { CategoryName = "Slope", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Surface/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Slope Arrow", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Surface/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Contour", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Surface/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Watershed", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Surface/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "User-Defined Contour", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Surface/Table Styles/" });
            // The Parcel root is at Index 35, and its subtree is the eleven rows through Index 45.
            // Its "Area", "Line" and "Curve" each appear once under Label Styles and once under
            // Table Styles.
            categories.Add(new StyleCategoryType { CategoryName = "Parcel", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Parcel Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Parcel", Level = 1, FullPath = "Parcel/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Parcel", Level = 1, FullPath = "Parcel/" });
            categories.Add(new StyleCategoryType { CategoryName = "Area", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Parcel/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Parcel/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Curve", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Parcel/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Parcel", Level = 1, FullPath = "Parcel/" });
            // This Line and the Curve after it mirror the label rows at Index 39 and 40. Each pair
            // differs only in ParentName, FullPath ("Parcel/Table Styles/" versus "Parcel/Label
            // Styles/") and group, and Index 42 and 43 are their own slots.
            categories.Add(new StyleCategoryType { CategoryName = "Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Parcel/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Curve", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Parcel/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Segment", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Parcel/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Area", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Parcel/Table Styles/" });
            // Grading is at Index 46 and has two level-1 object children. It has no label or table
            // branch, so a view that expects every root to have all three groups would find none
            // here.
            categories.Add(new StyleCategoryType { CategoryName = "Grading", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Grading Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Grading", Level = 1, FullPath = "Grading/" });
            categories.Add(new StyleCategoryType { CategoryName = "Grading Criteria Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Grading", Level = 1, FullPath = "Grading/" });
            // Alignment is at Index 49. Its subtree spans 26 rows, Index 49 to 74, which makes it
            // the largest subtree in the list, and it holds levels 1, 2 and 3.
            categories.Add(new StyleCategoryType { CategoryName = "Alignment", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Alignment Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Alignment", Level = 1, FullPath = "Alignment/" });
            categories.Add(new StyleCategoryType { CategoryName = "Design Checks", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Alignment", Level = 1, FullPath = "Alignment/" });
            // Design Check Sets is a level-2 child of Design Checks, and both rows are
            // Style_Object. The same pair recurs under Profile with FullPath "Profile/Design
            // Checks/", so it again needs FullPath to be told apart.
            categories.Add(new StyleCategoryType { CategoryName = "Design Check Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Design Checks", Level = 2, FullPath = "Alignment/Design Checks/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Alignment", Level = 1, FullPath = "Alignment/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Station", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            // This starts a level-3 run under "Station". That name also belongs to a level-2 node
            // under Profile, so ParentName alone is ambiguous. FullPath "Alignment/Label
            // Styles/Station/" carries both ancestors above Station. These eight rows take Index
            // 56 to 63.
            categories.Add(new StyleCategoryType { CategoryName = "Major Station", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Minor Station", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Geometry Point", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Profile Geometry Point", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Station Equation", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Design Speed", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Superelevation Critical Points", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Cant Critical Points", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Alignment/Label Styles/Station/" });
            // Station Offset returns to Level 2, which closes the Station subtree. Its FullPath
            // shows that it is a sibling of Station, not a child of it.
            categories.Add(new StyleCategoryType { CategoryName = "Station Offset", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Curve", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Spiral", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Tangent Intersection", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Point of Intersection", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Alignment/Label Styles/" });
            // Alignment's Table Styles is at Index 70, and its four Style_Table children take
            // Index 71 to 74, which ends the Alignment subtree.
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Alignment", Level = 1, FullPath = "Alignment/" });
            categories.Add(new StyleCategoryType { CategoryName = "Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Alignment/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Curve", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Alignment/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Spiral", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Alignment/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Segment", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Alignment/Table Styles/" });
            // The Profile root is at Index 75. Its layout follows Alignment's (Design Checks with
            // Design Check Sets, then Label Styles with a nested Station), but with fewer rows and
            // no Table Styles branch.
            categories.Add(new StyleCategoryType { CategoryName = "Profile", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Profile Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Profile", Level = 1, FullPath = "Profile/" });
            categories.Add(new StyleCategoryType { CategoryName = "Design Checks", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Profile", Level = 1, FullPath = "Profile/" });
            categories.Add(new StyleCategoryType { CategoryName = "Design Check Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Design Checks", Level = 2, FullPath = "Profile/Design Checks/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Profile", Level = 1, FullPath = "Profile/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile/Label Styles/" });
            // Profile's Station has only three level-3 children, against eight under Alignment's
            // Station, and the names differ ("Horizontal Geometry Point" here, "Geometry Point"
            // there). Code that pairs the two Station subtrees cannot assume matching children.
            categories.Add(new StyleCategoryType { CategoryName = "Station", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Major Station", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Profile/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Minor Station", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Profile/Label Styles/Station/" });
            categories.Add(new StyleCategoryType { CategoryName = "Horizontal Geometry Point", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Station", Level = 3, FullPath = "Profile/Label Styles/Station/" });
            // Two Add calls run in sequence and each reads Count afresh, so Grade Breaks takes
            // Index 85 and Line takes 86. How the calls are spread over source lines has no effect
            // on numbering; only their execution order matters.
            categories.Add(new StyleCategoryType { CategoryName = "Grade Breaks", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile/Label Styles/" }); categories.Add(new StyleCategoryType { CategoryName = "Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Curve", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile/Label Styles/" });
            // The Profile View root is at Index 88. Besides the usual object and label branches it
            // has a Band Styles branch, which is also Style_Object.
            categories.Add(new StyleCategoryType { CategoryName = "Profile View", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Profile View Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Profile View", Level = 1, FullPath = "Profile View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Profile View", Level = 1, FullPath = "Profile View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Station Elevation", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile View/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Depth", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile View/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Projection", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Profile View/Label Styles/" });
            // Band Styles, at Index 94, is a level-1 Style_Object row with eight level-2 children
            // at Index 95 to 102, all Style_Object.
            categories.Add(new StyleCategoryType { CategoryName = "Band Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Profile View", Level = 1, FullPath = "Profile View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Band Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Profile Data", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Vertical Geometry", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Horizontal Geometry", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Superelevation Data", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Sectional Data", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            // "Pipe Network" and "Pressure Network" here are level-2 band categories at Index 101
            // and 102. The same CategoryNames are used later by roots at Index 143 and 159, so a
            // first-match lookup by name would return these band rows instead of the roots.
            categories.Add(new StyleCategoryType { CategoryName = "Pipe Network", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Pressure Network", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Profile View/Band Styles/" });
            // Superelevation View (Index 103) and Cant View (Index 105) each have exactly one
            // object child and no deeper levels.
            categories.Add(new StyleCategoryType { CategoryName = "Superelevation View", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Superelevation View Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Superelevation View", Level = 1, FullPath = "Superelevation View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Cant View", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Cant View Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Cant View", Level = 1, FullPath = "Cant View/" });
            // The Sample Line root is at Index 107. Its Label Styles child at Index 109 has no
            // level-2 rows under it, unlike most other Label Styles rows.
            categories.Add(new StyleCategoryType { CategoryName = "Sample Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Sample Line Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Sample Line", Level = 1, FullPath = "Sample Line/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Sample Line", Level = 1, FullPath = "Sample Line/" });
            // The Section root is at Index 110. Its Label Styles branch at Index 112 has six
            // level-2 label children at Index 113 to 118.
            categories.Add(new StyleCategoryType { CategoryName = "Section", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Section Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Section", Level = 1, FullPath = "Section/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Section", Level = 1, FullPath = "Section/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Major Offset", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Minor Offset", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Grade Break", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Segment", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Corridor Points", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section/Label Styles/" });
            // Section View (Index 119) has six level-1 children whose groups are interleaved:
            // three object rows, then label, then object (Band Styles), then table. Grouping by
            // StyleSubCategoryGroup has to filter rows rather than rely on rows of one kind being
            // next to each other.
            categories.Add(new StyleCategoryType { CategoryName = "Section View", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Section View Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Section View", Level = 1, FullPath = "Section View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Group Plot Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Section View", Level = 1, FullPath = "Section View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Sheet Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Section View", Level = 1, FullPath = "Section View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Section View", Level = 1, FullPath = "Section View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Offset Elevation", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section View/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Grade", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section View/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Projection", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Section View/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Band Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Section View", Level = 1, FullPath = "Section View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Band Sets", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Section View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Section Data", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Section View/Band Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Section Segment", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Band Styles", Level = 2, FullPath = "Section View/Band Styles/" });
            // Table Styles here is at Index 131. Its children Total Volume and Material (Index 132
            // and 133) reappear with the same names under Quantity Takeoff at Index 184 and 185.
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Section View", Level = 1, FullPath = "Section View/" });
            categories.Add(new StyleCategoryType { CategoryName = "Total Volume", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Section View/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Material", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Section View/Table Styles/" });
            // Mass Haul Line (Index 134) and Mass Haul View (Index 136) each hold a single object
            // child.
            categories.Add(new StyleCategoryType { CategoryName = "Mass Haul Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Mass Haul Line Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Mass Haul Line", Level = 1, FullPath = "Mass Haul Line/" });
            categories.Add(new StyleCategoryType { CategoryName = "Mass Haul View", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Mass Haul View Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Mass Haul View", Level = 1, FullPath = "Mass Haul View/" });
            // The Catchment root is at Index 138. Its Label Styles child at Index 140 has two
            // label children, one of them another "Area" that shares its name with the Parcel
            // rows.
            categories.Add(new StyleCategoryType { CategoryName = "Catchment", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Catchment Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Catchment", Level = 1, FullPath = "Catchment/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Catchment", Level = 1, FullPath = "Catchment/" });
            categories.Add(new StyleCategoryType { CategoryName = "Area", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Catchment/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Flow Segment", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Catchment/Label Styles/" });
            // The Pipe Network root is at Index 143, not to be confused with the band row of the
            // same name at Index 101. Both of its children are Style_Object and have no
            // descendants.
            categories.Add(new StyleCategoryType { CategoryName = "Pipe Network", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Parts Lists", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Pipe Network", Level = 1, FullPath = "Pipe Network/" });
            categories.Add(new StyleCategoryType { CategoryName = "Interference Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Pipe Network", Level = 1, FullPath = "Pipe Network/" });
            // The Pipe root is at Index 146. Its Table Styles at Index 153 has no children, unlike
            // the Surface and Parcel table branches.
            categories.Add(new StyleCategoryType { CategoryName = "Pipe", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Pipe Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Pipe", Level = 1, FullPath = "Pipe/" });
            categories.Add(new StyleCategoryType { CategoryName = "Pipe Rule Set", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Pipe", Level = 1, FullPath = "Pipe/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Pipe", Level = 1, FullPath = "Pipe/" });
            categories.Add(new StyleCategoryType { CategoryName = "Plan Profile", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Pipe/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Crossing Section", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Pipe/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Crossing Profile", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Pipe/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Pipe", Level = 1, FullPath = "Pipe/" });
            // Structure is at Index 154 and has four level-1 children. Its Label Styles and Table
            // Styles rows have nothing under them.
            categories.Add(new StyleCategoryType { CategoryName = "Structure", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Structure Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Structure", Level = 1, FullPath = "Structure/" });
            categories.Add(new StyleCategoryType { CategoryName = "Structure Rule Set", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Structure", Level = 1, FullPath = "Structure/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Structure", Level = 1, FullPath = "Structure/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Structure", Level = 1, FullPath = "Structure/" });
            // The Pressure Network root is at Index 159. Its only child, "Parts Lists" at Index
            // 160, has the same name as Pipe Network's child at Index 144.
            categories.Add(new StyleCategoryType { CategoryName = "Pressure Network", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Parts Lists", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Pressure Network", Level = 1, FullPath = "Pressure Network/" });
            // Pressure Pipe, at Index 161, follows Pipe's pattern on a smaller scale: an object
            // row, a label branch with one child ("Plan Profile") and an empty table branch.
            categories.Add(new StyleCategoryType { CategoryName = "Pressure Pipe", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Pressure Pipe Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Pressure Pipe", Level = 1, FullPath = "Pressure Pipe/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Pressure Pipe", Level = 1, FullPath = "Pressure Pipe/" });
            categories.Add(new StyleCategoryType { CategoryName = "Plan Profile", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Pressure Pipe/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Pressure Pipe", Level = 1, FullPath = "Pressure Pipe/" });
            // Fitting (Index 166) and Appurtenance (Index 170) each have the same three level-1
            // children, one per group, with no deeper rows.
            categories.Add(new StyleCategoryType { CategoryName = "Fitting", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Fitting Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Fitting", Level = 1, FullPath = "Fitting/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Fitting", Level = 1, FullPath = "Fitting/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Fitting", Level = 1, FullPath = "Fitting/" });
            categories.Add(new StyleCategoryType { CategoryName = "Appurtenance", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Appurtenance Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Appurtenance", Level = 1, FullPath = "Appurtenance/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Appurtenance", Level = 1, FullPath = "Appurtenance/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Appurtenance", Level = 1, FullPath = "Appurtenance/" });
            // Corridor (Index 174), Intersection (Index 176) and Assembly (Index 179) are short
            // roots with one or two level-1 children.
            categories.Add(new StyleCategoryType { CategoryName = "Corridor", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Corridor Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Corridor", Level = 1, FullPath = "Corridor/" });
            categories.Add(new StyleCategoryType { CategoryName = "Intersection", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Intersection Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Intersection", Level = 1, FullPath = "Intersection/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Intersection", Level = 1, FullPath = "Intersection/" });
            categories.Add(new StyleCategoryType { CategoryName = "Assembly", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Assembly Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Assembly", Level = 1, FullPath = "Assembly/" });
            // The Quantity Takeoff root is at Index 181. Its table branch repeats the Total Volume
            // and Material names used under Section View.
            categories.Add(new StyleCategoryType { CategoryName = "Quantity Takeoff", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Quantity Takeoff Criteria", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Quantity Takeoff", Level = 1, FullPath = "Quantity Takeoff/" });
            categories.Add(new StyleCategoryType { CategoryName = "Table Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Quantity Takeoff", Level = 1, FullPath = "Quantity Takeoff/" });
            categories.Add(new StyleCategoryType { CategoryName = "Total Volume", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Quantity Takeoff/Table Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Material", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Table, ParentName = "Table Styles", Level = 2, FullPath = "Quantity Takeoff/Table Styles/" });
            // The Survey root is at Index 186. Under it, Figures is a Style_Object row whose child
            // Label Styles is Style_Label, so a child's group is not always the same as its
            // parent's.
            categories.Add(new StyleCategoryType { CategoryName = "Survey", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Networks", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Survey", Level = 1, FullPath = "Survey/" });
            categories.Add(new StyleCategoryType { CategoryName = "Figures", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Survey", Level = 1, FullPath = "Survey/" });
            // Figure Styles, at Index 188, is a level-2 object row. Its sibling Label Styles at
            // Index 189 opens a level-3 branch.
            categories.Add(new StyleCategoryType { CategoryName = "Figure Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Figures", Level = 2, FullPath = "Survey/Figures/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Figures", Level = 2, FullPath = "Survey/Figures/" });
            // These level-3 rows name "Label Styles" as ParentName, but that parent sits at level
            // 2 here, while most "Label Styles" rows elsewhere are level 1. Depth has to come from
            // Level or FullPath, not from the parent's name.
            categories.Add(new StyleCategoryType { CategoryName = "Figure", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 3, FullPath = "Survey/Figures/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 3, FullPath = "Survey/Figures/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Curve", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 3, FullPath = "Survey/Figures/Label Styles/" });
            // View Frame is at Index 194, with an object child at Index 195 and a childless Label
            // Styles at Index 196.
            categories.Add(new StyleCategoryType { CategoryName = "View Frame", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "View Frame Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "View Frame", Level = 1, FullPath = "View Frame/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "View Frame", Level = 1, FullPath = "View Frame/" });
            categories.Add(new StyleCategoryType { CategoryName = "Match Line", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            // This row reuses the CategoryName "View Frame Styles" from Index 195, but sits under
            // Match Line, as ParentName and FullPath "Match Line/" show. Its own Index is 198.
            categories.Add(new StyleCategoryType { CategoryName = "View Frame Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Match Line", Level = 1, FullPath = "Match Line/" });
            categories.Add(new StyleCategoryType { CategoryName = "Label Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Match Line", Level = 1, FullPath = "Match Line/" });
            categories.Add(new StyleCategoryType { CategoryName = "Match Line Left", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Match Line/Label Styles/" });
            categories.Add(new StyleCategoryType { CategoryName = "Match Line Right", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Label, ParentName = "Label Styles", Level = 2, FullPath = "Match Line/Label Styles/" });
            // Building Site, at Index 202, is the last root. Its single child at Index 203 is the
            // final row, so Count is 204 when the method returns.
            categories.Add(new StyleCategoryType { CategoryName = "Building Site", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_None, ParentName = null, Level = 0, FullPath = null });
            categories.Add(new StyleCategoryType { CategoryName = "Building Site Styles", Index = categories.Count, StyleSubCategoryGroup = StyleSubCategoryGroup.Style_Object, ParentName = "Building Site", Level = 1, FullPath = "Building Site/" });
            // The same collection that was filled is returned, and nothing else keeps a reference
            // to it, so the caller holds the only one.
            return categories;
        }
    }
}
