using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    /// <summary>Picking elements in the model while the add-in's window steps aside.</summary>
    internal static class SelectionTools
    {
        internal static IEnumerable<ElementId> GetSelectedElementIds(IWin32Window owner, ISelectionFilter filter, string prompt)
        {
            UIDocument uiDocument = Common.GetRevitUIApplication()?.ActiveUIDocument;
            if (uiDocument == null) return new List<ElementId>();
            try
            {
                return uiDocument.Selection.PickObjects(ObjectType.Element, filter, prompt).Select(reference => reference.ElementId).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return new List<ElementId>();
            }
        }
    }

    internal partial class ElementSelection
    {
        /// <summary>The elements the user picks with the quick-select tool.</summary>
        internal static List<RevitElement> SelectElements() => GetElementsFromQuickSelect();

        /// <summary>Selects the collection's elements in the model; says so when it holds none.</summary>
        internal static void SelectElements(ElementCollection collection, string noElementsMessage)
        {
            Document document = Common.GetActiveRevitDocument(false);
            if (document == null) return;
            List<ElementId> ids = collection.GetElements(document).Select(element => element.GetElementId()).ToList();
            if (ids.Count == 0) TaskDialog.Show(Common.GetAssemblyName(), noElementsMessage);
            else SelectElementsByElementIds(ids);
        }

        internal static void SelectElementsInModel(IEnumerable<RevitElement> elements) => SelectElementsByElementIds(elements.ToList());

        internal static void SelectElements(IEnumerable<RevitElement> elements) => SelectElementsByElementIds(elements.ToList());

        internal static void SelectElements(List<ElementId> ids) => SelectElementsByElementIds(ids);
    }

    /// <summary>The names of the parameters the occupant load settings read and write by default.</summary>
    internal static class ExtensibleStorageSettings
    {
        internal static class PropertyNames
        {
            internal const string OCCUPANT_LOAD = "Occupant Load";

            internal const string PROCESSED_OCCUPANT_LOAD = "Processed Occupant Load";
        }
    }

    /// <summary>Texts the element lists show.</summary>
    internal static class Invariant
    {
        internal static class Resources
        {
            internal static readonly string ClickDocumentObjectTip = "Click an object in the document";

            internal static readonly string NoElementsSelected = "No elements selected";

            internal static readonly string ExceptionSource_Controls_ElementCollectionInterface = "Element collection";
        }
    }

    internal partial class ControlsTools
    {
        /// <summary>Fills the combo box with the items, in their order.</summary>
        internal static void FillComboBox<T>(ComboBox comboBox, IEnumerable<T> items) => RefreshComboBoxItems(comboBox, items.Cast<object>());

        internal static void SelectItem(ComboBox comboBox, string text, bool selectFirstIfNotFound) => SelectComboBoxItem(comboBox, text, selectFirstIfNotFound);
    }

    public partial class ElementCollectionInterface
    {
        /// <summary>The elements replace those in the element list.</summary>
        internal void SetElements(IEnumerable<RevitElement> elements)
        {
            _elementList.Items.Clear();
            AddRevitElements(elements);
        }
    }

    /// <summary>Asks the user for one line of text.</summary>
    internal class GetInputForm : Form
    {
        private readonly TextBox responseTextBox = new TextBox { Dock = DockStyle.Top };

        internal GetInputForm(string title, string caption, string prompt)
        {
            Text = title;
            Label promptLabel = new Label { Text = prompt.Replace("&", string.Empty), Dock = DockStyle.Top, AutoSize = true };
            Label captionLabel = new Label { Text = caption, Dock = DockStyle.Top, AutoSize = true };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(responseTextBox);
            Controls.Add(promptLabel);
            Controls.Add(captionLabel);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        internal string Response { get => responseTextBox.Text; set => responseTextBox.Text = value; }
    }
}

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class OFAPathData
    {
        internal ElementId ElementId { get => Id; set => Id = value; }
    }

    public partial class OFASettings
    {
        /// <summary>The level whose spatial elements are analysed (selection by level).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SelectedLevelName { get => Level; set => Level = value; }
    }

    public partial class OLCSettings
    {
        internal bool Validate(bool showModal) => ValidateSettings(showModal);
    }

    internal partial class RevitSpatialElement : INamedElement
    {
        string INamedElement.Name => Name;

        ElementId INamedElement.Id => Id;
    }
}
