/*
 * Defines SheetImage, which holds a copy of a picture placed on a sheet, with its cell position,
 * sizes, crop offsets and output file name. Also defines SpreadsheetSegmentProperties, which names
 * a worksheet or chart segment. Single quotes are removed from segment names on construction.
 * Equality and hashing both use the kind plus a case-insensitive name, so the type behaves
 * consistently as a set or dictionary key.
 */
using SpreadsheetGear;
using System;
using System.Drawing;
using System.IO;

namespace TELBEZO.RET.ScheduleXL
{
    partial class SheetImage
    {
        internal Image mSheetImage;
        internal int Row;
        internal int Col;
        internal int Width;
        internal int Height;
        internal double ImageWidth;
        internal double ImageHeight;
        internal double CropX;
        internal double CropY;
        internal UInt16 Version;
        internal string FileName;

        /// <summary>
        /// The image is cloned, so this holder keeps its own copy even if the caller disposes the
        /// original. Arguments arrive as w, r, h, c, a different order from the fields, and that
        /// same order feeds the file name format.
        /// </summary>
        internal SheetImage(Image base_Renamed, int w, int r, int h, int c, double imageHeight, double imageWidth, UInt16 version, string path, string revid, string scheduleName)
        {
          mSheetImage = (Image)base_Renamed.Clone();
          Row = r;
          Col = c;
          Width = w;
          Height = h;
          ImageWidth = imageWidth;
          ImageHeight = imageHeight;
          CropX = 0;
          CropY = 0;
          Version = version;
          FileName = Path.Combine(path, String.Format(LanguageStrings.SheetImageFileFormat, revid, scheduleName, w, r, h, c));
        }
    }

    [Serializable]
    public partial class SpreadsheetSegmentProperties
    { 
        public string Name;
        public SegmentType SegmentType;

        /// <summary>
        /// Leaves Name empty without cleaning it; XmlSerializer needs a public parameterless
        /// constructor like this one.
        /// </summary>
        public SpreadsheetSegmentProperties()
        {
            Name = String.Empty;
            SegmentType = SegmentType.Worksheet;
        }

        public SpreadsheetSegmentProperties(string name, SegmentType segmentType)
        { 
            Name = CleanName(name);
            SegmentType = segmentType;
        }

        /// <summary>
        /// Removes every single quote, so "Q1's Sales" becomes "Q1s Sales"; s must not be null.
        /// </summary>
        private string CleanName(string s)
        {
            return s.Replace("'", String.Empty);
        }

        public override string ToString()
        {
            string segType = SegmentType == SegmentType.Chart ? LanguageStrings.ChartsSegType : LanguageStrings.WorksheetsSegType;
            return string.Format("{0}: {1}", segType, Name ?? string.Empty);
        }

        public override bool Equals(object obj)
        {
            if (base.Equals(obj)) 
                return true;

            if (obj is SpreadsheetSegmentProperties)
            {
                SpreadsheetSegmentProperties other = obj as SpreadsheetSegmentProperties;
                // Equality is kind plus case-insensitive name, matching GetHashCode.
                return SegmentType == other.SegmentType &&
                       String.Equals(Name, other.Name, StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// Cleans only the argument, so "Sheet'1" matches a stored "Sheet1" in any letter case.
        /// </summary>
        internal bool NameEquals(string s)
        {
            return String.Equals(Name, CleanName(s), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Multiplying the kind's hash by 397 before the XOR spreads it out. The case-insensitive
        /// comparer makes "Data" and "DATA" hash alike, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return (SegmentType.GetHashCode() * 397) ^ StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name ?? String.Empty);
        }
    }
}
