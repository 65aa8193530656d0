using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// The dialog's state, its start and the handlers its pieces leave out: the design settings every piece reads,
    /// the selected parts with their sheet rows as read at the start and now, and what the user chose.
    /// </summary>
    internal partial class MainForm
    {
        /// <summary>The form's sheet, for the static pieces.</summary>
        internal static WorkbookView LockedWorkbookView;
        internal static DesignMethod CurrentDesignMethod;
        internal static ConstantMethod ConstantSetting;
        internal static StructureMethod SelectedStructureMethod;
        internal static PipeMethod PipeSetting;
        internal static bool CheckRuleViolations;

        /// <summary>The options dialog's "check rule violations" box.</summary>
        internal static bool EnableRCB
        {
            get => CheckRuleViolations;
            set => CheckRuleViolations = value;
        }

        internal static bool IsInitializing;
        internal static bool isLoadingSettings;
        internal static bool IsRecalculating;
        internal static bool IsUndoing;
        internal static bool IsRedoing;
        internal static bool CORRECT_LOWEST_STRUCTURE;
        internal static bool DESIGN_PIPES_ONLY;
        internal static bool USE_MANUALLY_LOCKED_PART;

        private readonly Editor m_Editor;
        private readonly Transaction m_Transaction;
        private readonly Document m_Document;
        private bool suppressEvents;

        internal UserCommand UserCommand;
        internal List<Part> CivilParts = new List<Part>();
        internal List<PartProperties> CurrentPartProperties = new List<PartProperties>();
        internal List<PartProperties> OriginalPartProperties = new List<PartProperties>();

        /// <summary>Every part of the drawing's pipe networks, and their parts in profile views.</summary>
        internal List<Part> m_ALLPARTS = new List<Part>();
        internal List<ProfileViewPart> m_PARTVIEWS = new List<ProfileViewPart>();
        private List<Part> allParts => m_ALLPARTS;

        /// <summary>The slope cells the range command overwrote, and what they held.</summary>
        private readonly List<IRange> overwrittenSlopeCells = new List<IRange>();
        private readonly List<string> overwrittenSlopeValues = new List<string>();

        internal MainForm(Editor editor, Transaction transaction, Document document)
        {
            m_Editor = editor;
            m_Transaction = transaction;
            m_Document = document;
            InitializeComponent();
            LockedWorkbookView = WorkbookView;
        }

        /// <summary>When the dialog first opens: the saved settings go into the controls, and the selected parts are
        /// designed with them.</summary>
        private void OnLoad(object sender, EventArgs e)
        {
            IsInitializing = true;
            try
            {
                LoadSettingsIntoControls();
                Redesign();
            }
            finally
            {
                IsInitializing = false;
            }
        }

        /// <summary>True: the sheet starts in a new workbook; false: the worksheet is cleared.</summary>
        private void ResetWorkbook(bool newWorkbook)
        {
            if (newWorkbook)
            {
                LockedWorkbookView.ActiveWorkbook = Factory.GetWorkbook();
            }
            else
            {
                SpreadsheetGearFunctions.ResetWorksheet(LockedWorkbookView);
            }
        }

        /// <summary>Drops the saved column order and fills the sheet again in the default one.</summary>
        private void ResetColumnOrder()
        {
            UserSettings.GetInstance().ColumnOrder = new List<string>();
            SetSelectedParts(CivilParts.ToList(), true);
        }

        /// <summary>The row's depth becomes the value typed, its invert the formula.</summary>
        private static void OnRowMenuClick(int row) => RecalculateRowFormula(null, EventArgs.Empty, LockedWorkbookView, row);

        /// <summary>The row's invert becomes the value typed, its depth the formula.</summary>
        private static void OnRowsMenuClick(int row) => UpdateLockedRowFormula(null, EventArgs.Empty, LockedWorkbookView, row);

        /// <summary>Saves the sheet as a workbook the user names.</summary>
        private static void ExportWorkbook(WorkbookView wbView, List<Part> parts, List<PartProperties> partProperties)
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel workbook (*.xlsx)|*.xlsx", FileName = Common.PluginName + ".xlsx" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                wbView.GetLock();
                try
                {
                    wbView.ActiveWorkbook.SaveAs(dialog.FileName, FileFormat.OpenXMLWorkbook);
                }
                catch (Exception ex)
                {
                    Common.ShowError(ex, "Unable to export the workbook.", null);
                }
                finally
                {
                    wbView.ReleaseLock();
                }
            }
        }

        private void CloseWith(UserCommand command)
        {
            UserCommand = command;
            DialogResult = command == UserCommand.Cancel ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Reads the sheet as edited; Apply goes on when every part was read and the names are unique, and ends as
        /// Cancel when nothing changed.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            SpreadsheetGearFunctions.ReadPartsFromSheet(LockedWorkbookView, CivilParts, CurrentPartProperties, CurrentDesignMethod);
            if (CurrentPartProperties.Count != CivilParts.Count || !ValidateUniqueNames())
            {
                return;
            }
            CloseWith(HasPropertyChanges(CurrentPartProperties, OriginalPartProperties) ? UserCommand.ApplyChanges : UserCommand.Cancel);
        }

        /// <summary>Each time the dialog shows: the range boxes list the current parts (read from the sheet when no design
        /// has read them yet).</summary>
        private void OnShown(object sender, EventArgs e)
        {
            if (!Visible || CivilParts.Count == 0)
            {
                return;
            }
            if (CurrentPartProperties.Count == 0)
            {
                SpreadsheetGearFunctions.ReadPartsFromSheet(LockedWorkbookView, CivilParts, CurrentPartProperties, CurrentDesignMethod);
            }
            suppressEvents = true;
            foreach (ComboBox box in new[] { FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB, HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF })
            {
                box.Items.Clear();
                box.Items.AddRange(CurrentPartProperties.Select(p => (object)p.GetPartName()).ToArray());
            }
            suppressEvents = false;
            ResizeToContent(this, true);
        }

        private void OnDesignMethodChanged(object sender, EventArgs e)
        {
            CurrentDesignMethod = PipeSlopeSelectRadioButton.Checked ? DesignMethod.Elevations
                : _PipeOfElevationsSpecifiedRadioButton.Checked ? DesignMethod.SlopesMatchCrowns : DesignMethod.SlopesMatchInverts;
            bool slopes = CurrentDesignMethod != DesignMethod.Elevations;
            ConstantMethodButton.Enabled = CMText.Enabled = _priorityOfApplicationLabel.Enabled = slopes;
            PriorityOfApplicationButton.Enabled = ApplyStructureRulesBox.Enabled = ApplyPipeRulesBox.Enabled = slopes;
            Redesign();
        }

        private void OnConstantMethodChanged(object sender, EventArgs e)
        {
            ConstantSetting = SelectConstantMethodFactorConstantButton.Checked ? ConstantMethod.FactorConstant : ConstantMethod.DropConstant;
            Redesign();
        }

        private void OnConstantValueChanged(object sender, EventArgs e) => Redesign();

        private void OnStructureMethodChanged(object sender, EventArgs e)
        {
            SelectedStructureMethod = Equals(StructMethodText.SelectedItem, "Invert") ? StructureMethod.StructureInvert : StructureMethod.StructureSump;
            Redesign();
        }

        /// <summary>Another pipe reference changes the sheet's columns, so it is filled again.</summary>
        private void OnPipeMethodChanged(object sender, EventArgs e)
        {
            PipeSetting = Equals(PipeMethodText.SelectedItem, "Crown") ? PipeMethod.PipeCrown
                : Equals(PipeMethodText.SelectedItem, "Top") ? PipeMethod.PipeTop : PipeMethod.PipeInvert;
            if (!isLoadingSettings && !suppressEvents && CivilParts.Count > 0)
            {
                SetSelectedParts(CivilParts.ToList(), true);
            }
        }

        /// <summary>Designs the sheet again with the settings now chosen (not while they are being loaded).</summary>
        private void Redesign()
        {
            if (isLoadingSettings || suppressEvents || CivilParts.Count == 0)
            {
                return;
            }
            SpreadsheetGearFunctions.ExecuteDesignSheetUpdate(LockedWorkbookView, CivilParts, CurrentPartProperties, CurrentDesignMethod, ConstantSetting, SelectedStructureMethod, PipeSetting, CheckRuleViolations, DropUpDown.Value, FactorUpDown.Value, false);
        }
    }
}
