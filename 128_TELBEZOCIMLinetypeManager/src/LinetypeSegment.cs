/*
 * Parses one segment of a linetype definition string into a list of named properties and rebuilds
 * that string from them. The constructor sorts the input into one of four kinds: a bracketed text
 * segment, a bracketed shape segment, a non-negative number for a line or dot, or a negative
 * number for a space. Bracketed segments then read rotation, X and Y offsets and one color setting
 * from their optional key=value fields, and fill in defaults where a field is absent. Name gives a
 * display label and Code serialises the properties back; both look properties up by name, so the
 * list must keep the names the constructor added.
 */
using TELBEZO.Util.WPF;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace TELBEZO.CIM.LinetypeManager
{
    internal partial class LinetypeSegment : ViewModelObject
    {
        /// <summary>
        /// Holds the segment's properties in the order the constructor adds them; lookups go by
        /// name, so order only matters when two entries share a name, and then the first one wins.
        /// </summary>
        internal List<LinetypeSegmentProperty> LinetypeSegmentPropertyList;

        /// <summary>
        /// Set once in the constructor; it decides which properties exist and how Name and Code
        /// render them.
        /// </summary>
        private readonly SegmentType linetypeSegmentType;

		/// <summary>
		/// Throws LinetypeException when l is neither bracketed nor parseable as a number;
		/// double.TryParse reads the number with the current culture, so the decimal separator
		/// follows the running locale.
		/// </summary>
		internal LinetypeSegment(string l)
        {
            LinetypeSegmentPropertyList = new List<LinetypeSegmentProperty>();
            // A text segment is recognised by the quote after its opening bracket, so this test must run
            // before the single-bracket shape test below, which would also match it.
            if (l.StartsWith(string.Format(CultureInfo.CurrentCulture, ("[{0}"), '"')))
            {
                linetypeSegmentType = SegmentType.Text;
                // [TEXT_FORMAT,FONT_TYPE,-0.2]
                // Example: [“AL”,STANDARD]
                var arr1 = SplitSegmentString(l);
                // Surrounding straight double quotes are trimmed from the text, so ["AL",STANDARD]
                // stores AL; the font file name is upper-cased, so standard and STANDARD serialise
                // the same.
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.Text,arr1[0].Trim('\"'),false,true,true));
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.FontFileName,arr1[1].ToUpper(),false,true,true));
                SerialSegments(arr1);
                return;
            }

            if (l.StartsWith(string.Format(CultureInfo.CurrentCulture, ("{0}"), '[')))
            {
                linetypeSegmentType = SegmentType.Shape;
                // [SHAPE,SHAPE_NAME,-0.2]
                // Example [ANGLE,special]
                var arr1 = SplitSegmentString(l);
                // Both bracketed forms need at least two comma-separated fields, otherwise
                // indexing arr1[1] throws before any property is added.
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.Shape, arr1[0], false, true, true));
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.ShapeFile, arr1[1], false, true, true));

                SerialSegments(arr1);
                return;
            }

            // A value of exactly 0 falls into the line-or-dot branch and later renders as a dot.
            if (double.TryParse(l, out var value))
            {
                if (value >= 0)
                {
                    linetypeSegmentType = SegmentType.LineOrDot;
                    LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.License, value.ToString(), true,true,false));
                    // Draw
                    return;
                }
                linetypeSegmentType = SegmentType.Space;
                // Space keeps only the magnitude, so -0.25 is stored as 0.25; Code prepends
                // UnitSpace when serialising.
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.Space, (-value).ToString(), true,false,false));// Space
                return;
            }
            throw new LinetypeException($"Invalid Segment:{l}");
        }
        public string Name
        {
            get
            {
                switch (SegmentType)
                {
                    case SegmentType.LineOrDot:
                        double length = GetSegmentPropertyByName(LinetypeConstants.License).GetNumericValue();
                        // F4 pads to four decimals, so 0.5 gives "0.5000 Unit Line" and 0 gives
                        // "Unit Dot"; the constructor always adds the License property for this
                        // kind, so the lookup finds it.
                        return length > 0 ? $"{length:F4} Unit Line" : "Unit Dot";
                    case SegmentType.Space:
                        return $"{GetSegmentPropertyByName(LinetypeConstants.Space).Value} Unit Space";
                    case SegmentType.Text:
                        return $"[\"{GetSegmentPropertyByName(LinetypeConstants.Text).Value}\", {GetSegmentPropertyByName(LinetypeConstants.FontFileName).Value}]";
                    case SegmentType.Shape:
                        return $"[{GetSegmentPropertyByName(LinetypeConstants.Shape).Value}, {GetSegmentPropertyByName(LinetypeConstants.ShapeFile).Value}]";
                    default:
                        return string.Empty;
                }
            }
        }


        /// <summary>
        /// Rebuilds the definition text from the current property values, so edits to the
        /// properties show up here; text and shape segments have their optional fields appended by
        /// SerSegmentPropert before the closing bracket.
        /// </summary>
        internal string Code
        {
            get
            {
                string s = string.Empty;
                switch (SegmentType)
                {
                    case SegmentType.LineOrDot:
                        s = GetSegmentPropertyByName(LinetypeConstants.License).Value;
                        break;
                    case SegmentType.Space:
                        s = LinetypeConstants.UnitSpace + GetSegmentPropertyByName(LinetypeConstants.Space).Value;
                        break;
                    case SegmentType.Text:
                        s = string.Format(CultureInfo.CurrentCulture, ("{0}"), '[');
                        s += LinetypeConstants.UnitText + GetSegmentPropertyByName(LinetypeConstants.Text).Value + LinetypeConstants.UnitFont + GetSegmentPropertyByName(LinetypeConstants.FontFileName).Value ;
                        s = SerSegmentPropert(s);
                        s += string.Format(CultureInfo.CurrentCulture, ("{0}"), ']');
                        break;
                    case SegmentType.Shape:
                        s = string.Format(CultureInfo.CurrentCulture, ("{0}"), '[');
                        s += GetSegmentPropertyByName(LinetypeConstants.Shape).Value + LinetypeConstants.UnitShape + GetSegmentPropertyByName(LinetypeConstants.ShapeFile).Value ;
                        s = SerSegmentPropert(s);
                        s += string.Format(CultureInfo.CurrentCulture, ("{0}"), ']');
                        break;
                }
                return s;
            }
        }
        /// <summary>
        /// Appends each setting as ,key=value using the short keys from SegmentPropertiesMap, in
        /// the fixed order rotation, X offset, Y offset, then color. For color the key is the
        /// stored Color value and the value is ColorMode, matching how SetColorProperty split the
        /// input pair.
        /// </summary>
        private string SerSegmentPropert(string s)
        {
			s += string.Format(CultureInfo.CurrentCulture, (",{0}{1}{2}"), LinetypeManager.SegmentPropertiesMap[LinetypeConstants.RotationAngle], '=', GetSegmentPropertyByName(LinetypeConstants.RotationAngle).Value);
			s += string.Format(CultureInfo.CurrentCulture, (",{0}{1}{2}"), LinetypeManager.SegmentPropertiesMap[LinetypeConstants.XOffset], '=', GetSegmentPropertyByName(LinetypeConstants.XOffset).Value);
			s += string.Format(CultureInfo.CurrentCulture, (",{0}{1}{2}"), LinetypeManager.SegmentPropertiesMap[LinetypeConstants.YOffset], '=', GetSegmentPropertyByName(LinetypeConstants.YOffset).Value);

			LinetypeSegmentProperty colorProperty = GetSegmentPropertyByName(LinetypeConstants.Color);
            if (colorProperty != null)
            {
				s += string.Format(CultureInfo.CurrentCulture, (",{0}{1}{2}"), colorProperty.Value, '=', GetSegmentPropertyByName(LinetypeConstants.ColorMode).Value);
            }

            return s;
        }

        
        /// <summary>
        /// Linear, case-insensitive search that returns the first match or null; Name and Code
        /// dereference the result without checking it.
        /// </summary>
        internal LinetypeSegmentProperty GetSegmentPropertyByName(string pairName)
        {
            foreach (var pair in LinetypeSegmentPropertyList)
            {
                if (string.Equals(pair.Name, pairName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return pair;
                }
            }
            return null;
        }
        internal SegmentType SegmentType
        {
            get
            {
                return linetypeSegmentType;
            }
        }


        internal bool IsShapeOrText
        {
            get
            {
                return SegmentType == CIM.LinetypeManager.SegmentType.Shape || SegmentType == CIM.LinetypeManager.SegmentType.Text;
            }
        }
       
        /// <summary>
        /// Returns the ShapeFile property's value for shape segments and null for every other kind.
        /// </summary>
        internal string GetSegmentShapeName()
        {
            if (SegmentType == CIM.LinetypeManager.SegmentType.Shape)
            {
                return GetSegmentPropertyByName(LinetypeConstants.ShapeFile).Value;
            }
            return null;
        }

        /// <summary>
        /// Returns the enum name, such as Shape, rather than the Name label.
        /// </summary>
        public override string ToString()
        {
            return SegmentType.ToString();
        }
        /// <summary>
        /// TrimStart and TrimEnd remove every leading [ and trailing ], and the rest is split at
        /// each comma, so [A,B,x=1] yields A, B and x=1.
        /// </summary>
        private static string[] SplitSegmentString(string l)
        {
            var s1 = l.TrimStart('[').TrimEnd(']');
            var arr1 = s1.Split(new[] { ',' });
            return arr1;
        }
        /// <summary>
        /// Rotation defaults to 0.2 and is created with both flags off, while the offsets default
        /// to 0 with both flags on. Each call adds exactly one property, so every bracketed segment
        /// ends up with all three of these plus ColorMode and Color.
        /// </summary>
        private void SerialSegments(string[] l)
        {
            SetSegmentParameterValue(l, LinetypeConstants.RotationAngle, false, false, 0.2);
            SetSegmentParameterValue(l, LinetypeConstants.XOffset, true, true, 0);
            SetSegmentParameterValue(l, LinetypeConstants.YOffset, true, true, 0);

            SetColorProperty(l);
        }
        private void SetColorProperty(string[] l)
        {
            var rotationParameters = new List<string> { LinetypeManager.SegmentPropertiesMap[LinetypeConstants.ColorIndex], LinetypeManager.SegmentPropertiesMap[LinetypeConstants.TrueColor], LinetypeManager.SegmentPropertiesMap[LinetypeConstants.ByLayer] };

			// Among the fields after the first two, keeps only those that split into exactly one
			// key and one value and whose lower-cased key is one of the three color keys. It then
			// picks by position in the list, not in the input, so if both the true-color and
			// color-index keys appear, the color index wins wherever it sits.
			var availablePairs = l.Skip(2)
                    .Select(s => s.Split(new[] { '=' }))
                    .Where(s => s.Length == 2)
                    .Select(s => new { param = s[0].Trim().ToLower(), value = s[1].Trim() })
                    .Where(pair => rotationParameters.Contains(pair.param))
                    .OrderBy(pair => rotationParameters.IndexOf(pair.param)).FirstOrDefault()  ;

            if (availablePairs != null)
            {
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.ColorMode, availablePairs.value, true, true,  true));
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.Color, availablePairs.param, false, true, true));
            }
            else
            {
                // With no color field the segment falls back to the by-layer key paired with
                // NoColorMode, so Code still writes a color field for it.
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.ColorMode, LinetypeConstants.NoColorMode, true, true, true));
                LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(LinetypeConstants.Color, LinetypeManager.SegmentPropertiesMap[LinetypeConstants.ByLayer], false, true, true));
            }
        }
        private void SetSegmentParameterValue(string[] l, string name, bool visible, bool editable, double defaultValue)
        {
            // Each field is compared with its spaces removed and lower-cased, so the map's keys
            // must be lowercase to match, and a field with spaces around = still matches; only the
            // first matching field from index 2 onward counts.
            string shortParameter = LinetypeManager.SegmentPropertiesMap[name] + "=";
            for (var j = 2; j < l.Length; j++)
            {
                if (l[j].Replace(" ", "").ToLower().StartsWith(shortParameter))
                {
                    LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(name, l[j].Substring(shortParameter.Length), true, visible, editable));
                    return;
                }
            }
            // The default is written with the current culture's number format.
            LinetypeSegmentPropertyList.Add(new LinetypeSegmentProperty(name, defaultValue.ToString(), true, visible, editable));
        }
    }

}
