using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;

namespace TELBEZO.RET.ProjectActivityLogger.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.4.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Settings.defaultInstance;
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        [DebuggerNonUserCode]
        public bool IsAuditing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (bool)this["IsAuditing"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("C:\\ProgramData\\TELBEZO\\PALQ")]
        [DebuggerNonUserCode]
        public string QueueFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)this["QueueFolder"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        [DebuggerNonUserCode]
        public bool IncludePreview
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (bool)this["IncludePreview"];
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool ShowOnStartup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (bool)this["ShowOnStartup"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["ShowOnStartup"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        [DebuggerNonUserCode]
        public bool RememberLastWindowSizeAndPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (bool)this["RememberLastWindowSizeAndPosition"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["RememberLastWindowSizeAndPosition"] = value;
            }
        }

        [DefaultSettingValue("0,0")]
        [UserScopedSetting]
        [DebuggerNonUserCode]
        public Point MainWindowPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Point)this["MainWindowPosition"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["MainWindowPosition"] = value;
            }
        }

        [DefaultSettingValue("0,0")]
        [DebuggerNonUserCode]
        [UserScopedSetting]
        public Size MainWindowSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Size)this["MainWindowSize"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["MainWindowSize"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        [DebuggerNonUserCode]
        public bool IsMainWindowMaximized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (bool)this["IsMainWindowMaximized"];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["IsMainWindowMaximized"] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings() => Settings.defaultInstance = (Settings)SettingsBase.Synchronized((SettingsBase)new Settings());
    }
}
