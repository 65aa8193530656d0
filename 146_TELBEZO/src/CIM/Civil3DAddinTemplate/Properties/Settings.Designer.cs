using System.CodeDom.Compiler;
using System.Configuration;

namespace TELBEZO.CIM.Civil3DAddinTemplate.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.1.0")]
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static global::TELBEZO.CIM.Civil3DAddinTemplate.Properties.Settings defaultInstance;

		public static global::TELBEZO.CIM.Civil3DAddinTemplate.Properties.Settings Default
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Settings()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Settings()
		{
			defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
		}
	}
}
