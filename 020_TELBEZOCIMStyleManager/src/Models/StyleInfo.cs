/*
 * Holds one record of style settings as a mutable set of properties, each of which returns and
 * stores its own private field with no checks, conversion or side effects. Every value except
 * IndexNo is kept as a string, so flags, heights, sort settings, dates and identifiers come back
 * exactly as the text the caller supplied. Nothing links one property to another, so callers must
 * keep related values consistent themselves. A new instance holds null in each string and zero in
 * IndexNo until something sets them.
 */
using System;

namespace TELBEZO.CIM.StyleManager.Models
{
    /// <summary>
    /// Declares no constructor and no Equals or GetHashCode, so instances are built with the
    /// default constructor plus setters, and two instances holding identical values still compare
    /// unequal because comparison is by reference.
    /// </summary>
    public class StyleInfo
    {
        /// <summary>
        /// Stored apart from CategoryPath and CategoryFilter, so setting the name updates neither
        /// of them.
        /// </summary>
        public string CategoryName
        {
            get
            {
                return this.categoryName;
            }
            set
            {
                this.categoryName = value;
            }
        }

        public string StyleName
        {
            get
            {
                return this.styleName;
            }
            set
            {
                this.styleName = value;
            }
        }

        /// <summary>
        /// Kept as plain text with no parsing or format check, so any ordering a caller applies to
        /// this value is by characters rather than by date unless that caller parses it first.
        /// </summary>
        public string DateModified
        {
            get
            {
                return this.dateModified;
            }
            set
            {
                this.dateModified = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public string CreatedBy
        {
            get
            {
                return this.createdBy;
            }
            set
            {
                this.createdBy = value;
            }
        }

        /// <summary>
        /// Has its own field, separate from Textstyletitle, Textstyleheader and Textstyledata, so
        /// setting it changes none of those three.
        /// </summary>
        public string TextStyle
        {
            get
            {
                return this.textStyle;
            }
            set
            {
                this.textStyle = value;
            }
        }

        public string LabelVisibility
        {
            get
            {
                return this.labelVisibility;
            }
            set
            {
                this.labelVisibility = value;
            }
        }

        public string Layer
        {
            get
            {
                return this.layer;
            }
            set
            {
                this.layer = value;
            }
        }

        public string OrientationReference
        {
            get
            {
                return this.orientationReference;
            }
            set
            {
                this.orientationReference = value;
            }
        }

        /// <summary>
        /// The flag-like settings from here down to Transposetable are strings, so any text is
        /// accepted, including values other than true or false, and callers decide how to read
        /// them.
        /// </summary>
        public string ForcedInsertion
        {
            get
            {
                return this.forcedInsertion;
            }
            set
            {
                this.forcedInsertion = value;
            }
        }

        public string ForceInsideCurve
        {
            get
            {
                return this.forceInsideCurve;
            }
            set
            {
                this.forceInsideCurve = value;
            }
        }

        public string PlanReadable
        {
            get
            {
                return this.planReadable;
            }
            set
            {
                this.planReadable = value;
            }
        }

        public string ReadabilityBias
        {
            get
            {
                return this.readabilityBias;
            }
            set
            {
                this.readabilityBias = value;
            }
        }

        /// <summary>
        /// Reads and writes the flipAnchorsWithText field, whose capitalisation of "with" differs
        /// from the property name.
        /// </summary>
        public string FlipAnchorswithText
        {
            get
            {
                return this.flipAnchorsWithText;
            }
            set
            {
                this.flipAnchorsWithText = value;
            }
        }

        public string WrapText
        {
            get
            {
                return this.wrapText;
            }
            set
            {
                this.wrapText = value;
            }
        }

        /// <summary>
        /// Backed by maintainViewOrientation, which is a different field from OrientationReference.
        /// </summary>
        public string Maintainvieworientation
        {
            get
            {
                return this.maintainViewOrientation;
            }
            set
            {
                this.maintainViewOrientation = value;
            }
        }

        public string Repeattitleinsplittables
        {
            get
            {
                return this.repeatTitleInSplitTables;
            }
            set
            {
                this.repeatTitleInSplitTables = value;
            }
        }

        public string Repeatcolumnheadersinsplittables
        {
            get
            {
                return this.repeatColumnHeadersInSplitTables;
            }
            set
            {
                this.repeatColumnHeadersInSplitTables = value;
            }
        }

        public string Transposetable
        {
            get
            {
                return this.transposeTable;
            }
            set
            {
                this.transposeTable = value;
            }
        }

        /// <summary>
        /// The three text heights are strings, so no numeric check, range limit or unit is applied
        /// here, and a value such as "abc" is stored as given.
        /// </summary>
        public string Textheighttitle
        {
            get
            {
                return this.textHeightTitle;
            }
            set
            {
                this.textHeightTitle = value;
            }
        }

        /// <summary>
        /// Reads and writes the textHeightHeader field, which is the header height that sits
        /// between Textheighttitle and Textheightdata.
        /// </summary>
        public string Techheightheader
        {
            get
            {
                return this.textHeightHeader;
            }
            set
            {
                this.textHeightHeader = value;
            }
        }

        public string Textheightdata
        {
            get
            {
                return this.textHeightData;
            }
            set
            {
                this.textHeightData = value;
            }
        }

        public string Textstyletitle
        {
            get
            {
                return this.textStyleTitle;
            }
            set
            {
                this.textStyleTitle = value;
            }
        }

        public string Textstyleheader
        {
            get
            {
                return this.textStyleHeader;
            }
            set
            {
                this.textStyleHeader = value;
            }
        }

        public string Textstyledata
        {
            get
            {
                return this.textStyleData;
            }
            set
            {
                this.textStyleData = value;
            }
        }

        /// <summary>
        /// Sortdata, Sortcolumn and Sortorder are set independently, and nothing here checks that
        /// Sortcolumn names an existing column or that Sortorder holds a recognised order.
        /// </summary>
        public string Sortdata
        {
            get
            {
                return this.sortData;
            }
            set
            {
                this.sortData = value;
            }
        }

        public string Sortcolumn
        {
            get
            {
                return this.sortColumn;
            }
            set
            {
                this.sortColumn = value;
            }
        }

        public string Sortorder
        {
            get
            {
                return this.sortOrder;
            }
            set
            {
                this.sortOrder = value;
            }
        }

        /// <summary>
        /// Type and TypeDataId are separate fields, so changing one leaves the other as it was.
        /// </summary>
        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// The identifiers from here down to HighlightId are free text, and nothing here enforces
        /// uniqueness, so two instances may carry the same Id.
        /// </summary>
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string EditName
        {
            get
            {
                return this.editName;
            }
            set
            {
                this.editName = value;
            }
        }

        public string TypeDataId
        {
            get
            {
                return this.typeDataId;
            }
            set
            {
                this.typeDataId = value;
            }
        }

        public string HandleId
        {
            get
            {
                return this.handleId;
            }
            set
            {
                this.handleId = value;
            }
        }

        public string HighlightId
        {
            get
            {
                return this.highlightId;
            }
            set
            {
                this.highlightId = value;
            }
        }

        /// <summary>
        /// Not derived from CategoryName, so a path and a name set on the same instance can
        /// disagree.
        /// </summary>
        public string CategoryPath
        {
            get
            {
                return this.categoryPath;
            }
            set
            {
                this.categoryPath = value;
            }
        }

        /// <summary>
        /// The only non-string value; it starts at zero, so an instance whose index was never set
        /// looks the same as one set to zero, and negative numbers are accepted.
        /// </summary>
        public int IndexNo
        {
            get
            {
                return this.indexNo;
            }
            set
            {
                this.indexNo = value;
            }
        }

        public string CategoryFilter
        {
            get
            {
                return this.categoryFilter;
            }
            set
            {
                this.categoryFilter = value;
            }
        }

        /// <summary>
        /// Private backing fields, one per property, which no member here reads or writes except
        /// its matching property.
        /// </summary>
        private string categoryName;

        private string styleName;

        private string dateModified;

        private string name;

        private string description;

        private string createdBy;

        private string textStyle;

        private string labelVisibility;

        private string layer;

        private string orientationReference;

        private string forcedInsertion;

        private string forceInsideCurve;

        private string planReadable;

        private string readabilityBias;

        private string flipAnchorsWithText;

        private string wrapText;

        private string maintainViewOrientation;

        private string repeatTitleInSplitTables;

        private string repeatColumnHeadersInSplitTables;

        private string transposeTable;

        private string textHeightTitle;

        private string textHeightHeader;

        private string textHeightData;

        private string textStyleTitle;

        private string textStyleHeader;

        private string textStyleData;

        private string sortData;

        private string sortColumn;

        private string sortOrder;

        private string type;

        private string id;

        private string editName;

        private string typeDataId;

        private string handleId;

        private string highlightId;

        private string categoryPath;

        /// <summary>
        /// Defaults to zero, while every string field defaults to null.
        /// </summary>
        private int indexNo;

        /// <summary>
        /// Backs CategoryFilter, which, like the other values, is stored exactly as set, including
        /// null or empty text.
        /// </summary>
        private string categoryFilter;
    }
}
