/*
 * Models one linetype definition as a bindable view-model: its name, description and a list of
 * LinetypeSegment items built from the two-line text form ("*NAME,description" and "A,...").
 * Definitions come either from those text lines or from a LinetypeTableRecord in a drawing.
 * Drawing records are first turned back into the same text form, so both paths share UpdateDashes.
 * CodeLine2 and GetCode rebuild the text from the current state. A preview is drawn lazily through
 * LinetypeManager.PreviewLinetype, and its two cache flags are cleared by scale and aspect-ratio
 * changes.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Media.Imaging;
 
//Autodesk namespaces
using Arx = Autodesk.AutoCAD.Runtime;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcDbg = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;

using TELBEZO.Util.WPF;

#endregion

namespace TELBEZO.CIM.LinetypeManager
{
    public partial class Linetype : ViewModelObject
    {
        #region Properties

        private string _Name;
        private string _Description;
        private double _Scale;
        private ObservableCollection<LinetypeSegment> _Segments;
        /// <summary>
        /// True once a render of _Bitmap has been attempted; cleared by InitializePreview so the
        /// next PreviewImage read renders again.
        /// </summary>
        private bool _IsPreviewInitialized;
        /// <summary>
        /// True once _PreviewImage has been cut from _Bitmap; cleared separately so an aspect-ratio
        /// change re-crops without re-rendering.
        /// </summary>
        private bool _IsPreviewImageCreated;
        private Bitmap _Bitmap;
        /// <summary>
        /// Height-to-width ratio of the cropped preview; both constructors start it at 0.1.
        /// </summary>
        private double _PreviewImageAspectRatio;
        private BitmapImage _PreviewImage;
        private bool _IsUndeterminedRotation;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds a linetype from its two text lines: a header with name and optional description,
        /// and the "A,..." pattern line.
        /// </summary>
        internal Linetype(string codeLine1, string codeLine2)
        {
            _Scale = UserSettings.GetInstance().Scale;
            _Segments = new ObservableCollection<LinetypeSegment>();
            _PreviewImageAspectRatio = 0.1;

            // The first line must start with "*" followed by the name. Everything after
            // the first comma is the description, even if it holds more commas.
            string[] definition = codeLine1.Substring("*".Length).Split(new char[] { ',' });

            // The Name setter drops blank names and names that fail the regex, leaving _Name null
            // here; the check below turns that into an exception.
            Name = definition[0];

            if (Name == null)
            {
                throw new LinetypeException("Invalid linetype name.");
            }

            // The description is cut from the raw line by length rather than taken from the split.
            // The setter still ignores it when it is blank or contains a comma, leaving the
            // description null.
            Description = definition.Length > 1 ? codeLine1.Substring("*".Length + Name.Length + 1) : String.Empty;

            UpdateDashes(codeLine2);
        }

        /// <summary>
        /// Reads a linetype from the drawing's linetype table and rewrites each dash as pattern
        /// text, so it can be parsed like a text definition.
        /// </summary>
        internal Linetype(Autodesk.AutoCAD.ApplicationServices.Document document, AcDbg.ObjectId linetypeId)
        {
            _Scale = UserSettings.GetInstance().Scale;
            _Segments = new ObservableCollection<LinetypeSegment>();
            _PreviewImageAspectRatio = 0.1;

            string codeLine2 = "A".Substring(0, 1);

            using (AcDbg.Transaction transaction = document.TransactionManager.StartTransaction())
            {
                using (AcDbg.LinetypeTableRecord linetypeInfo = transaction.GetObject(linetypeId, AcDbg.OpenMode.ForRead) as AcDbg.LinetypeTableRecord)
                {
                    Name = linetypeInfo.Name;
                    Description = linetypeInfo.Comments;
                    // Plain dashes add only their length. Dashes that carry a text style become a
                    // bracketed "[shape-or-text,style,offsets,scale,rotation]" element, preceded
                    // by their length when it is nonzero.
                    for (int i = 0; i < linetypeInfo.NumDashes; i++)
                    {
                        AcDbg.ObjectId styleId = linetypeInfo.ShapeStyleAt(i);
                        if (!styleId.Equals(AcDbg.ObjectId.Null))
                        {
                            double length = linetypeInfo.DashLengthAt(i);
                            if (length != 0)
                            {
                                codeLine2 += string.Format("{0}{1}", ',', length);
                            }
                            string code = string.Format("{0}", '[');
                            using (AcDbg.TextStyleTableRecord textStyle = transaction.GetObject(styleId, AcDbg.OpenMode.ForRead) as AcDbg.TextStyleTableRecord)
                            {
                                // A positive shape number means a shape from a shape file.
                                // Otherwise the dash carries a text string in a text style.
                                if (linetypeInfo.ShapeNumberAt(i) > 0)
                                {
                                    // The shape's name is read from a temporary Shape entity that
                                    // is appended to model space and erased again. Model space is
                                    // therefore opened for write, and the transaction is committed
                                    // at the end.
                                    using (AcDbg.Shape shape = new AcDbg.Shape())
                                    {
                                        shape.StyleId = styleId;
                                        shape.ShapeNumber = (Int16)linetypeInfo.ShapeNumberAt(i);
                                        AcDbg.BlockTable blocktable = transaction.GetObject(document.Database.BlockTableId, AcDbg.OpenMode.ForRead) as AcDbg.BlockTable;
                                        AcDbg.BlockTableRecord modelspace = transaction.GetObject(blocktable[AcDbg.BlockTableRecord.ModelSpace], AcDbg.OpenMode.ForWrite) as AcDbg.BlockTableRecord;
                                        modelspace.AppendEntity(shape);
                                        code += shape.Name;
                                        shape.Erase();
                                    }
                                    // Shapes are referenced by the style's file name, texts by the
                                    // style's name.
                                    code += string.Format("{0}{1}", ',', textStyle.FileName);
                                }
                                else
                                {
                                    code += string.Format("\"{0}\"", linetypeInfo.TextAt(i));
                                    code += string.Format("{0}{1}", ',', textStyle.Name);
                                }
                            }
                            AcGe.Vector2d offset = linetypeInfo.ShapeOffsetAt(i);
                            // The record gives rotation in radians; the pattern text uses degrees,
                            // e.g. π/2 gives 90.
                            double rotation = linetypeInfo.ShapeRotationAt(i) * 180 / Math.PI;
                            bool isUcsOriented = linetypeInfo.ShapeIsUcsOrientedAt(i);
                            double scale = linetypeInfo.ShapeScaleAt(i);
                            bool isInPaperSpace = linetypeInfo.ShapeNumberAt(i) > 0;
                            code += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["HorizontalOffset"], '=', offset.X);
                            code += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["VerticalOffset"], '=', offset.Y);
                            code += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["Scale"], '=', scale);
                            code += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["Rotation"], '=', rotation);
                            code += string.Format("{0}", ']');
                            codeLine2 += string.Format("{0}{1}", ',', code);
                            this.IsUndeterminedRotation = true;// This is not good, would be better to check it in rotation, but I have not been able to check what the rotation is.

                        }
                        else
                        {
                            double length = linetypeInfo.DashLengthAt(i);
                            codeLine2 += string.Format("{0}{1}", ',', length);
                        }
                    }
                }
                transaction.Commit();
            }

            UpdateDashes(codeLine2);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the header line, e.g. "*GAS,Gas line".
        /// </summary>
        internal string GetCode() { return "*" + Name + ',' + Description; }

        public string CodeLine2
        {
            get
            {
                // Each segment adds ",code" after "A", giving the definition's second line.
                string code = "A".Substring(0, 1);
                foreach (LinetypeSegment segment in this.Segments)
                {
                    code += string.Format("{0}{1}", ',', segment.Code);
                }
                return code;
            }
        }

        /// <summary>
        /// Parses a pattern line into Segments, appending after any existing segments. Quoted text
        /// is first swapped for GUID keys, so commas or brackets inside it cannot break the split.
        /// For example, A,.5,-.2,["GAS",STANDARD,S=.1],-.25 yields the segments .5, -.2,
        /// ["GAS",STANDARD,S=.1] and -.25.
        /// </summary>
        private void UpdateDashes(string codeLine2)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            string[] parts = codeLine2.Split(new char[] { '"' });
            string code = parts.First();
            // After splitting on quotes, odd indexes are the text between a pair of quotes; even
            // indexes are the code around it.
            for (int i = 1; i < parts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    code += "\"" + parts[i];
                }
                else
                {
                    string key = Guid.NewGuid().ToString();
                    texts.Add(key, parts[i]);
                    code += "\"" + key;
                }
            }
            // The definition line starts with "A", which is cut off. After splitting on brackets,
            // even indexes hold plain dash and gap values and odd indexes hold the contents of one
            // embedded text or shape.
            string[] linePatterns = code.Substring("A".Length).Split(new char[] { '[', ']' });
            for (int i = 0; i < linePatterns.Length; i++)
            {
                string linePattern = linePatterns[i];
                // Puts the original quoted text back in place of its GUID key before the segment
                // is built.
                if (linePattern.Contains('"'))
                {
                    foreach (string key in texts.Keys)
                    {
                        linePattern = linePattern.Replace(key, texts[key]);
                    }
                }
                if (i % 2 == 0)
                {
                    if (!string.IsNullOrWhiteSpace(linePattern))
                    {
                        foreach (string value in linePattern.Trim(',').Split(new char[] { ',' }))
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                Segments.Add(new LinetypeSegment(value));
                            }
                        }
                    }
                }
                else
                {
                    Segments.Add(new LinetypeSegment(string.Format("{0}{1}{2}", '[', linePattern, ']')));
                }
            }
        }

        /// <summary>
        /// Search for undetermined rotation segments and replace them by the specified rotation.
        /// </summary>
        /// <param name="xyRotation"></param>
        internal void UpdateUndeterminedRotation(string xyRotation)
        {
            foreach (LinetypeSegment segment in Segments.Where(s => s.IsShapeOrText))
            {
                segment.GetSegmentPropertyByName("Rotation").Value = xyRotation;
            }
            this.IsUndeterminedRotation = false;
        }

        /// <summary>
        /// Yields each distinct non-null shape name once, in first-seen order, comparing
        /// case-insensitively. The enumeration is lazy, so it reflects Segments at the time it is
        /// iterated.
        /// </summary>
        internal IEnumerable<string> GetDuplicateNames()
        {
            List<string> previousNames = new List<string>();
            foreach (LinetypeSegment segment in this.Segments)
            {
                string name = segment.GetSegmentShapeName();
                if (name == null || previousNames.Contains(name, StringComparer.InvariantCultureIgnoreCase))
                {
                    continue;
                }
                previousNames.Add(name);
                yield return name;
            }
        }

        #endregion
        
        #region ViewModel Properties
        
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Names are uppercased and must match LinetypeNameRegex. A rejected value keeps
                // the old name, but the change event still fires so bound controls show the kept
                // value again.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    var newValue = value.ToUpper();
                    if (LinetypeManager.LinetypeNameRegex.IsMatch(newValue))
                    {
                        _Name = newValue;
                    }
                }
                RaisePropertyChanged("Name");
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // Blank values and values with a comma are ignored, since a comma would split the
                // header line when it is parsed again.
                if (!string.IsNullOrWhiteSpace(value) && !value.Contains(','))
                {
                    _Description = value;
                }
                RaisePropertyChanged("Description");
            }
        }

        internal ObservableCollection<LinetypeSegment> Segments
        {
            get
            {
                return _Segments;
            }
            set
            {
                _Segments = value;
            }
        }

        public BitmapImage PreviewImage
        {
            // Reading the image builds it if needed, so the first binding read triggers the
            // render.
            get
            { 
                CreatePreviewImage(); 
                return _PreviewImage; 
            }
        }

        public double PreviewAspectRatio
        {
            get 
            {
                return _PreviewImageAspectRatio;
            }
            set
            {
                _PreviewImageAspectRatio = value;
                // Only the crop is invalidated; the rendered bitmap is reused.
                _IsPreviewImageCreated = false;
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Returns 20 divided by the sum of all positive Length and Distance values. For example,
        /// lengths .5 and .25 give 20 / .75 ≈ 26.67. With no positive values it returns 20.
        /// </summary>
        internal double GetTotalLenght() 
        {
            var max_length = 20.0;
            var total = 0.0;
            foreach (var item in Segments)
            {
                var segment = item as LinetypeSegment;
                var prop = segment.GetSegmentPropertyByName("Length");
                double value;
                if (prop != null && double.TryParse(prop.Value, out value) && value > 0)
                {
                    total += value;
                }
                prop = segment.GetSegmentPropertyByName("Distance");
                if (prop != null && double.TryParse(prop.Value, out value) && value > 0)
                {
                    total += value;
                }
            }
            if (total > 0)
                return (max_length / total);
            else
                return max_length;
        }

        internal double GetLinetypeScale()
        {
            return _Scale;
        }

        internal void SetLinetypeScale(double value)
        {
            // Only a real change discards the preview; the next PreviewImage read renders again at
            // the new scale.
            if (_Scale != value)
            {
                _Scale = value;
                InitializePreview();
            }
        }

        /// <summary>
        /// True whenever any shape or text segment exists, independent of IsUndeterminedRotation.
        /// </summary>
        internal bool HasUndeterminedRotation
        {
            get { return Segments.Any(s => s.IsShapeOrText); }
        }
            
        public bool IsUndeterminedRotation
        {
            get { return _IsUndeterminedRotation; }
            private set { _IsUndeterminedRotation = value; }
        }

        public override string ToString()
        { 
            return this.Name.ToString();
        }

        internal void InitializePreview()
        {
            _IsPreviewInitialized = false;
            _IsPreviewImageCreated = false;
        }

        /// <summary>
        /// Works in two stages. The bitmap is rendered once per InitializePreview, and any
        /// exception during rendering is swallowed, leaving it null. A band of the chosen ratio is
        /// then cut from it.
        /// </summary>
        internal void CreatePreviewImage()
        {
            if (!_IsPreviewInitialized)
            {
                _IsPreviewInitialized = true;
                _Bitmap = null;
                try
                {
                    _Bitmap = LinetypeManager.PreviewLinetype(this);
                }
                catch
                {
                }
            }            
            if (!_IsPreviewImageCreated)
            {
                _IsPreviewImageCreated = true;
                if (_Bitmap != null)
                {
                    // Calcula un tamaño de imagen en pixeles (1280 x 1600) que cumpla con el ratio de aspecto dado
                    int height = Convert.ToInt32(1280.0 * _PreviewImageAspectRatio);
                    // Centres the band vertically. With ratio 0.1 the height is 128 and delta is
                    // (1600 − 128) / 2 = 736, so rows 736 to 863 are copied.
                    int delta = (1600 - height) / 2;
                    Rectangle previewRectangle = new Rectangle(0, delta, 1280, height);
                    Bitmap previewBitmap = new Bitmap(previewRectangle.Width, previewRectangle.Height);
                    using (Graphics g = Graphics.FromImage(previewBitmap))
                    {
                        g.DrawImage(_Bitmap, new Rectangle(0, 0, previewBitmap.Width, previewBitmap.Height), previewRectangle, GraphicsUnit.Pixel);
                    }
                    _PreviewImage = LinetypeManager.BitmapToImageSource(previewBitmap);
                }
                else
                {
                    // A failed or missing render yields a null image instead of an exception.
                    _PreviewImage = null;
                }
            }
        }

        #endregion
    }
}
