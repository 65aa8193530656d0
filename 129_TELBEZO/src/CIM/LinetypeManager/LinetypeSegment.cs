/*
 * Parses one segment of a linetype definition into a list of named properties, and rebuilds the
 * segment's text from those properties. The constructor picks the kind from the input's form. A
 * bracketed entry that starts with the TEXT keyword is text, and any other bracketed entry is a
 * shape. A plain number is a line or dot when it is zero or more, and a space when it is negative.
 * For bracketed entries the first two comma-separated words become fixed properties, and the
 * remaining words are scanned for key=value parameters. Code and Name read these properties back
 * by name through GetSegmentProperty, so they rely on the constructor having added every property
 * they ask for.
 */
using TELBEZO.Util.WPF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LinetypeManager
{
    internal partial class LinetypeSegment : ViewModelObject
    {

        /// <summary>
        /// Parsed values in the order they were added; lookups return the first entry whose name
        /// matches, so a later entry with the same name is never reached.
        /// </summary>
        internal List<LinetypeSegmentProperty> segmentProperties;
        /// <summary>
        /// Set only in the constructor; it decides which properties exist and how Code and Name
        /// format them.
        /// </summary>
        private readonly SegmentType type;

        /// <summary>
        /// For example, "-2.5" becomes a Space holding "2.5", and "0.5" becomes a LineOrDot; any
        /// other unbracketed text that does not parse as a number throws LinetypeException with the
        /// input appended.
        /// </summary>
        internal LinetypeSegment(String l)
        {
            segmentProperties = new List<LinetypeSegmentProperty>();
            // This test must run before the plain "[" test, because text entries also start with a
            // bracket.
            if (l.StartsWith("[" + TEXT + ","))
            {
                type = SegmentType.Text;
                // Expects at least two words here: the quoted text and its style.
                String[] words = splitSegmentContent(l);
                // The surrounding quotes are stripped here; Code adds them back when writing the
                // value.
                segmentProperties.Add(new LinetypeSegmentProperty(TEXT_STRING, words[0].Trim('"'), false, true, true));
                segmentProperties.Add(new LinetypeSegmentProperty(TEXT_STYLE, words[1].ToUpper(), false, true, true));
                EnumerateSegmentPropeties(words);
            }
            else if (l.StartsWith("["))
            {
                type = SegmentType.Shape;
                String[] words = splitSegmentContent(l);
                segmentProperties.Add(new LinetypeSegmentProperty(SHAPES_FILE, words[0], false, true, true));
                segmentProperties.Add(new LinetypeSegmentProperty(SHAPES_NAME, words[1], false, true, true));
                EnumerateSegmentPropeties(words);
            }
            else if (Double.TryParse(l, out double number)){
                // Zero counts as LineOrDot; Name later labels that case "Dot".
                if (number >= 0){
                    type = SegmentType.LineOrDot;
                    segmentProperties.Add(new LinetypeSegmentProperty(LINE, number.ToString(), true, true, false));
                }else{
                    type = SegmentType.Space;
                    // The magnitude is stored, and Code puts the "-" back, so "-2.5" is stored as
                    // "2.5" and written as "-2.5".
                    segmentProperties.Add(new LinetypeSegmentProperty(SPACE, (-number).ToString(), true, false, false));
                }

            }
            else
            {
                throw new LinetypeException(ERROR_PARSE_SEGMENT + l);
            }

        }

        internal SegmentType GetSegmentType() {
            return type;
        }

        /// <summary>
        /// True for both bracketed kinds, which carry the rotation, scale and offset parameters.
        /// </summary>
        internal Boolean TextRelated() {
            return (type == SegmentType.Shape || type== SegmentType.Text);
        }


        /// <summary>
        /// Reverses the constructor's parse, writing bracketed entries as the two fixed words
        /// followed by the parameters from AddShapeParameters.
        /// </summary>
        internal String Code
        {
            get
            {
                String line = String.Empty;
                switch (GetSegmentType())
                {
                    case SegmentType.LineOrDot:
                        line = GetSegmentProperty(LINE).Value;
                        break;
                    case SegmentType.Space:
                        line = "-" + GetSegmentProperty(SPACE).Value;
                        break;
                    case SegmentType.Text:
                        line = "[";
                        line += TEXT + ",\"" + this.GetSegmentProperty(TEXT_STRING).Value + "\"," + this.GetSegmentProperty(TEXT_STYLE).Value;
                        line = AddShapeParameters(line);
                        line += "]";
                        break;
                    case SegmentType.Shape:
                        line = "[";
                        line += this.GetSegmentProperty(SHAPES_FILE).Value + "," + this.GetSegmentProperty(SHAPES_NAME).Value;
                        line = AddShapeParameters(line);
                        line += "]";
                        break;
                    default:
                        break;
                }
                return line;
            }
        }

        public String Name {
            get {
                switch (GetSegmentType()) {
                    case SegmentType.LineOrDot:
                        double line = GetSegmentProperty(LINE).getValueAsNumber();
                        if (line > 0)
                        {
                            return String.Format("{0} mm Line", line);
                        }
                        else
                        {
                            return "Dot";
                        }
                    case SegmentType.Space:
                        return "Space " + this.GetSegmentProperty(SPACE).Value + "mm";
                    case SegmentType.Text:
                        return "Text: " + this.GetSegmentProperty(TEXT_STRING).Value + " - " + this.GetSegmentProperty(TEXT_STYLE).Value + "mm";
                    case SegmentType.Shape:
                        return "Shape: " + this.GetSegmentProperty(SHAPES_FILE).Value + " - " + this.GetSegmentProperty(SHAPES_NAME).Value + "mm";
                    default:
                        return String.Empty;
                }
            }
        }

        private String AddShapeParameters(String l)
        {
            // Parameters are always written in the order rotation, start point, scale, offset,
            // whatever order they had in the input; each key letter comes from
            // LinetypeManager.lowercaseAlphabet.
            l += String.Format(",{0}{1}{2}", LinetypeManager.lowercaseAlphabet[WORD_ROTATION], '=', this.GetSegmentProperty(WORD_ROTATION).Value);
            l += String.Format(",{0}{1}{2}", LinetypeManager.lowercaseAlphabet[WORD_START_POINT], '=', this.GetSegmentProperty(WORD_START_POINT).Value);
            l += String.Format(",{0}{1}{2}", LinetypeManager.lowercaseAlphabet[WORD_SCALE], '=', this.GetSegmentProperty(WORD_SCALE).Value);
            // This property stores the key of the chosen offset parameter rather than a number,
            // and WORD_OFFSET holds its value; together they rebuild one "key=value" pair.
            LinetypeSegmentProperty annotationPointParam = GetSegmentProperty(WORD_X_AND_Y_OFFSET);
            if (annotationPointParam != null)
            {
                l += String.Format(",{0}{1}{2}", annotationPointParam.Value, '=', this.GetSegmentProperty(WORD_OFFSET).Value);
            }
            return l;
        }

        internal LinetypeSegmentProperty GetSegmentProperty(String propertyName) {
            foreach (LinetypeSegmentProperty lineSegmentProperty in segmentProperties)
            {
                // Matches names ignoring case under the invariant culture; returns null when no
                // property matches.
                if (String.Equals(lineSegmentProperty.Name, propertyName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return lineSegmentProperty;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for every kind except Shape, including Text.
        /// </summary>
        internal String GetTextShapeName() {
            if (GetSegmentType() == SegmentType.Shape)
            {
                return this.GetSegmentProperty(SHAPES_NAME).Value;
            }
            return null;
        }

        public override string ToString()
        {
            return GetSegmentType().ToString();
        }

        private static String[] splitSegmentContent(String l)
        {
            // Strips the outer brackets and splits on every comma, so "[A,B,k=1]" yields "A", "B"
            // and "k=1".
            return l.TrimStart('[').TrimEnd(']').Split(',');
        }


        private void EnumerateSegmentPropeties(String[] words)
        {
            // Rotation, start point and scale are always added, falling back to the default when
            // the word is missing, so Code can read them without null checks; all three default
            // to 0.
            addShapeAttribute(words, WORD_ROTATION, false, false, 0);
            addShapeAttribute(words, WORD_START_POINT, true, true, 0);
            addShapeAttribute(words, WORD_SCALE, true, true, 0);
            enumerateTextStyleAttributes(words);
        }

        private void enumerateTextStyleAttributes(String[] words) {
            // The position of a key in this list sets its priority when more than one of these
            // keys is present.
            var rotationParameters = new List<String> { LinetypeManager.lowercaseAlphabet[TEXT_IS_ROTATED], LinetypeManager.lowercaseAlphabet[TEXT_IS_Y_OFFSET], LinetypeManager.lowercaseAlphabet[TEXT_Y_OFFSET] };
            
            // Skips the two fixed words and keeps only words with exactly one '='. Keys are
            // trimmed and lower-cased, and the pair chosen is the one whose key comes first in
            // rotationParameters, not first in the input.
            var optionalTextStyle = words
                .Skip(2)
                .Select(s => s.Split('='))
                .Where(s => s.Length == 2)
                .Select(s => new { param = s[0].Trim().ToLower(), value = s[1].Trim() })
                .Where(pair => rotationParameters.Contains(pair.param))
                .OrderBy(pair => rotationParameters.IndexOf(pair.param))
                .FirstOrDefault();

            if (optionalTextStyle != null)
            {
                segmentProperties.Add(new LinetypeSegmentProperty(WORD_OFFSET, optionalTextStyle.value, true, true, true));
                segmentProperties.Add(new LinetypeSegmentProperty(WORD_X_AND_Y_OFFSET, optionalTextStyle.param, false, true, true));
            }
            else
            {
                // With no matching parameter, the offset defaults to LinetypeManager.ZERO under
                // the TEXT_Y_OFFSET key, so AddShapeParameters still finds both properties.
                segmentProperties.Add(new LinetypeSegmentProperty(WORD_OFFSET, LinetypeManager.ZERO, true, true, true));
                segmentProperties.Add(new LinetypeSegmentProperty(WORD_X_AND_Y_OFFSET, LinetypeManager.lowercaseAlphabet[TEXT_Y_OFFSET], false, true, true));
            }

        }

        private void addShapeAttribute(String[] words, String attribute, Boolean direction, Boolean readOnly, Double defaultValue)
        {
            // Match prefix, such as the key letter followed by "=".
            String param = LinetypeManager.lowercaseAlphabet[attribute] + "=";
            for (int i = 2; i < words.Length; i++)
            {
                // All spaces are removed and the word is lower-cased before comparing, so "K = 2"
                // still matches; the first matching word wins.
                String trimmedWord = words[i].Replace(" ", "");
                if (trimmedWord.ToLower().StartsWith(param))
                {
                    // The value is the rest of the word after "=" and is kept as text, not checked
                    // as a number here.
                    segmentProperties.Add(new LinetypeSegmentProperty(attribute, trimmedWord.Substring(param.Length), true, direction, readOnly));
                    return;
                }
            }
            // A default of 0 is stored as "0" and formatted with the current culture.
            segmentProperties.Add(new LinetypeSegmentProperty(attribute, defaultValue.ToString(), true, direction, readOnly));
        }

    }
}
