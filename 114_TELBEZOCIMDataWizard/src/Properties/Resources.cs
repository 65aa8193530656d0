using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.DataWizard.Properties
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal partial class Resources
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Resources.resourceMan == null)
				{
					Resources.resourceMan = new global::System.Resources.ResourceManager("TELBEZO.CIM.DataWizard.Properties.Resources", typeof(Resources).Assembly);
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Resources.resourceCulture = value;
			}
		}

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;
	}
}
