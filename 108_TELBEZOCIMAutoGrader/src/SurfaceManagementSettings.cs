/*
 * Holds the name, handle, boundary creation method and layer name of one surface so they can be
 * written to and read back from JSON with Newtonsoft.Json. The class has no logic, and its
 * properties are plain get/set wrappers over private fields.
 */
#pragma warning disable TELBEZO001
#pragma warning disable TELBEZO002

using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using TELBEZO.Util.WPF;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
	[JsonObject]
	public class SurfaceManagementSettings
	{
		private string surfaceName;
		private Handle surfaceHandle;
		private SurfaceBoundaryCreationEnum selectedBoundaryMethod;
		private string layerName;

		[JsonProperty]
		public string SurfaceName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return surfaceName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				surfaceName = value;
			}
		}
		[JsonProperty]
		public Handle SurfaceHandle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return surfaceHandle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				surfaceHandle = value;
			}
		}
		/// <summary>
		/// StringEnumConverter writes the enum member's name rather than its number. Stored JSON
		/// then still reads correctly if enum values are reordered, but it breaks if a member is
		/// renamed.
		/// </summary>
		[JsonProperty, JsonConverter(typeof(StringEnumConverter))]
		public SurfaceBoundaryCreationEnum SelectedBoundaryMethod
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedBoundaryMethod;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedBoundaryMethod = value;
			}
		}

		[JsonProperty]
		public string LayerName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return layerName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				layerName = value;
			}
		}
		/// <summary>
		/// Json.NET needs a parameterless constructor here to create the object before it assigns
		/// each property.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SurfaceManagementSettings()
		{
		}

	}
}
