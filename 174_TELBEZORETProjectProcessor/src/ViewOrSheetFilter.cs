/*
 * Abstract base for filters over views or sheets. It adds a selectable Property and a computed
 * list of value options for it, and leaves GetElements to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using TELBEZO.Revit.Shared.Extensions;

using Autodesk.Revit.DB;

namespace TELBEZO.RET.ProjectProcessor
{
	[Serializable]
	public abstract class ViewOrSheetFilter : RevitElementFilter
	{
		private string _property;

		public string Property
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _property;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_property = value;
				// PropertyValueOptions is derived from _property, so bindings are told to re-read
				// it as well.
				base.RaisePropertyChanged("Property");
				base.RaisePropertyChanged("PropertyValueOptions");
			}
		}

		[XmlIgnore]
		public ObservableCollection<string> PropertyValueOptions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A new ProjectProcessor builds a fresh collection on every read; nothing is
				// cached, and XmlIgnore keeps the list out of serialization.
				ProjectProcessor projectProcessor = new ProjectProcessor();
				IEnumerable<string> collection = projectProcessor.GetPropertyValueOptions(this, _property);
				return new ObservableCollection<string>(collection);
			}
		}

		internal abstract override List<ElementInfo> GetElements(Document document);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ViewOrSheetFilter()
		{
			this._property = "";
		}

		internal override bool NameValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Overrides the base check with its own flag set for view and sheet names.
				return RevitElementFilter.IsStringValid(this.Name, true, true, true, true, false);
			}
		}
	}
}
