/*
 * Main view model that exposes one licensed command. The command opens the breakline settings
 * through AutoGrader.ShowBreaklineSettings and then tells every binding to re-read its values. The
 * command is created once in the constructor with this view model, a "BreaklineSettings" name and
 * two flags whose meaning LicensedRelayCommand defines.
 */
#pragma warning disable TELBEZO001
#pragma warning disable TELBEZO002
#pragma warning disable TELBEZO155
#pragma warning disable TELBEZO160

using TELBEZO.Analytics;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.UserControls;
using TELBEZO.Util.WPF;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
	internal class ViewModelMain:LicenseControlledViewModelBase
	{
		private LicensedRelayCommand breaklineSettingsCommand;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ViewModelMain()
		{
			BreaklineSettingsCommand = new LicensedRelayCommand(this, "BreaklineSettings", false, true, new Action<object>(OnBreaklineSettings));
		}

		public LicensedRelayCommand BreaklineSettingsCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return breaklineSettingsCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				breaklineSettingsCommand = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBreaklineSettings(object parameter)
		{
			// The command parameter is passed through unchanged.
			AutoGrader.ShowBreaklineSettings(parameter);
			// A null property name refreshes all bindings, including values such as
			// LicensingVisibility that the settings dialog may have changed.
			RaisePropertyChanged(null);
		}
	}
}
