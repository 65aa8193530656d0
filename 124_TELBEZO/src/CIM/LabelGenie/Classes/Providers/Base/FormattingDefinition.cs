/*
 * Defines an abstract formatting definition that holds a setting ID and a name, both fixed at
 * construction, plus an optional predicate over label settings that decides whether it is enabled.
 * Subclasses supply validation of an attribute string, with or without an AutoCAD database, and
 * the control data for the formatting.
 */
using System;
using System.Reflection;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
	internal abstract class FormattingDefinition
	{
		[Obfuscation(Feature = "virtualization", Exclude = true)]
		protected FormattingDefinition(string settingID, string name)
		{
			_name = name;
			_settingID = settingID;
		}

		private readonly string _name;
		public string Name
		{
			[Obfuscation(Feature = "virtualization", Exclude = true)]
			get { return _name; }

		}

		private readonly string _settingID;
		public string SettingID
		{
			[Obfuscation(Feature = "virtualization", Exclude = true)]
			get { return _settingID; }
		}

		private Func<LabelSettings, bool> _isEnabled;
		public Func<LabelSettings, bool> IsEnabledFunc
		{
			[Obfuscation(Feature = "virtualization", Exclude = true)]
			get { return _isEnabled; }
			[Obfuscation(Feature = "virtualization", Exclude = true)]
			set { _isEnabled = value; }
		}

		[Obfuscation(Feature = "virtualization", Exclude = true)]
		public bool IsEnabled(LabelSettings labelSettings)
		{
			// A null predicate counts as enabled, so a definition stays active until someone
			// assigns IsEnabledFunc.
			return _isEnabled == null || _isEnabled(labelSettings);
		}

		public abstract string Validate( Autodesk.AutoCAD.DatabaseServices.Database db, string attr );
		public abstract string Validate( string attr );

		public abstract FormattingProperty GetControlData();
	}
}
