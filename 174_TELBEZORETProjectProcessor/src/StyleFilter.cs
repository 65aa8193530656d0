/*
 * Holds one style-rename rule (find string, replacement prefix, element kind, usage and style-type
 * labels) and collects the Revit objects that rule may apply to. Setting Type can fill in a
 * default replacement prefix. The two validity properties pass the find and replacement strings to
 * RevitElementFilter.IsStringValid with different flag sets. ElementAndTypeList switches on Type
 * to gather candidate elements from a document.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using TELBEZO.Wpf.Shared.Models;

using Autodesk.Revit.DB;

using TELBEZO.Revit.Shared.Extensions;


namespace TELBEZO.RET.ProjectProcessor
{
	public class StyleFilter : SelectableCheckableItem
	{
		/// <summary>
		/// The constructor gives these fields non-null starting values.
		/// </summary>
		private string _findString;
		private string _replacementName;
		private StyleFilterType _type;
		private string _usage;
		private string _styleType;

		public string Usage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _usage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// A null assignment is ignored, so Usage keeps its previous value and stays
				// non-null after construction.
				if (value != null)
				{
					_usage = value;
				}
			}
		}

		public string StyleType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _styleType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Like Usage, a null assignment leaves the old value in place.
				if (value != null)
				{
					_styleType = value;
				}
			}
		}

		public string FindString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _findString;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Unlike Usage and StyleType, null is accepted here; ToString then shows nothing
				// between the quotes.
				_findString = value;
			}
		}

		public string ReplacementName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _replacementName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_replacementName = value;
			}
		}

		public StyleFilterType Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The field is stored first; the prefix is then written through the
				// ReplacementName property.
				_type = value;
				// A prefix is only filled in while ReplacementName is null, empty or whitespace,
				// so a typed name survives later type changes. This also keeps an earlier default:
				// on a new filter Type=Text gives "TXT_", and a later Type=Line still leaves
				// "TXT_". Unknown and unlisted values set nothing.
				if (string.IsNullOrWhiteSpace(ReplacementName))
				{
					switch (value)
					{
					case StyleFilterType.Dimension:
					{
						ReplacementName = "DIM_";
						break;
					}
					case StyleFilterType.Text:
					{
						ReplacementName = "TXT_";
						break;
					}
					case StyleFilterType.Line:
					{
						ReplacementName = "LIN_";
						break;
					}
					case StyleFilterType.LinePattern:
					{
						ReplacementName = "LPAT_";
						break;
					}
					case StyleFilterType.FillPattern:
					{
						ReplacementName = "FPAT_";
						break;
					}
					case StyleFilterType.Material:
					{
						ReplacementName = "MAT_";
						break;
					}
					}
				}
			}
		}

		public bool FindStringValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Only the flag set differs from ReplacementNameValid.
				return RevitElementFilter.IsStringValid(FindString, false, true, true, false, false);
			}
		}

		public bool ReplacementNameValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return RevitElementFilter.IsStringValid(ReplacementName, false, false, false, false, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<object> ElementAndTypeList(Document document)
		{
			// Typed as object because the Material case mixes Elements with Category objects.
			List<object> list = new List<object>();
			switch (Type)
			{
			case StyleFilterType.Dimension:
			{
				list.AddRange(DocumentExtensions.GetElementsByAnyOfClasses(document, new Type[] { typeof(Dimension) }));
				break;
			}
			case StyleFilterType.Text:
			{
				list.AddRange(DocumentExtensions.GetElementsByAnyOfClasses(document, new Type[] { typeof(TextNote) }));
				break;
			}
			case StyleFilterType.Line:
			{
				list.AddRange(DocumentExtensions.GetElementsByAnyOfClasses(document, new Type[] { typeof(CurveElement) }));
				break;
			}
			case StyleFilterType.LinePattern:
			{
				list.AddRange(DocumentExtensions.GetElementsByAnyOfClasses(document, new Type[] { typeof(GraphicsStyle) }));
				break;
			}
			case StyleFilterType.FillPattern:
			{
				list.AddRange(DocumentExtensions.GetElementsByAnyOfClasses(document, new Type[] { typeof(FilledRegionType) }));
				// Fill pattern filters look at both filled region types and materials.
				list.AddRange(DocumentExtensions.GetElementsByAnyOfClasses(document, new Type[] { typeof(Material) }));
				break;
			}
			case StyleFilterType.Material:
			{
				// Every element in the document plus every category from its settings, which can
				// be a very large list.
				list.AddRange(DocumentExtensions.GetAllElements(document));
				foreach (Category item in document.Settings.Categories)
				{
					list.Add(item);
				}
				break;
			}
			}
			// Unknown and unlisted types return an empty list.
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// For example, Type Text and FindString "abc" give "Text Filter for 'abc'".
			return this.Type.ToString() + " Filter for '" + this.FindString + "'";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StyleFilter()
		{
			_findString = "<default find string>";
			_replacementName = string.Empty;
			// Set through the field, so the Type setter's prefix logic does not run and
			// ReplacementName stays empty.
			_type = StyleFilterType.Unknown;
			_usage = "";
			_styleType = "";
		}
	}
}
