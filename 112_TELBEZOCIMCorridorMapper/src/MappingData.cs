/*
 * Carries one corridor mapping's settings as a plain serializable object: the corridor name and
 * handle, baseline and region filters, which reference object kinds to include, default assignment
 * options for width-offset, slope-elevation and surface targets, the current tabs, and
 * per-subassembly target rows. It has no logic of its own; other code fills and reads the public
 * fields directly.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using XmlAttribute = System.Xml.Serialization.XmlAttributeAttribute;
using System;
using System.Xml;
using System.ComponentModel;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.CorridorMapper.Classes;

namespace TELBEZO.CIM.CorridorMapper
{
	[Serializable()]
	public class MappingData
	{
		public string CorridorName = string.Empty;
		public string CorridorHandle = string.Empty;

		/// <summary>
		/// Both filters start at the localized no-filter text, so reading either field before
		/// assignment yields that text, not an empty string. Creating a MappingData also triggers
		/// MapperStatics initialization.
		/// </summary>
		public string BaselineFilter = MapperStatics.NoBaselineFilter;
		public string RegionFilter = MapperStatics.NoRegionFilter;

		public bool IncludeXrefs;
        public bool IncludePolylines;
        public bool IncludeSurveyFigures;
        public bool IncludeProfiles;
        public bool IncludeFeatureLines;
        public bool IncludeAlignments;
        public bool Include3DPolylines;

		public AssignmentMethod WidthOffsetDefaultAssignmentMethod;
		public AssignmentMethod SlopeElevationDefaultAssignmentMethod;

		public TargetToOption WidthOffsetDefaultTargetToOption;
		public TargetToOption SlopeElevationDefaultTargetToOption;

		public bool WidthOffsetDefaultSameSide;
		public bool SlopeElevationDefaultSameSide;

		private CorridorMapperSurface surfaceDefaultAssignment;

		public string CurrentSubassemblyTab;
		public string CurrentReferenceTab;

		/// <summary>
		/// TargetData and the three dictionaries below have no initializer and stay null until
		/// assigned, so code must create them before adding to them; likewise the Include flags
		/// start false and the enum fields start at their zero value.
		/// </summary>
		public BindingList < SubassemblyTargetData > TargetData;

		public Dictionary < string, List < string > > BaselineRegionComboBoxFilters;
        public Dictionary < string, string > WidthOffsetReferenceTabFilters;
        public Dictionary < string, string > SlopeElevationReferenceTabFilters;

		public CorridorMapperSurface SurfaceDefaultAssignment
		{
			get
			{
				return surfaceDefaultAssignment;
			}
			set
			{
				surfaceDefaultAssignment = value;
			}
		}
	}
}
