/*
 * Contract for items that expose both a display name and a Revit ElementId.
 */
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal interface INamedElement
	{
		String Name { get; }
		ElementId Id { get; }
	}
}
