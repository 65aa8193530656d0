// FormMain's further fields: the controls and values the pieces (and the forms and functions calling FormMain) use
// under names that neither FormMain.cs nor the layout declares, typed by their use; laid out in the same panel.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        private Label BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC;
        private Label CBPIFDOIDHHLENBLGBIMCFKKEJOLEIMBGKGP;
        private ComboBox CheckUncheckedPhasesCheckBox;
        private GroupBox CoreSettingsGroupBox;
        private Panel DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ;
        private Label EGECANMIAEHNMIHGPINJFCPEHLNPGFDMBAEE;
        private CheckBox EnableCompositingCheckBox;
        private Label FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND;
        private CheckBox FilterCategoryCheckBox;
        private CheckBox FilterFamilyCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor FilterLevelComboBox;
        private CheckBox FilterXLCheckBox;
        private Label HMDFGILNBDMHAIAEBHCKFNPINHGMIPAEAHKO;
        private Label ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF;
        private Label JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE;
        private Label KBMFFJENCKJBBGMFCKONHIPKEEHGCAEBNIIH;
        private Label NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG;
        private IContainer OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC;
        private CheckBox P1Checkbox;
        private ComboBox P1NameComboBox;
        private ComboBox P1OpCombo;
        private ComboBox P1ValComboBox;
        private CheckBox P2Checkbox;
        private ComboBox P2NameComboBox;
        private ComboBox P2OpCombo;
        private ComboBox P2ValComboBox;
        private CheckBox P3Checkbox;
        private ComboBox P3NameComboBox;
        private ComboBox P3OpCombo;
        private ComboBox P3ValComboBox;
        private CheckBox P4Checkbox;
        private ComboBox P4NameComboBox;
        private ComboBox P4OpCombo;
        private ComboBox P4ValComboBox;
        private Label ParameterFilterLabel;
        private TextBox ParameterFilterTextBox;
        private ListView ParameterListView;
        private Label ParametersLabel;
        private ComboBox PhaseCreatedComboBox;
        private ComboBox PhaseDemolishedComboBox;
        private ComboBox PhaseExistedComboBox;
        private Button SelectAllParametersButton;
        private Button SelectNoneParametersButton;
        private CheckBox ShowInstanceParametersCheckBox;
        private CheckBox ShowReadOnlyParametersCheckBox;
        private CheckBox ShowTypeParametersCheckBox;
        private ListView SpreadsheetCategoriesListView;
        private CheckBox checkBoxElementTypesOnly;
        private CheckBox checkBoxIncludeElementTypes;
        private CheckBox checkBoxNameFilter;
        private CheckBox checkBoxSortBy1;
        private CheckBox checkBoxSortBy2;
        private CheckBox checkBoxSortBy3;
        private ComboBox comboBoxFilterCondition1;
        private ComboBox comboBoxFilterCondition2;
        private ComboBox comboBoxFilterCondition3;
        private ComboBox comboBoxFilterCondition4;
        private ComboBox comboBoxSortBy1;
        private ComboBox comboBoxSortBy2;
        private ComboBox comboBoxSortBy3;
        private UserSettings2DS currentSettings;
        private TextBox editorNameFilter;
        private List<ParameterItem> loadedParameters;
        private ComboBox textBoxFilterValue1;
        private ComboBox textBoxFilterValue2;
        private ComboBox textBoxFilterValue3;
        private ComboBox textBoxFilterValue4;

        private void InitializeFurtherFields()
        {
            BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC = new Label { Name = "BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC" };
            CBPIFDOIDHHLENBLGBIMCFKKEJOLEIMBGKGP = new Label { Name = "CBPIFDOIDHHLENBLGBIMCFKKEJOLEIMBGKGP" };
            CheckUncheckedPhasesCheckBox = new ComboBox { Name = "CheckUncheckedPhasesCheckBox" };
            CoreSettingsGroupBox = new GroupBox { Name = "CoreSettingsGroupBox" };
            DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ = new Panel { Name = "DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ" };
            EGECANMIAEHNMIHGPINJFCPEHLNPGFDMBAEE = new Label { Name = "EGECANMIAEHNMIHGPINJFCPEHLNPGFDMBAEE" };
            EnableCompositingCheckBox = new CheckBox { Name = "EnableCompositingCheckBox" };
            FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND = new Label { Name = "FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND" };
            FilterCategoryCheckBox = new CheckBox { Name = "FilterCategoryCheckBox" };
            FilterFamilyCheckBox = new CheckBox { Name = "FilterFamilyCheckBox" };
            FilterLevelComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor { Name = "FilterLevelComboBox" };
            FilterXLCheckBox = new CheckBox { Name = "FilterXLCheckBox" };
            HMDFGILNBDMHAIAEBHCKFNPINHGMIPAEAHKO = new Label { Name = "HMDFGILNBDMHAIAEBHCKFNPINHGMIPAEAHKO" };
            ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF = new Label { Name = "ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF" };
            JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE = new Label { Name = "JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE" };
            KBMFFJENCKJBBGMFCKONHIPKEEHGCAEBNIIH = new Label { Name = "KBMFFJENCKJBBGMFCKONHIPKEEHGCAEBNIIH" };
            NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG = new Label { Name = "NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG" };
            OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC = new Container();
            P1Checkbox = new CheckBox { Name = "P1Checkbox" };
            P1NameComboBox = new ComboBox { Name = "P1NameComboBox" };
            P1OpCombo = new ComboBox { Name = "P1OpCombo" };
            P1ValComboBox = new ComboBox { Name = "P1ValComboBox" };
            P2Checkbox = new CheckBox { Name = "P2Checkbox" };
            P2NameComboBox = new ComboBox { Name = "P2NameComboBox" };
            P2OpCombo = new ComboBox { Name = "P2OpCombo" };
            P2ValComboBox = new ComboBox { Name = "P2ValComboBox" };
            P3Checkbox = new CheckBox { Name = "P3Checkbox" };
            P3NameComboBox = new ComboBox { Name = "P3NameComboBox" };
            P3OpCombo = new ComboBox { Name = "P3OpCombo" };
            P3ValComboBox = new ComboBox { Name = "P3ValComboBox" };
            P4Checkbox = new CheckBox { Name = "P4Checkbox" };
            P4NameComboBox = new ComboBox { Name = "P4NameComboBox" };
            P4OpCombo = new ComboBox { Name = "P4OpCombo" };
            P4ValComboBox = new ComboBox { Name = "P4ValComboBox" };
            ParameterFilterLabel = new Label { Name = "ParameterFilterLabel" };
            ParameterFilterTextBox = new TextBox { Name = "ParameterFilterTextBox" };
            ParameterListView = new ListView { Name = "ParameterListView" };
            ParametersLabel = new Label { Name = "ParametersLabel" };
            PhaseCreatedComboBox = new ComboBox { Name = "PhaseCreatedComboBox" };
            PhaseDemolishedComboBox = new ComboBox { Name = "PhaseDemolishedComboBox" };
            PhaseExistedComboBox = new ComboBox { Name = "PhaseExistedComboBox" };
            SelectAllParametersButton = new Button { Name = "SelectAllParametersButton" };
            SelectNoneParametersButton = new Button { Name = "SelectNoneParametersButton" };
            ShowInstanceParametersCheckBox = new CheckBox { Name = "ShowInstanceParametersCheckBox" };
            ShowReadOnlyParametersCheckBox = new CheckBox { Name = "ShowReadOnlyParametersCheckBox" };
            ShowTypeParametersCheckBox = new CheckBox { Name = "ShowTypeParametersCheckBox" };
            SpreadsheetCategoriesListView = new ListView { Name = "SpreadsheetCategoriesListView" };
            checkBoxElementTypesOnly = new CheckBox { Name = "checkBoxElementTypesOnly" };
            checkBoxIncludeElementTypes = new CheckBox { Name = "checkBoxIncludeElementTypes" };
            checkBoxNameFilter = new CheckBox { Name = "checkBoxNameFilter" };
            checkBoxSortBy1 = new CheckBox { Name = "checkBoxSortBy1" };
            checkBoxSortBy2 = new CheckBox { Name = "checkBoxSortBy2" };
            checkBoxSortBy3 = new CheckBox { Name = "checkBoxSortBy3" };
            comboBoxFilterCondition1 = new ComboBox { Name = "comboBoxFilterCondition1" };
            comboBoxFilterCondition2 = new ComboBox { Name = "comboBoxFilterCondition2" };
            comboBoxFilterCondition3 = new ComboBox { Name = "comboBoxFilterCondition3" };
            comboBoxFilterCondition4 = new ComboBox { Name = "comboBoxFilterCondition4" };
            comboBoxSortBy1 = new ComboBox { Name = "comboBoxSortBy1" };
            comboBoxSortBy2 = new ComboBox { Name = "comboBoxSortBy2" };
            comboBoxSortBy3 = new ComboBox { Name = "comboBoxSortBy3" };
            editorNameFilter = new TextBox { Name = "editorNameFilter" };
            loadedParameters = new List<ParameterItem>();
            textBoxFilterValue1 = new ComboBox { Name = "textBoxFilterValue1" };
            textBoxFilterValue2 = new ComboBox { Name = "textBoxFilterValue2" };
            textBoxFilterValue3 = new ComboBox { Name = "textBoxFilterValue3" };
            textBoxFilterValue4 = new ComboBox { Name = "textBoxFilterValue4" };
            foreach (Control control in new Control[] { BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC, CBPIFDOIDHHLENBLGBIMCFKKEJOLEIMBGKGP, CheckUncheckedPhasesCheckBox, CoreSettingsGroupBox,
                DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ, EGECANMIAEHNMIHGPINJFCPEHLNPGFDMBAEE, EnableCompositingCheckBox, FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND,
                FilterCategoryCheckBox, FilterFamilyCheckBox, FilterLevelComboBox, FilterXLCheckBox,
                HMDFGILNBDMHAIAEBHCKFNPINHGMIPAEAHKO, ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF, JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE, KBMFFJENCKJBBGMFCKONHIPKEEHGCAEBNIIH,
                NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG, P1Checkbox, P1NameComboBox, P1OpCombo,
                P1ValComboBox, P2Checkbox, P2NameComboBox, P2OpCombo,
                P2ValComboBox, P3Checkbox, P3NameComboBox, P3OpCombo,
                P3ValComboBox, P4Checkbox, P4NameComboBox, P4OpCombo,
                P4ValComboBox, ParameterFilterLabel, ParameterFilterTextBox, ParameterListView,
                ParametersLabel, PhaseCreatedComboBox, PhaseDemolishedComboBox, PhaseExistedComboBox,
                SelectAllParametersButton, SelectNoneParametersButton, ShowInstanceParametersCheckBox, ShowReadOnlyParametersCheckBox,
                ShowTypeParametersCheckBox, SpreadsheetCategoriesListView, checkBoxElementTypesOnly, checkBoxIncludeElementTypes,
                checkBoxNameFilter, checkBoxSortBy1, checkBoxSortBy2, checkBoxSortBy3,
                comboBoxFilterCondition1, comboBoxFilterCondition2, comboBoxFilterCondition3, comboBoxFilterCondition4,
                comboBoxSortBy1, comboBoxSortBy2, comboBoxSortBy3, editorNameFilter,
                textBoxFilterValue1, textBoxFilterValue2, textBoxFilterValue3, textBoxFilterValue4 })
                _layoutPanel.Controls.Add(control);
        }
    }
}
