/*
 * Treats two Revit elements as equal when their Ids match, and hashes by Id so the two agree.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	public class ElementEqualityComparer : IEqualityComparer<Element>
	{
		public bool Equals(Element p, Element q)
		{
			return p.Id.Equals(q.Id);
		}
		public int GetHashCode(Element p)
		{
			return p.Id.GetHashCode();
		}
	}
}
