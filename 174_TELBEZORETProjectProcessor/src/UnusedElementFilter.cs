/*
 * Lists unused elements of one kind whose names match this filter's Name, as ElementInfo rows.
 * GetElements switches on FilterKind and asks ProjectProcessor for that kind's unused elements. A
 * per-kind predicate keeps those whose name passes StringOperators.IsLike against the inherited
 * Name, and each survivor is projected to an ElementInfo. Type only narrows fill patterns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

using TELBEZO.Revit.Shared.Extensions;

namespace TELBEZO.RET.ProjectProcessor
{
	public partial class UnusedElementFilter : RevitElementFilter
	{
		/// <summary>
		/// Selects the branch in GetElements; a value outside the seven handled cases yields an
		/// empty list.
		/// </summary>
		internal FilterType FilterKind;
		private string _type;

		public string Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Null is ignored, so Type stays non-null and MatchesFillPattern's comparison with
				// "" is well defined.
				if (value != null)
				{
					_type = value;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override List<ElementInfo> GetElements(Document document)
		{
			List<ElementInfo> result = new List<ElementInfo>();
			switch (this.FilterKind)
			{
			case FilterType.LineStyle:
			{
				// Line styles report the id of the graphics style's category, not of the style
				// itself. The last argument is true for the three style-group kinds and false for
				// the type kinds.
				result = ProjectProcessor.GetUnusedLineStyles(document)
					.Where(MatchesLineStyle)
					.Select(gs => new ElementInfo(gs.GraphicsStyleCategory.Id, "<style group>", "<line style>", gs.Name, string.Empty, true))
					.ToList();
				break;
			}
			case FilterType.LinePattern:
			{
				result = ProjectProcessor.GetUnusedLinePatterns(document)
					.Where(MatchesLinePattern)
					.Select(lpe => new ElementInfo(lpe.Id, "<style group>", "<line pattern>", lpe.Name, string.Empty, true))
					.ToList();
				break;
			}
			case FilterType.FillPattern:
			{
				result = ProjectProcessor.GetUnusedFillPatterns(document)
					.Where(MatchesFillPattern)
					.Select(fpe => new ElementInfo(fpe.Id, "<style group>", "<fill pattern>", fpe.Name, string.Empty, true))
					.ToList();
				break;
			}
			case FilterType.ViewportType:
			{
				result = ProjectProcessor.GetUnusedViewportTypes(document)
					.Where(MatchesViewportType)
					.Select(vpt => new ElementInfo(vpt.Id, "<viewport type>", "<viewport type>", vpt.Name, "", false))
					.ToList();
				break;
			}
			case FilterType.TextType:
			{
				result = ProjectProcessor.GetUnusedTextNoteTypes(document)
					.Where(MatchesTextNoteType)
					.Select(tnt => new ElementInfo(tnt.Id, "<text type>", "<text type>", tnt.Name, "", false))
					.ToList();
				break;
			}
			case FilterType.DimensionStyle:
			{
				result = ProjectProcessor.GetUnusedDimensionTypes(document)
					.Where(MatchesDimensionType)
					.Select(ds => new ElementInfo(ds.Id, "<dimension style>", "<dimension style>", ds.Name, "", false))
					.ToList();
				break;
			}
			case FilterType.Material:
			{
				// Unused materials already arrive as ElementInfo, so no projection is needed.
				result = ProjectProcessor.GetUnusedMaterials(document).Where(MatchesMaterial).ToList();
				break;
			}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnusedElementFilter()
		{
			// An empty Type means fill patterns are not restricted by target.
			this._type = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesLineStyle(GraphicsStyle gs)
		{
			return StringOperators.IsLike(gs.Name, this.Name, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesLinePattern(LinePatternElement lpe)
		{
			return StringOperators.IsLike(lpe.Name, this.Name, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesFillPattern(FillPatternElement fpe)
		{
			if (StringOperators.IsLike(fpe.Name, this.Name, false))
			{
				// When Type is set, it must equal the enum name of the pattern's FillPatternTarget
				// exactly. For example, "Model" keeps only model patterns, while "model" matches
				// none.
				if (this.Type != "")
				{
					return fpe.GetFillPattern().Target.ToString() == this.Type;
				}
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesViewportType(ElementType vpt)
		{
			return StringOperators.IsLike(vpt.Name, this.Name, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesTextNoteType(TextNoteType tnt)
		{
			return StringOperators.IsLike(tnt.Name, this.Name, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesDimensionType(DimensionType ds)
		{
			return StringOperators.IsLike(ds.Name, this.Name, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesMaterial(ElementInfo e)
		{
			// Materials are matched on the ElementInfo name rather than on an element.
			return StringOperators.IsLike(e.Name, this.Name, false);
		}
	}
}
