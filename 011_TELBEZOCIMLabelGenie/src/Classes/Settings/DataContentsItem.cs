/*
 * Holds one label field's override settings: an ordered, observable list of override parts, an
 * on/off flag and a mode, all serialized through Json.NET. The field's text is built by asking
 * each part for its text and joining the results, either against a drawing database or as a
 * preview. The parts list also serves as the nested settings of the base type.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using TELBEZO.C3D.Shared.Classes;
namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
	[JsonObject]
	class DataContentsItem : SettingsBase
	{
		public DataContentsItem()
		{
			// The collection instance is created once and never replaced, because the setter
			// refills it; that keeps the handler attached here in place for all later changes.
			_OverrideParts = new ObservableCollection<OverridePart>();
			OverrideParts.CollectionChanged += CollectionChanged_TriggerEdit;
		}

		private readonly ObservableCollection<OverridePart> _OverrideParts;

		[JsonProperty]
		public ObservableCollection<OverridePart> OverrideParts
		{
			get
			{
				return _OverrideParts;
			}
			set
			{
				// value must not be null, or the foreach throws after the list has already been
				// cleared.
				OverrideParts.Clear();
				foreach (var op in value)
				{
					OverrideParts.Add(op);
				}
			}
		}
		
		#region [DoLabelfieldsOverride]
		bool _DoLabelFieldsOverride;
		[JsonProperty]
		public bool DoOverride
		{
			get
			{
				return _DoLabelFieldsOverride;
			}
			set
			{
				_DoLabelFieldsOverride = value;
				RaisePropertyChanged();
			}
		}
		#endregion
		
		#region [FieldOverride]
		FieldOverrideMode _FieldOverrideMode;
		[JsonProperty]
		[JsonConverter(typeof(StringEnumConverter))]
		public FieldOverrideMode Mode
		{
			get
			{
				return _FieldOverrideMode;
			}
			set
			{
				_FieldOverrideMode = value;
				RaisePropertyChanged();
			}
		}
		#endregion
		
			
		public string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references)
		{
			// Parts are joined in list order with no separator. For example, parts giving "KM "
			// and "12.5" yield "KM 12.5". An empty list yields an empty string.
			return string.Join( "" , OverrideParts.Select( p => p.GetFieldText( writeDb , processInfo , references ) ) );
		}
		public string GetPreview()
		{
			return string.Join( "" , OverrideParts.Select( p => p.GetPreview() ) );
		}

		protected override IEnumerable<SettingsBase> NestedSettings
		{
			get
			{
				return OverrideParts;
			}
		}

	}
}
