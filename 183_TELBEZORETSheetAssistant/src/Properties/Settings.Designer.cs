using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace TELBEZO.RET.SheetAssistant.Properties
{
	[CompilerGenerated]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance;

		[DefaultSettingValue("")]
		[UserScopedSetting]
		[DebuggerNonUserCode]
		public string DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)this["DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class"];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this["DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class"] = value;
			}
		}

		public static Settings Default => defaultInstance;

		static Settings()
		{
			defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
		}
	}
}
