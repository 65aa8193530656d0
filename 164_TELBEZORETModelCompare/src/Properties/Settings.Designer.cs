using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.ModelCompare.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.4.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return defaultInstance; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCDFA)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCDFA)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point MainFormWindowPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Point)this[ModelCompareStrings.StringDecoder.Decode(0xCE1A)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCE1A)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 0"), DebuggerNonUserCode]
        public Size MainFormWindowSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Size)this[ModelCompareStrings.StringDecoder.Decode(0xCE4A)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCE4A)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
        public bool RememberLastWindowSizeAndPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCE72)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCE72)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("False")]
        public bool AutoZoom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCEB8)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCEB8)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("False")]
        public bool AutoSelect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCECC)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCECC)] = value; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoCopy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCEE4)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCEE4)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool ShowIdentifiers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCEF8)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCEF8)] = value; }
        }

        [DefaultSettingValue("False"), UserScopedSetting, DebuggerNonUserCode]
        public bool ComparisonEqual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCF1A)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCF1A)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
        public bool ComparisonDifferent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCF3C)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCF3C)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
        public bool ComparisonNonExisting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCF66)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCF66)] = value; }
        }

        [DefaultSettingValue("False"), DebuggerNonUserCode, UserScopedSetting]
        public bool ParametersEqual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCF94)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCF94)] = value; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("True")]
        public bool ParametersDifferent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCFB6)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCFB6)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool ParametersNonExisting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xCFE0)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xCFE0)] = value; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("False")]
        public bool ColoredNodeBackgroundBasedOnLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD00E)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD00E)] = value; }
        }

        [DefaultSettingValue("True"), DebuggerNonUserCode, UserScopedSetting]
        public bool ColoredComparisonSymbolsAndTextOnInterface
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD054)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD054)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
        public bool ColoredComparisonSymbolsAndTextInReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD0AC)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD0AC)] = value; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("True")]
        public bool DisplayElementsAffectedBySelectedMaterials
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD0FE)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD0FE)] = value; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("True")]
        public bool DisplayElementsInSelectedLevels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD156)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD156)] = value; }
        }

        [DefaultSettingValue("True"), UserScopedSetting, DebuggerNonUserCode]
        public bool NavigateToView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD198)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD198)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool ShowBottomPane
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD1B8)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD1B8)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool ColoredNodeBackgroundBasedOnComparison
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD1D8)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD1D8)] = value; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowComparisonSymbolsOnInterface
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD228)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD228)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
        public bool ShowComparisonSymbolsInReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD26C)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD26C)] = value; }
        }

        [DebuggerNonUserCode, DefaultSettingValue("False"), UserScopedSetting]
        public bool ColoredCellBackgroundBasedOnLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD2AA)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD2AA)] = value; }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("True")]
        public bool ColoredCellBackgroundBasedOnComparison
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD2F0)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD2F0)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
        public bool TakeSnapshotShowFilterSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD340)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD340)] = value; }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool WarnRestrictiveFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)this[ModelCompareStrings.StringDecoder.Decode(0xD380)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD380)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue(""), DebuggerNonUserCode]
        public string DO_NOT_ADD_ANY_MORE_SETTINGS_HERE_USE_UserSettings_Class
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (string)this[ModelCompareStrings.StringDecoder.Decode(0xD3AE)]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[ModelCompareStrings.StringDecoder.Decode(0xD3AE)] = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
            ModelCompareLoader.ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings()
        {
            ModelCompareLoader.ModuleInitializer.Initialize();
            defaultInstance = (Settings)Synchronized(new Settings());
        }
    }
}
