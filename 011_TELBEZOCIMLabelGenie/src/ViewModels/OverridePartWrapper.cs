/*
 * Wraps an override part for editing. Only parts whose definition has Text edit behaviour are
 * writable directly; Customization behaviour edits go through dialogs. Property reads the part's
 * display string and writes into a TextPart's text, while EditCustomization picks a dialog by the
 * part's concrete type.
 */
using System;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal partial class OverridePartWrapper : CivilViewModelBase
    {
        private readonly OverridePart _part;

        public static OverridePartWrapper Create(OverridePart part)
        {
            return new OverridePartWrapper(part);
        }

        public OverridePart Part { get { return _part; } }

        public bool IsReadOnly
        {
            // Every edit behaviour other than Text counts as read-only.
            get { return Part.Definition.EditBehavior != EditBehavior.Text; }
        }

        public bool HasCustomization
        {
            get { return Part.Definition.EditBehavior == EditBehavior.Customization; }
        }

        public string Property
        {
            get { return Part.GetDisplay(); }
            set
            {
                var textPart = Part as TextPart;
                // Only a TextPart can be written; a write on any other part type throws
                // InvalidOperationException.
                if (textPart == null)
                    throw new InvalidOperationException("<unreadable string>");

                textPart.Text = value;
                RaisePropertyChanged("<unreadable string>");
            }
        }

        internal void EditCustomization(LabelSettings labelSettings, DrawingSettings drawingSettings)
        {
            var part = Part;

            // AcadFieldPart is tested first and returns after its dialog. CounterPart also
            // receives the label and drawing settings. Any other part type is left unchanged.
            var acadFieldPart = part as AcadFieldPart;
            if (acadFieldPart != null)
            {
                AcadFieldCustomizationDialog.Customize(acadFieldPart);
                return;
            }

            var counterPart = part as CounterPart;
            if (counterPart != null)
            {
                CounterCustomizationDialog.Customize(labelSettings, drawingSettings, counterPart);
            }
        }
    }
}
