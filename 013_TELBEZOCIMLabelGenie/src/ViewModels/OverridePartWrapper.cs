/*
 * Adapts one OverridePart for editing in the UI. Editability and customization availability are
 * both derived from the part's definition EditBehavior. The Property setter writes text only when
 * the runtime object is a TextPart and throws otherwise. OpenCustomization chooses a dialog by the
 * part's runtime type.
 */
using System;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
	internal class OverridePartWrapper : CivilViewModelBase
	{
		public static OverridePartWrapper Create(OverridePart overridePart)
		{

			return new OverridePartWrapper(overridePart);
		}

		public OverridePartWrapper(OverridePart overridePart) : base(Commands.CivilAddIn, "Override Part")
		{
			this.OverridePart = overridePart;
		}

		public OverridePart OverridePart { get; }

		/// <summary>
		/// Editable only for the Text edit behavior; every other behavior is shown read-only.
		/// </summary>
		public bool IsReadOnly => this.OverridePart.Definition.EditBehavior != EditBehavior.Text;
		public bool HasCustomization => this.OverridePart.Definition.EditBehavior == EditBehavior.Customization;

		public string Property
		{
			get
			{
				return this.OverridePart.GetDisplay();
			}
			set
			{
				// This setter checks the runtime type, not EditBehavior, so a non-TextPart throws
				// even if its definition reports Text.
				if (this.OverridePart is TextPart tp)
				{
					tp.Text = value;
					RaisePropertyChanged(nameof(Property));
				}
				else
				{
					throw new InvalidOperationException("Cannot change read-only property");
				}
			}
		}

		internal void OpenCustomization(LabelSettings labelSettings, DrawingSettings drawingSettings)
		{
			// Only field parts and counter parts have dialogs; any other part type throws
			// NotImplementedException, so callers should gate this on HasCustomization.
			switch (this.OverridePart)
			{
				case AcadFieldPart acadFieldPart:
					AcadFieldCustomizationDialog.GetFormattingOptions(acadFieldPart);
					break;
				case CounterPart counterPart:
					CounterCustomizationDialog.ModalDisplay(labelSettings, drawingSettings, counterPart);
					break;
				default:
					throw new NotImplementedException();
			}
		}
	}
}
