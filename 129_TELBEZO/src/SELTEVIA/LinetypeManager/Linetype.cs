/*
 * Holds one linetype definition as a bindable view model, in the two-line text form: a header
 * "*NAME,description" and a pattern line starting with "A". It is built either from those two
 * lines or from a drawing's LinetypeTableRecord. The record is first written out as a pattern
 * line, so both paths end in ParseCodeLine2, which splits the pattern into LinetypeSegment items;
 * CodeLine2 joins them back into text. The preview bitmap is rendered lazily by LinetypeManager
 * and cached behind two flags, which SetScale, PreviewAspectRatio and PreviewImageChanged reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.Util;
using TELBEZO.Util.WPF;
using Bitmap = System.Drawing.Bitmap;
using BitmapImage = System.Windows.Media.Imaging.BitmapImage;

namespace TELBEZO.SELTEVIA.LinetypeManager {
	public class Linetype : ViewModelObject {
		private string _Name;

		private string _Description;

		private double _Scale;

		private ObservableCollection<LinetypeSegment> _Segments;

		/// <summary>
		/// True once the full bitmap has been rendered (or rendering has failed) for the current
		/// scale.
		/// </summary>
		private bool _PreviewImageSet;

		/// <summary>
		/// True once the cropped preview has been cut from _PreviewImageBase for the current aspect
		/// ratio.
		/// </summary>
		private bool _PreviewAspectRatioSet;

		/// <summary>
		/// Full render from LinetypeManager.GetBitmapFromLinetype; null when rendering threw.
		/// </summary>
		private Bitmap _PreviewImageBase;

		private double _PreviewAspectRatio;

		private BitmapImage _PreviewImage;

		private bool _IsUndeterminedRotation;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Linetype(string codeLine1, string codeLine2) {
			_Scale = UserSettings.GetUserSettings().Scale;
			_Segments = new ObservableCollection<LinetypeSegment>();
			_PreviewAspectRatio = 0.1;
			// Example: "*DASHED,Dashed line" drops the star and splits into ["DASHED", "Dashed
			// line"].
			string[] nameAndDesc = codeLine1.Substring("*".Length).Split(new char[] {','});
			Name = nameAndDesc[0];

			// The Name setter keeps the old (null) value for blank names or names failing
			// NameRegex, so an invalid header ends here.
			if ( Name == null ) {
				throw new LinetypeException("Display name is null.");
			}

			// The description is everything after the first comma, taken from the raw line so that
			// later commas are kept.
			Description = nameAndDesc.Length > 1 ? codeLine1.Substring("*".Length + Name.Length + 1) : string.Empty;

			ParseCodeLine2(codeLine2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Linetype(Document document, ObjectId linetypeId) {
			_Scale = UserSettings.GetUserSettings().Scale;
			_Segments = new ObservableCollection<LinetypeSegment>();
			_PreviewAspectRatio = 0.1;
			// The pattern text is rebuilt from the record's dashes and then parsed like a file
			// line.
			string codeLine2 = "A"[0].ToString();

			using (Transaction transaction = document.TransactionManager.StartTransaction()) {
				using (LinetypeTableRecord linetypeTableRecord = transaction.GetObject(linetypeId, OpenMode.ForRead) as LinetypeTableRecord) {
					Name = linetypeTableRecord.Name;
					Description = linetypeTableRecord.Comments;

					for (int j = 0; j < linetypeTableRecord.NumDashes; j++) {
						ObjectId id = linetypeTableRecord.ShapeStyleAt(j);

						// A dash with a style id carries an embedded shape or text element,
						// written out as a bracketed segment.
						if ( !id.Equals(ObjectId.Null) ) {
							double num = linetypeTableRecord.DashLengthAt(j);

							// A non-zero dash length attached to the element becomes its own plain
							// segment ahead of the bracket.
							if ( num != 0.000 ) {
								codeLine2 += string.Format("{0}{1}", ',', num);
							}

							string text = string.Format("{0}", '[');
							string segmentText;

							using (TextStyleTableRecord textStyle = transaction.GetObject(id, OpenMode.ForRead) as TextStyleTableRecord) {
								// A positive shape number means a shape. A temporary Shape is
								// appended to model space so that its Name can be read, and is
								// then erased.
								if ( linetypeTableRecord.ShapeNumberAt(j) > 0 ) {
									using (Shape shape = new Shape()) {
										shape.StyleId = id;
										shape.ShapeNumber = (short)linetypeTableRecord.ShapeNumberAt(j);
										BlockTable blockTable = transaction.GetObject(document.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
										(transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord).AppendEntity(shape);
										segmentText = text + shape.Name;
										shape.Erase();
									}

									// Shape elements name the style's font file, while text
									// elements name the text style itself.
									segmentText += string.Format("{0}{1}", ',', textStyle.FileName);
								} else {
									segmentText = text + "\"" + linetypeTableRecord.TextAt(j) + "\"";
									segmentText += string.Format("{0}{1}", ',', textStyle.Name);
								}
							}

							Vector2d vector2d = linetypeTableRecord.ShapeOffsetAt(j);
							// Record rotation is in radians and is written in degrees, e.g. π/2
							// becomes 90.
							double num2 = linetypeTableRecord.ShapeRotationAt(j) * 180.0 / Math.PI;
							linetypeTableRecord.ShapeIsUcsOrientedAt(j);
							double num3 = linetypeTableRecord.ShapeScaleAt(j);
							linetypeTableRecord.ShapeNumberAt(j);
							segmentText += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["XOffset"], '=', vector2d.X);
							segmentText += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["YOffset"], '=', vector2d.Y);
							segmentText += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["Scale"], '=', num3);
							segmentText += string.Format(",{0}{1}{2}", LinetypeManager.PropertyCodes["Rotation"], '=', num2);
							segmentText += "]";
							codeLine2 += string.Format("{0}{1}", ',', segmentText);
							// Once any element is embedded, the rotation is flagged as
							// undetermined until SetShapeRotation sets it.
							IsUndeterminedRotation = true;
						} else {
							// Without a style the value is a plain dash (positive), space
							// (negative) or dot (zero).
							double segmentText2 = linetypeTableRecord.DashLengthAt(j);
							codeLine2 += string.Format("{0}{1}", ',', segmentText2);
						}
					}
				}

				transaction.Commit();
			}

			ParseCodeLine2(codeLine2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string GetCodeLine1() {
			// Example: Name "DASHED" and Description "Dashed line" give "*DASHED,Dashed line".
			return "*" + Name + ',' + Description;
		}

		public string CodeLine2 {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Starts with "A" and appends each segment's Code, e.g. segments "0.5" and "-0.25"
				// give "A,0.5,-0.25".
				string text = "A".Substring(0, 1);

				foreach (LinetypeSegment segment in Segments) {
					text += string.Format("{0}{1}", ',', segment.Code);
				}

				return text;
			}
		}

		public string Name {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return _Name;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// Names are stored in upper case. A rejected value leaves the old name, but the
				// change is still raised so bindings show the kept value.
				if ( !string.IsNullOrWhiteSpace(value) ) {
					string value2 = value.ToUpper();

					if ( LinetypeManager.NameRegex.IsMatch(value2) ) {
						_Name = value2;
					}
				}

				RaisePropertyChanged("Name");
			}
		}

		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return _Description;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// A comma would break the header, where the first comma divides name from
				// description.
				if ( !string.IsNullOrWhiteSpace(value) && !value.Contains(',') ) {
					_Description = value;
				}

				RaisePropertyChanged("Description");
			}
		}

		internal ObservableCollection<LinetypeSegment> Segments {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return _Segments;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// Replaces the list without raising PropertyChanged.
				_Segments = value;
			}
		}

		public BitmapImage PreviewImage {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				SetPreviewImage();
				return _PreviewImage;
			}
		}

		public double PreviewAspectRatio {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return _PreviewAspectRatio;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				// Clears only the crop flag, so the next preview reuses the cached render and just
				// crops it again.
				_PreviewAspectRatio = value;
				_PreviewAspectRatioSet = false;
			}
		}

		internal double GetPreviewWidth() {
			// A fixed preview length of 20 is spread over one pattern repeat.
			double result = 20.0;
			double result2 = 0.0;

			foreach (LinetypeSegment segment in Segments) {
				LinetypeSegmentProperty linetypeSegmentProperty = segment.GetProperty("DashLength");
				// Only positive, parsable dash and space lengths count toward the repeat length.
				if ( linetypeSegmentProperty != null && double.TryParse(linetypeSegmentProperty.Value, out var result3) && result3 > 0.0 ) {
					result2 += result3;
				}

				LinetypeSegmentProperty linetypeSegmentProperty2 = segment.GetProperty("SpaceLength");
				if ( linetypeSegmentProperty2 != null && double.TryParse(linetypeSegmentProperty2.Value, out var result4) && result4 > 0.0 ) {
					result2 += result4;
				}
			}

			if ( result2 > 0.0 ) {
				// Example: dash 0.5 plus space 0.25 gives 20 / 0.75 ≈ 26.67; with no lengths the
				// 20 is returned unchanged.
				return result / result2;
			}

			return result;
		}

		internal double GetScale() {
			return _Scale;
		}

		internal void SetScale(double value) {
			// Both caches are dropped only on a real change, so setting the same scale again does
			// not re-render.
			if ( _Scale != value ) {
				_Scale = value;
				PreviewImageChanged();
			}
		}

		internal bool HasShape() {
			return Segments.Any((LinetypeSegment s) => s.HasShape());
		}

		public bool IsUndeterminedRotation {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return _IsUndeterminedRotation;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set {
				_IsUndeterminedRotation = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString() {
			return Name.ToString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void PreviewImageChanged() {
			_PreviewImageSet = false;
			_PreviewAspectRatioSet = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetPreviewImage() {
			// Rendering runs once per invalidation. Any exception is swallowed, which leaves the
			// base bitmap null.
			if ( !_PreviewImageSet ) {
				_PreviewImageSet = true;
				_PreviewImageBase = null;

				try {
					_PreviewImageBase = LinetypeManager.GetBitmapFromLinetype(this);
				}
				catch {
				}
			}

			if ( !_PreviewAspectRatioSet ) {
				_PreviewAspectRatioSet = true;

				if ( _PreviewImageBase != null ) {
					// Crop height is 1280 × ratio; at the default 0.1 that is 128 px, with top
					// (1600 − 128) / 2 = 736, a strip centred in a 1600-pixel height.
					int num = Convert.ToInt32(1280.0 * _PreviewAspectRatio);
					int num2 = (1600 - num) / 2;
					System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, num2, 1280, num);
					Bitmap bitmap = new Bitmap(rectangle.Width, rectangle.Height);

					using (Graphics graphics = Graphics.FromImage(bitmap)) {
						graphics.DrawImage(_PreviewImageBase, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), rectangle, GraphicsUnit.Pixel);
					}

					_PreviewImage = LinetypeManager.CreateBitmapImageFromBitmap(bitmap);
					return;
				}

				// With no base render the preview is null rather than a stale image.
				_PreviewImage = null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ParseCodeLine2(string codeLine2) {
			// Quoted text can hold commas and brackets. Each quoted run is swapped for a GUID
			// before splitting and restored afterwards.
			Dictionary<string, string> textStrings = new Dictionary<string, string>();
			string[] sections = codeLine2.Split(new char[1] {'"'});
			string replacedCodeLine2 = sections.First();

			for (int i = 1; i < sections.Length; i++) {
				// After splitting on quotes, odd sections lie inside quotes: 'A,.5,["HW",STD],-.2'
				// gives ["A,.5,[", "HW", ",STD],-.2"].
				if ( i % 2 == 0 ) {
					replacedCodeLine2 += "\"" + sections[i];
				} else {
					string newGuid = Guid.NewGuid().ToString();
					textStrings.Add(newGuid, sections[i]);
					replacedCodeLine2 += "\"" + newGuid;
				}
			}

			// Drops the leading "A" and splits on brackets. Even parts sit outside brackets and
			// hold comma-separated plain values; odd parts are bracket contents.
			string[] array = replacedCodeLine2.Substring("A".Length).Split('[', ']');

			for (int j = 0; j < array.Length; j++) {
				string text = array[j];

				// Only parts that still contain a quote can hold a placeholder.
				if ( text.Contains('"') ) {
					foreach (string item in textStrings.Keys) {
						text = text.Replace(item, textStrings[item]);
					}
				}

				if ( j % 2 == 0 ) {
					if ( !string.IsNullOrWhiteSpace(text) ) {
						// Stray commas left by the bracket split are trimmed, e.g. ",.5," gives
						// the single segment ".5".
						string[] array3 = text.Trim(new char[1] {','}).Split(new char[1] {','});
						foreach (string text2 in array3) {
							if ( !string.IsNullOrWhiteSpace(text2) ) {
								Segments.Add(new LinetypeSegment(text2));
							}
						}
					}
				} else {
					// Bracket contents become one segment, with the brackets put back.
					Segments.Add(new LinetypeSegment(string.Format("{0}{1}{2}", '[', text, ']')));
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal IEnumerable<string> GetShapeNames() {
			// Yields each distinct shape name once, compared without regard to case, in segment
			// order. Null names are skipped, and nothing runs until the result is enumerated.
			List<string> shapeNames = new List<string>();

			using (IEnumerator<LinetypeSegment> enumerator = Segments.GetEnumerator()) {
				while (enumerator.MoveNext()) {
					string shapeName = enumerator.Current.GetShapeName();

					if ( shapeName != null && !shapeNames.Contains(shapeName, StringComparer.InvariantCultureIgnoreCase) ) {
						shapeNames.Add(shapeName);
						yield return shapeName;
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetShapeRotation(string value) {
			// Sets the "R" property on each segment whose HasShape is true, then clears the
			// undetermined flag.
			foreach (LinetypeSegment item in Segments.Where((LinetypeSegment s) => s.HasShape())) {
				item.GetProperty("R").Value = value;
			}

			IsUndeterminedRotation = false;
		}
	}
}
