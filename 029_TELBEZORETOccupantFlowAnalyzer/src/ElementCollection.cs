/*
 * Stores a selection as three serializable integer lists (built-in category values, type ids and
 * element ids) and resolves them against a Revit document on demand. Each getter is a lazy
 * iterator, so the document is read only while results are enumerated, and ids that do not resolve
 * are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	[System.Serializable]
	public partial class ElementCollection
	{
		private List<int> categoryIds;

		private List<int> familyTypeIds;

		private List<int> elementIds;

		public List<int> CategoryIds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return categoryIds;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				categoryIds = value;
			}
		}

		public List<int> FamilyTypeIds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return familyTypeIds;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				familyTypeIds = value;
			}
		}

		public List<int> ElementIds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return elementIds;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				elementIds = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElementCollection()
		{
			// The lists start empty rather than null, so the getters and the Count checks in
			// GetElementsInPhase work on a new instance.
			categoryIds = new List<int>();
			familyTypeIds = new List<int>();
			elementIds = new List<int>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerable<Category> GetCategories(Document document)
		{
			foreach (int categoryId in CategoryIds)
			{
				// The stored integer is cast to a BuiltInCategory value, so CategoryIds holds
				// those enum values; a null lookup is dropped.
				Category category = document.Settings.Categories[(BuiltInCategory)categoryId];
				if (category != null)
				{
					yield return category;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerable<RevitElement> GetFamilyTypes(Document document)
		{
			foreach (int familyTypeId in FamilyTypeIds)
			{
				// Ids that resolve to nothing, or to something that is not a type, fall out
				// through the as cast.
				ElementType elementType = document.GetElement(new ElementId(familyTypeId)) as ElementType;
				if (elementType != null)
				{
					yield return new RevitElement(elementType);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerable<RevitElement> GetElements(Document document)
		{
			foreach (int elementId in ElementIds)
			{
				Element element = document.GetElement(new ElementId(elementId));
				// Types are excluded so only instances are returned.
				if (element != null && !(element is ElementType))
				{
					yield return new RevitElement(element);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerable<RevitElement> GetElementsInPhase(Document document, RevitPhase phase)
		{
			foreach (int elementId in ElementIds)
			{
				Element element = document.GetElement(new ElementId(elementId));
				// Explicit ids are yielded first, filtered only by the phase test.
				if (element != null && phase.ContainsElementInPhase(element))
				{
					yield return new RevitElement(element);
				}
			}
			// With no type or category ids there is nothing to match, so the full-document scan is
			// skipped.
			if (FamilyTypeIds.Count <= 0 && CategoryIds.Count <= 0)
			{
				yield break;
			}
			FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document);
			foreach (Element element2 in filteredElementCollector.WhereElementIsNotElementType())
			{
				// An instance matches when its type id is in FamilyTypeIds or its category id is
				// in CategoryIds (no category means no match). Ids already in ElementIds are
				// skipped so they are not yielded twice, and the phase test still applies.
				if ((FamilyTypeIds.Contains(element2.GetTypeId().IntegerValue) || ((element2.Category != null) ? CategoryIds.Contains(element2.Category.Id.IntegerValue) : false)) && !ElementIds.Contains(element2.Id.IntegerValue) && phase.ContainsElementInPhase(element2))
				{
					yield return new RevitElement(element2);
				}
			}
		}
	}
}
