using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.PlotterAndExporter.Properties
{
	[CompilerGenerated()]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.1.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance;
		
		public static Settings Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return defaultInstance;
			}
		}
		
		[UserScopedSetting()]
		[DebuggerNonUserCode()]
		[DefaultSettingValue("True")]
		public bool UpdateRequired
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ((bool)(this["UpdateRequired"]));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this["UpdateRequired"] = value;
			}
		}
		
		[UserScopedSetting()]
		[DebuggerNonUserCode()]
		[DefaultSettingValue("0, 0")]
		public Point MainFormWindowPosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ((Point)(this["MainFormWindowPosition"]));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this["MainFormWindowPosition"] = value;
			}
		}
		
		[UserScopedSetting()]
		[DebuggerNonUserCode()]
		[DefaultSettingValue("0, 0")]
		public Size MainFormWindowSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ((Size)(this["MainFormWindowSize"]));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this["MainFormWindowSize"] = value;
			}
		}
		
		[UserScopedSetting()]
		[DebuggerNonUserCode()]
		[DefaultSettingValue("True")]
		public bool RememberLastWindowSizeAndPosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ((bool)(this["RememberLastWindowSizeAndPosition"]));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this["RememberLastWindowSizeAndPosition"] = value;
			}
		}
		
		[UserScopedSetting()]
		[DebuggerNonUserCode()]
		[DefaultSettingValue("")]
		public string DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ((string)(this["DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class"]));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this["DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class"] = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Settings()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Settings()
		{
			Settings temp = new Settings();
			Settings SynchronizedDefaultSettings = (Settings)(ApplicationSettingsBase.Synchronized(temp));
			defaultInstance = SynchronizedDefaultSettings;
		}
	}
}
