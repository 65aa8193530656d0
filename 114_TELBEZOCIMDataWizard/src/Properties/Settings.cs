using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.DataWizard.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.1.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Settings()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Settings()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
			Settings.defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
		}

		public static Settings Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Settings.defaultInstance;
			}
		}

		private static Settings defaultInstance;
	}
}
