using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.RoomDataSheets.Properties;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.4.0.0")]
internal sealed class Settings : ApplicationSettingsBase
{
	private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

	public static Settings Default => defaultInstance;

	[UserScopedSetting]
	[DebuggerNonUserCode]
	[DefaultSettingValue("True")]
	public bool UpdateRequired
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (bool)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21924)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21924)] = value;
		}
	}

	[UserScopedSetting]
	[DebuggerNonUserCode]
	[DefaultSettingValue("0, 0")]
	public Point MainFormWindowPosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (Point)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21956)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21956)] = value;
		}
	}

	[UserScopedSetting]
	[DebuggerNonUserCode]
	[DefaultSettingValue("0, 0")]
	public Size MainFormWindowSize
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (Size)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22004)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22004)] = value;
		}
	}

	[DebuggerNonUserCode]
	[UserScopedSetting]
	[DefaultSettingValue("True")]
	public bool RememberLastWindowSizeAndPosition
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (bool)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22044)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22044)] = value;
		}
	}

	[UserScopedSetting]
	[DebuggerNonUserCode]
	[DefaultSettingValue("False")]
	public bool AutoRefresh
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (bool)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22114)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22114)] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("True")]
	[DebuggerNonUserCode]
	public bool FlattenBoundaryLines
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (bool)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22140)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22140)] = value;
		}
	}

	[DefaultSettingValue("False")]
	[DebuggerNonUserCode]
	[UserScopedSetting]
	public bool PrioritizeFewerMarkers
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (bool)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22184)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22184)] = value;
		}
	}

	[DebuggerNonUserCode]
	[DefaultSettingValue("True")]
	[UserScopedSetting]
	public bool ExcludeTitlesForViewDimensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (bool)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22232)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22232)] = value;
		}
	}

	[UserScopedSetting]
	[DebuggerNonUserCode]
	[DefaultSettingValue("True")]
	public bool AutoRoomDimension
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (bool)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22296)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22296)] = value;
		}
	}

	[UserScopedSetting]
	[DebuggerNonUserCode]
	[DefaultSettingValue("")]
	public string DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (string)this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22334)];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this[SettingKeys.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22334)] = value;
		}
	}
}
