// FormMain's layout: the pieces' layout (FormMain.SiteEditorLayout.Designer.cs) lays out another tool's form, so this lays out, in
// the plainest way, the fields FormMain's pieces use: its controls in one scrolling panel, its menu items on one tool
// strip, its tab pages on its tab control. The fields the pieces use that no piece declares are declared here, typed by
// their use (the filter rows: a check box and name, comparison and value combo boxes each).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TELBEZO.Analytics.Shared;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        private ListView PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD;
        private ListView NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC;
        private ListView AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ;
        private ListView NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG;
        private ListView NonPopulatedListView;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB;
        private ListView MainProjectListView;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboEditorLevels;
        private ListView PopulatedListView;
        private ComboBox ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF;
        private ComboBox JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN;
        private ComboBox MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP;
        private ComboBox LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG;
        private ComboBox IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ;
        private ComboBox ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO;
        private ComboBox BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM;
        private ListView categoryListView;
        private ComboBox PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH;
        private ComboBox MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE;
        private TELBEZO.Licensing.Client.LicenseManager EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI;
        private ComboBox secondaryCombo;
        private ComboBox comboBoxSort1;
        private ComboBox categoryCombo;
        private CheckBox NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF;
        private ToolStripMenuItem NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN;
        private IAppAnalyticsClient _analyticsClient;
        private ComboBox AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP;
        private ComboBox filterValueCombo4;
        private ComboBox filterValueCombo3;
        private ComboBox filterValueCombo2;
        private CheckBox checkBoxActiveView;
        private TabControl tabControlMain;
        private Panel panelSorting;
        private Panel panelFilter;
        private ComboBox filterValueCombo1;
        private ComboBox filterSourceCombo4;
        private ComboBox filterSourceCombo3;
        private ComboBox filterSourceCombo2;
        private ComboBox filterConditionCombo4;
        private ComboBox filterConditionCombo3;
        private ComboBox filterConditionCombo2;
        private ComboBox comboBoxSort5;
        private ComboBox comboBoxSort4;
        private ComboBox comboBoxSort3;
        private ComboBox comboBoxSort2;
        private ComboBox comboBoxPhase3;
        private ComboBox comboBoxPhase2;
        private ComboBox comboBoxPhase1;
        private CheckBox PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC;
        private List<CategoryItem> _categoriesToRestore;
        private RadioButton radioButtonAscending1;
        private Autodesk.Revit.UI.UIApplication m_uiApplication;
        private ComboBox filterSourceCombo1;
        private ComboBox filterParameterCombo4;
        private ComboBox filterParameterCombo3;
        private ComboBox filterParameterCombo2;
        private ComboBox filterConditionCombo1;
        private CheckBox checkBoxDesignOptionPrimaryAndMainModel;
        private bool _isRefreshingParameters;
        private ListViewItem _editedListViewItem;
        private ComboBox MBAFKPMAHAABNIPGHELPJBKODJODFLANNKCA;
        private List<MultiCategoryScheduleParameters> _multiCategoryScheduleParameters;
        private ComboBox KIDGJFMPCEAINJAOKJNDPLJFOLGGOBLIECBJ;
        private CheckBox KBPINAMMDFCDOOABLPICPBGHHGAHNGMFEFCB;
        private ComboBox HNFKPOODKNNBIBCMFLKFIAFKKCPMJCKHALFK;
        private CheckBox HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB;
        private CheckBox GKENHPJKDJCMPOLMGKBHPMDCFMMGGBOJAMGC;
        private CheckBox FIBJABEIGKFEDKLOBDKLLJOMPDLICPLKBJDG;
        private CheckBox CEJOGEPDDAAGCGMEJPLJJJBBAFGMNMBDCEHI;
        private CheckBox AMALMKPKALGPKBFNMJCMOADIAOJGDFJEDEIN;
        private ToolStripMenuItem toolStripMenuItemRecent;
        private RadioButton radioButtonDescending5;
        private RadioButton radioButtonDescending4;
        private RadioButton radioButtonDescending3;
        private RadioButton radioButtonDescending2;
        private RadioButton radioButtonDescending1;
        private RadioButton radioButtonAscending5;
        private RadioButton radioButtonAscending4;
        private RadioButton radioButtonAscending3;
        private RadioButton radioButtonAscending2;
        private ListView parameterListView;
        private ComboBox filterParameterCombo1;
        private ComboBox comboBoxLogicalOperator;
        private CheckBox checkBoxLevelFilter;
        private Button buttonProjectMoveUp;
        private Button buttonProjectMoveDown;
        private Button buttonParameterMoveUp;
        private Button buttonParameterMoveDown;
        private CheckBox ONBFOMHJICBLJLHDHJPHBOPBPBBFIHMCMHKE;
        private CheckBox OGBFAKCJLMJEILHKMGJOEKBIOGHPMHIKLPJM;
        private Label NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI;
        private CheckBox LGKCIOJMBMHCLAOGCLJEGMPBEILNKJPAIOKP;
        private CheckBox JHEFAGIOILMONKPEDJNEMNDNBJKPDDAFDOAJ;
        private CheckBox IEMIIKHDLBCBAKKDHHHCEFDNLPEJCEFAGBAO;
        private ComboBox IDMJGBBFDPCHAJAGMNPJANNPIGFHEOHKIJLE;
        private CheckBox FJODADIMDCJIPEEFCCALBNIPOAKJFGGEDKLM;
        private CheckBox FADILIAFJCKFONEPKGKOMIGCICKDCFABCIAF;
        private CheckBox CLLLADLFNJEDABFFIIJNLJLJJBFJLOJMJEPB;
        private CheckBox BOAEJOLHINAHNABOEOBFMAEEFJFJFFBDPGJH;
        private ListView AvailableProjectListView;
        private Panel panelLevelFilter;
        private Panel panelInstanceFilters;
        private Autodesk.Revit.DB.Document m_document;
        private ListView listViewParameters;
        private ComboBox comboBoxItemTypeShared2015AndUp;
        private ComboBox comboBoxItemTypeShared2013AndUp;
        private ComboBox comboBoxItemTypeShared;
        private ComboBox comboBoxItemTypeProject;
        private ComboBox comboBoxItemTypeBltIn;
        private ComboBox comboBoxFilterValue4;
        private ComboBox comboBoxFilterValue3;
        private ComboBox comboBoxFilterValue2;
        private ComboBox comboBoxFilterValue1;
        private ComboBox comboBoxFilterParameter4;
        private ComboBox comboBoxFilterParameter3;
        private ComboBox comboBoxFilterParameter2;
        private ComboBox comboBoxFilterParameter1;
        private ComboBox comboBoxFilterOperator4;
        private ComboBox comboBoxFilterOperator3;
        private ComboBox comboBoxFilterOperator2;
        private ComboBox comboBoxFilterOperator1;
        private CheckBox checkBoxPhase3;
        private CheckBox checkBoxPhase2;
        private CheckBox checkBoxPhase1;
        private CheckBox checkBoxHideUnitSymbol;
        private CheckBox checkBoxFilter4;
        private CheckBox checkBoxFilter3;
        private CheckBox checkBoxFilter2;
        private CheckBox checkBoxFilter1;
        private CheckBox checkBoxDesignOptionPrimary;
        private Button buttonRemoveProject;
        private Button buttonRemoveAllProjects;
        private Button buttonRefreshAllProjects;
        private Button buttonClearAllProjects;
        private Button buttonAddProject;
        private Button buttonAddPopulated;
        private Button buttonAddNonPopulated;
        private Button buttonAddAllProjects;
        private Button buttonAddAllPopulated;
        private Button buttonAddAllNonPopulated;
        private bool _initializingValues;
        private CategoryItem SelectedCategoryItem;
        private CheckBox PhaseExistedCheckBox;
        private CheckBox PhaseDemolishedCheckBox;
        private CheckBox PhaseCreatedCheckBox;
        private ComboBox PHAOLGNPFEMPEIPILJFPKHCBIMKEMJCKIHPN;
        private ComboBox PCHPPIEAHBAGEAPJDNOLKAALFAFEPEHCNJPN;
        private Label OIBBDAGLGJLPHFBIDLHGLEBEJKBLKOALLOII;
        private ComboBox NJAKMBNEBBIPAIIGHCJONLHAFONLFBGMHPFH;
        private Label KKEJLPHMJKGKJEAOAPJHEFDJBBGCMFHAEMDN;
        private Label KEKPMFOMKBJFFPACBGACIHDOCGBKHONINBLG;
        private Label JBMCPONDILGIGBHAMMJCNAKAHCPHDMKLPFJF;
        private Label JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC;
        private ComboBox IBPJIAFOFEILGCNGJCJLNNGEBKDBPDGFOIMO;
        private Label GPNMBLKJJOAGHPIPMEKNCHFICEKEDBJJGJIA;
        private Label GMAIPPKAGEAACIDIKILLOPALECAMPBNFFKAI;
        private ComboBox GEEBADBPLNMGABHBOMOIOMNDOPEJAJCMIKKI;
        private Label FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM;
        private ComboBox FAOCPELADAGDFOIJODBOBAFKHDLFHPLJOFJL;
        private Label EPKGOAJCEKOGEJMBMONHCFCIKKBIEHJMLGIO;
        private ComboBox EPAJFILCHLNDPFNCIPFPOBLMMJDHICCHBAGE;
        private Label EMDILAAOACGAIAOOKPNEPKNOCHKIPLEAOAIF;
        private Label CLHHFLJLJDKKDFBGIIMCAJKBGLAEEMKPEGCP;
        private Label CHBNKGOCDFEJELEIMKKLALKKLFBDJCNAHHBM;
        private ComboBox BIKFICIKOCBJNDAMBBLDPBONEJPPLLIILGMO;

        private FlowLayoutPanel _layoutPanel;
        private ToolStrip _toolStrip;

        private void InitializeComponent()
        {
            components = new Container();
            _layoutPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            _toolStrip = new ToolStrip { Dock = DockStyle.Top };
            toolStripDropDownButton1 = new ToolStripDropDownButton { Name = "toolStripDropDownButton1" };
            toolStripMenuItem1 = new ToolStripMenuItem { Name = "toolStripMenuItem1" };
            toolStripMenuItem2 = new ToolStripMenuItem { Name = "toolStripMenuItem2" };
            toolStripSeparator1 = new ToolStripSeparator { Name = "toolStripSeparator1" };
            toolStripMenuItem3 = new ToolStripMenuItem { Name = "toolStripMenuItem3" };
            toolStripSeparator2 = new ToolStripSeparator { Name = "toolStripSeparator2" };
            toolStripMenuItem4 = new ToolStripMenuItem { Name = "toolStripMenuItem4" };
            toolStripMenuItem5 = new ToolStripMenuItem { Name = "toolStripMenuItem5" };
            toolStripSeparator3 = new ToolStripSeparator { Name = "toolStripSeparator3" };
            toolStripMenuItem6 = new ToolStripMenuItem { Name = "toolStripMenuItem6" };
            toolStripButton1 = new ToolStripButton { Name = "toolStripButton1" };
            toolStripButton2 = new ToolStripButton { Name = "toolStripButton2" };
            toolStripSeparator4 = new ToolStripSeparator { Name = "toolStripSeparator4" };
            toolStripButton3 = new ToolStripButton { Name = "toolStripButton3" };
            toolStripButton4 = new ToolStripButton { Name = "toolStripButton4" };
            listView1 = new ListView { Name = "listView1" };
            columnHeader1 = new ColumnHeader();
            button1 = new Button { Name = "button1" };
            button2 = new Button { Name = "button2" };
            button3 = new Button { Name = "button3" };
            button4 = new Button { Name = "button4" };
            button5 = new Button { Name = "button5" };
            button6 = new Button { Name = "button6" };
            tabControl1 = new TabControl { Name = "tabControl1" };
            tabPage1 = new TabPage { Name = "tabPage1" };
            tabPage2 = new TabPage { Name = "tabPage2" };
            button7 = new Button { Name = "button7" };
            button8 = new Button { Name = "button8" };
            button9 = new Button { Name = "button9" };
            button10 = new Button { Name = "button10" };
            groupBox1 = new GroupBox { Name = "groupBox1" };
            comboBox1 = new ComboBox { Name = "comboBox1" };
            comboBox2 = new ComboBox { Name = "comboBox2" };
            comboBox3 = new ComboBox { Name = "comboBox3" };
            comboBox4 = new ComboBox { Name = "comboBox4" };
            comboBox5 = new ComboBox { Name = "comboBox5" };
            comboBox6 = new ComboBox { Name = "comboBox6" };
            comboBox7 = new ComboBox { Name = "comboBox7" };
            comboBox8 = new ComboBox { Name = "comboBox8" };
            comboBox9 = new ComboBox { Name = "comboBox9" };
            label1 = new Label { Name = "label1" };
            checkBox1 = new CheckBox { Name = "checkBox1" };
            checkBox2 = new CheckBox { Name = "checkBox2" };
            checkBox3 = new CheckBox { Name = "checkBox3" };
            checkBox4 = new CheckBox { Name = "checkBox4" };
            groupBox2 = new GroupBox { Name = "groupBox2" };
            comboBox10 = new ComboBox { Name = "comboBox10" };
            checkBox5 = new CheckBox { Name = "checkBox5" };
            checkBox6 = new CheckBox { Name = "checkBox6" };
            comboBox11 = new ComboBox { Name = "comboBox11" };
            comboBox12 = new ComboBox { Name = "comboBox12" };
            comboBox13 = new ComboBox { Name = "comboBox13" };
            comboBox14 = new ComboBox { Name = "comboBox14" };
            groupBox3 = new GroupBox { Name = "groupBox3" };
            comboBox15 = new ComboBox { Name = "comboBox15" };
            checkBox7 = new CheckBox { Name = "checkBox7" };
            comboBox16 = new ComboBox { Name = "comboBox16" };
            checkBox8 = new CheckBox { Name = "checkBox8" };
            label2 = new Label { Name = "label2" };
            label3 = new Label { Name = "label3" };
            imageList1 = new ImageList(components);
            toolTip1 = new ToolTip(components);
            checkBox9 = new CheckBox { Name = "checkBox9" };
            toolStripSeparator5 = new ToolStripSeparator { Name = "toolStripSeparator5" };
            ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor { Name = "ultraComboEditor1" };
            toolStripMenuItem7 = new ToolStripMenuItem { Name = "toolStripMenuItem7" };
            tsddb_FileLogging = new ToolStripDropDownButton { Name = "tsddb_FileLogging" };
            label4 = new Label { Name = "label4" };
            toolStripButton5 = new ToolStripButton { Name = "toolStripButton5" };
            label5 = new Label { Name = "label5" };
            label6 = new Label { Name = "label6" };
            listView2 = new ListView { Name = "listView2" };
            columnHeader2 = new ColumnHeader();
            listView3 = new ListView { Name = "listView3" };
            columnHeader3 = new ColumnHeader();
            toolStripMenuItem8 = new ToolStripMenuItem { Name = "toolStripMenuItem8" };
            toolStripMenuItem9 = new ToolStripMenuItem { Name = "toolStripMenuItem9" };
            toolStripMenuItem10 = new ToolStripMenuItem { Name = "toolStripMenuItem10" };
            toolStripMenuItem11 = new ToolStripMenuItem { Name = "toolStripMenuItem11" };
            toolStripDropDownButton2 = new ToolStripDropDownButton { Name = "toolStripDropDownButton2" };
            toolStripMenuItem12 = new ToolStripMenuItem { Name = "toolStripMenuItem12" };
            toolStripMenuItem13 = new ToolStripMenuItem { Name = "toolStripMenuItem13" };
            toolStripDropDownButton3 = new ToolStripDropDownButton { Name = "toolStripDropDownButton3" };
            toolStripMenuItem14 = new ToolStripMenuItem { Name = "toolStripMenuItem14" };
            toolStripMenuItem15 = new ToolStripMenuItem { Name = "toolStripMenuItem15" };
            tsb_DistributionAdd = new ToolStripMenuItem { Name = "tsb_DistributionAdd" };
            tabPage3 = new TabPage { Name = "tabPage3" };
            radioButton1 = new RadioButton { Name = "radioButton1" };
            radioButton2 = new RadioButton { Name = "radioButton2" };
            label7 = new Label { Name = "label7" };
            cb_AdvancedSettings_ExportRooms_RoomNamePhase = new ComboBox { Name = "cb_AdvancedSettings_ExportRooms_RoomNamePhase" };
            checkBox10 = new CheckBox { Name = "checkBox10" };
            toolStripMenuItem16 = new ToolStripMenuItem { Name = "toolStripMenuItem16" };
            toolStripMenuItem17 = new ToolStripMenuItem { Name = "toolStripMenuItem17" };
            toolStripMenuItem18 = new ToolStripMenuItem { Name = "toolStripMenuItem18" };
            toolStripMenuItem19 = new ToolStripMenuItem { Name = "toolStripMenuItem19" };
            toolStripMenuItem20 = new ToolStripMenuItem { Name = "toolStripMenuItem20" };
            toolStripButton6 = new ToolStripButton { Name = "toolStripButton6" };
            tsb_SupportButton = new ToolStripButton { Name = "tsb_SupportButton" };
            toolStripTELBEZOSupportButton = new ToolStripMenuItem { Name = "toolStripTELBEZOSupportButton" };
            lbl_ParameterGroup = new Label { Name = "lbl_ParameterGroup" };
            gcb_ParameterGroup = new Infragistics.Win.UltraWinEditors.UltraComboEditor { Name = "gcb_ParameterGroup" };
            lv_CategoriesParameters = new ListView { Name = "lv_CategoriesParameters" };
            columnHeader4 = new ColumnHeader();
            cb_ListingType = new ComboBox { Name = "cb_ListingType" };
            button11 = new Button { Name = "button11" };
            button12 = new Button { Name = "button12" };
            label9 = new Label { Name = "label9" };
            cb_AdvancedSettings_ExportRooms_RoomBaseLevel = new ComboBox { Name = "cb_AdvancedSettings_ExportRooms_RoomBaseLevel" };
            radioButton3 = new RadioButton { Name = "radioButton3" };
            radioButton4 = new RadioButton { Name = "radioButton4" };
            label10 = new Label { Name = "label10" };
            cb_AdvancedSettings_ExportRooms_RoomGroup = new ComboBox { Name = "cb_AdvancedSettings_ExportRooms_RoomGroup" };
            radioButton5 = new RadioButton { Name = "radioButton5" };
            radioButton6 = new RadioButton { Name = "radioButton6" };
            label11 = new Label { Name = "label11" };
            cb_AdvancedSettings_ExportRooms_RoomDepartment = new ComboBox { Name = "cb_AdvancedSettings_ExportRooms_RoomDepartment" };
            radioButton7 = new RadioButton { Name = "radioButton7" };
            radioButton8 = new RadioButton { Name = "radioButton8" };
            label12 = new Label { Name = "label12" };
            cb_AdvancedSettings_ExportRooms_RoomNumberPhase = new ComboBox { Name = "cb_AdvancedSettings_ExportRooms_RoomNumberPhase" };
            panel1 = new Panel { Name = "panel1" };
            radioButton9 = new RadioButton { Name = "radioButton9" };
            radioButton10 = new RadioButton { Name = "radioButton10" };
            panel2 = new Panel { Name = "panel2" };
            panel3 = new Panel { Name = "panel3" };
            panel4 = new Panel { Name = "panel4" };
            panel5 = new Panel { Name = "panel5" };
            checkBox11 = new CheckBox { Name = "checkBox11" };
            checkBox12 = new CheckBox { Name = "checkBox12" };
            PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD = new ListView { Name = "PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD" };
            NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC = new ListView { Name = "NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC" };
            AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ = new ListView { Name = "AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ" };
            NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG = new ListView { Name = "NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG" };
            // The category lists the pieces size by their columns (UpdateColumnWidth): one column each, in details view.
            foreach (ListView sized in new[] { PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC, AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ })
            {
                sized.View = View.Details;
                sized.Columns.Add(string.Empty);
            }
            NonPopulatedListView = new ListView { Name = "NonPopulatedListView" };
            MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB = new Infragistics.Win.UltraWinEditors.UltraComboEditor { Name = "MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB" };
            MainProjectListView = new ListView { Name = "MainProjectListView" };
            comboEditorLevels = new Infragistics.Win.UltraWinEditors.UltraComboEditor { Name = "comboEditorLevels" };
            PopulatedListView = new ListView { Name = "PopulatedListView" };
            ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF = new ComboBox { Name = "ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF" };
            JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN = new ComboBox { Name = "JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN" };
            MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP = new ComboBox { Name = "MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP" };
            LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG = new ComboBox { Name = "LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG" };
            IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ = new ComboBox { Name = "IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ" };
            ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO = new ComboBox { Name = "ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO" };
            BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM = new ComboBox { Name = "BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM" };
            categoryListView = new ListView { Name = "categoryListView" };
            PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH = new ComboBox { Name = "PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH" };
            MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE = new ComboBox { Name = "MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE" };
            secondaryCombo = new ComboBox { Name = "secondaryCombo" };
            comboBoxSort1 = new ComboBox { Name = "comboBoxSort1" };
            categoryCombo = new ComboBox { Name = "categoryCombo" };
            NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF = new CheckBox { Name = "NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF" };
            NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN = new ToolStripMenuItem { Name = "NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN" };
            AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP = new ComboBox { Name = "AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP" };
            filterValueCombo4 = new ComboBox { Name = "filterValueCombo4" };
            filterValueCombo3 = new ComboBox { Name = "filterValueCombo3" };
            filterValueCombo2 = new ComboBox { Name = "filterValueCombo2" };
            checkBoxActiveView = new CheckBox { Name = "checkBoxActiveView" };
            tabControlMain = new TabControl { Name = "tabControlMain" };
            panelSorting = new Panel { Name = "panelSorting" };
            panelFilter = new Panel { Name = "panelFilter" };
            filterValueCombo1 = new ComboBox { Name = "filterValueCombo1" };
            filterSourceCombo4 = new ComboBox { Name = "filterSourceCombo4" };
            filterSourceCombo3 = new ComboBox { Name = "filterSourceCombo3" };
            filterSourceCombo2 = new ComboBox { Name = "filterSourceCombo2" };
            filterConditionCombo4 = new ComboBox { Name = "filterConditionCombo4" };
            filterConditionCombo3 = new ComboBox { Name = "filterConditionCombo3" };
            filterConditionCombo2 = new ComboBox { Name = "filterConditionCombo2" };
            comboBoxSort5 = new ComboBox { Name = "comboBoxSort5" };
            comboBoxSort4 = new ComboBox { Name = "comboBoxSort4" };
            comboBoxSort3 = new ComboBox { Name = "comboBoxSort3" };
            comboBoxSort2 = new ComboBox { Name = "comboBoxSort2" };
            comboBoxPhase3 = new ComboBox { Name = "comboBoxPhase3" };
            comboBoxPhase2 = new ComboBox { Name = "comboBoxPhase2" };
            comboBoxPhase1 = new ComboBox { Name = "comboBoxPhase1" };
            PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC = new CheckBox { Name = "PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC" };
            _categoriesToRestore = new List<CategoryItem>();
            radioButtonAscending1 = new RadioButton { Name = "radioButtonAscending1" };
            filterSourceCombo1 = new ComboBox { Name = "filterSourceCombo1" };
            filterParameterCombo4 = new ComboBox { Name = "filterParameterCombo4" };
            filterParameterCombo3 = new ComboBox { Name = "filterParameterCombo3" };
            filterParameterCombo2 = new ComboBox { Name = "filterParameterCombo2" };
            filterConditionCombo1 = new ComboBox { Name = "filterConditionCombo1" };
            checkBoxDesignOptionPrimaryAndMainModel = new CheckBox { Name = "checkBoxDesignOptionPrimaryAndMainModel" };
            MBAFKPMAHAABNIPGHELPJBKODJODFLANNKCA = new ComboBox { Name = "MBAFKPMAHAABNIPGHELPJBKODJODFLANNKCA" };
            _multiCategoryScheduleParameters = new List<MultiCategoryScheduleParameters>();
            KIDGJFMPCEAINJAOKJNDPLJFOLGGOBLIECBJ = new ComboBox { Name = "KIDGJFMPCEAINJAOKJNDPLJFOLGGOBLIECBJ" };
            KBPINAMMDFCDOOABLPICPBGHHGAHNGMFEFCB = new CheckBox { Name = "KBPINAMMDFCDOOABLPICPBGHHGAHNGMFEFCB" };
            HNFKPOODKNNBIBCMFLKFIAFKKCPMJCKHALFK = new ComboBox { Name = "HNFKPOODKNNBIBCMFLKFIAFKKCPMJCKHALFK" };
            HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB = new CheckBox { Name = "HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB" };
            GKENHPJKDJCMPOLMGKBHPMDCFMMGGBOJAMGC = new CheckBox { Name = "GKENHPJKDJCMPOLMGKBHPMDCFMMGGBOJAMGC" };
            FIBJABEIGKFEDKLOBDKLLJOMPDLICPLKBJDG = new CheckBox { Name = "FIBJABEIGKFEDKLOBDKLLJOMPDLICPLKBJDG" };
            CEJOGEPDDAAGCGMEJPLJJJBBAFGMNMBDCEHI = new CheckBox { Name = "CEJOGEPDDAAGCGMEJPLJJJBBAFGMNMBDCEHI" };
            AMALMKPKALGPKBFNMJCMOADIAOJGDFJEDEIN = new CheckBox { Name = "AMALMKPKALGPKBFNMJCMOADIAOJGDFJEDEIN" };
            toolStripMenuItemRecent = new ToolStripMenuItem { Name = "toolStripMenuItemRecent" };
            radioButtonDescending5 = new RadioButton { Name = "radioButtonDescending5" };
            radioButtonDescending4 = new RadioButton { Name = "radioButtonDescending4" };
            radioButtonDescending3 = new RadioButton { Name = "radioButtonDescending3" };
            radioButtonDescending2 = new RadioButton { Name = "radioButtonDescending2" };
            radioButtonDescending1 = new RadioButton { Name = "radioButtonDescending1" };
            radioButtonAscending5 = new RadioButton { Name = "radioButtonAscending5" };
            radioButtonAscending4 = new RadioButton { Name = "radioButtonAscending4" };
            radioButtonAscending3 = new RadioButton { Name = "radioButtonAscending3" };
            radioButtonAscending2 = new RadioButton { Name = "radioButtonAscending2" };
            parameterListView = new ListView { Name = "parameterListView" };
            filterParameterCombo1 = new ComboBox { Name = "filterParameterCombo1" };
            comboBoxLogicalOperator = new ComboBox { Name = "comboBoxLogicalOperator" };
            checkBoxLevelFilter = new CheckBox { Name = "checkBoxLevelFilter" };
            buttonProjectMoveUp = new Button { Name = "buttonProjectMoveUp" };
            buttonProjectMoveDown = new Button { Name = "buttonProjectMoveDown" };
            buttonParameterMoveUp = new Button { Name = "buttonParameterMoveUp" };
            buttonParameterMoveDown = new Button { Name = "buttonParameterMoveDown" };
            ONBFOMHJICBLJLHDHJPHBOPBPBBFIHMCMHKE = new CheckBox { Name = "ONBFOMHJICBLJLHDHJPHBOPBPBBFIHMCMHKE" };
            OGBFAKCJLMJEILHKMGJOEKBIOGHPMHIKLPJM = new CheckBox { Name = "OGBFAKCJLMJEILHKMGJOEKBIOGHPMHIKLPJM" };
            NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI = new Label { Name = "NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI" };
            LGKCIOJMBMHCLAOGCLJEGMPBEILNKJPAIOKP = new CheckBox { Name = "LGKCIOJMBMHCLAOGCLJEGMPBEILNKJPAIOKP" };
            JHEFAGIOILMONKPEDJNEMNDNBJKPDDAFDOAJ = new CheckBox { Name = "JHEFAGIOILMONKPEDJNEMNDNBJKPDDAFDOAJ" };
            IEMIIKHDLBCBAKKDHHHCEFDNLPEJCEFAGBAO = new CheckBox { Name = "IEMIIKHDLBCBAKKDHHHCEFDNLPEJCEFAGBAO" };
            IDMJGBBFDPCHAJAGMNPJANNPIGFHEOHKIJLE = new ComboBox { Name = "IDMJGBBFDPCHAJAGMNPJANNPIGFHEOHKIJLE" };
            FJODADIMDCJIPEEFCCALBNIPOAKJFGGEDKLM = new CheckBox { Name = "FJODADIMDCJIPEEFCCALBNIPOAKJFGGEDKLM" };
            FADILIAFJCKFONEPKGKOMIGCICKDCFABCIAF = new CheckBox { Name = "FADILIAFJCKFONEPKGKOMIGCICKDCFABCIAF" };
            CLLLADLFNJEDABFFIIJNLJLJJBFJLOJMJEPB = new CheckBox { Name = "CLLLADLFNJEDABFFIIJNLJLJJBFJLOJMJEPB" };
            BOAEJOLHINAHNABOEOBFMAEEFJFJFFBDPGJH = new CheckBox { Name = "BOAEJOLHINAHNABOEOBFMAEEFJFJFFBDPGJH" };
            AvailableProjectListView = new ListView { Name = "AvailableProjectListView" };
            panelLevelFilter = new Panel { Name = "panelLevelFilter" };
            panelInstanceFilters = new Panel { Name = "panelInstanceFilters" };
            listViewParameters = new ListView { Name = "listViewParameters" };
            comboBoxItemTypeShared2015AndUp = new ComboBox { Name = "comboBoxItemTypeShared2015AndUp" };
            comboBoxItemTypeShared2013AndUp = new ComboBox { Name = "comboBoxItemTypeShared2013AndUp" };
            comboBoxItemTypeShared = new ComboBox { Name = "comboBoxItemTypeShared" };
            comboBoxItemTypeProject = new ComboBox { Name = "comboBoxItemTypeProject" };
            comboBoxItemTypeBltIn = new ComboBox { Name = "comboBoxItemTypeBltIn" };
            comboBoxFilterValue4 = new ComboBox { Name = "comboBoxFilterValue4" };
            comboBoxFilterValue3 = new ComboBox { Name = "comboBoxFilterValue3" };
            comboBoxFilterValue2 = new ComboBox { Name = "comboBoxFilterValue2" };
            comboBoxFilterValue1 = new ComboBox { Name = "comboBoxFilterValue1" };
            comboBoxFilterParameter4 = new ComboBox { Name = "comboBoxFilterParameter4" };
            comboBoxFilterParameter3 = new ComboBox { Name = "comboBoxFilterParameter3" };
            comboBoxFilterParameter2 = new ComboBox { Name = "comboBoxFilterParameter2" };
            comboBoxFilterParameter1 = new ComboBox { Name = "comboBoxFilterParameter1" };
            comboBoxFilterOperator4 = new ComboBox { Name = "comboBoxFilterOperator4" };
            comboBoxFilterOperator3 = new ComboBox { Name = "comboBoxFilterOperator3" };
            comboBoxFilterOperator2 = new ComboBox { Name = "comboBoxFilterOperator2" };
            comboBoxFilterOperator1 = new ComboBox { Name = "comboBoxFilterOperator1" };
            checkBoxPhase3 = new CheckBox { Name = "checkBoxPhase3" };
            checkBoxPhase2 = new CheckBox { Name = "checkBoxPhase2" };
            checkBoxPhase1 = new CheckBox { Name = "checkBoxPhase1" };
            checkBoxHideUnitSymbol = new CheckBox { Name = "checkBoxHideUnitSymbol" };
            checkBoxFilter4 = new CheckBox { Name = "checkBoxFilter4" };
            checkBoxFilter3 = new CheckBox { Name = "checkBoxFilter3" };
            checkBoxFilter2 = new CheckBox { Name = "checkBoxFilter2" };
            checkBoxFilter1 = new CheckBox { Name = "checkBoxFilter1" };
            checkBoxDesignOptionPrimary = new CheckBox { Name = "checkBoxDesignOptionPrimary" };
            buttonRemoveProject = new Button { Name = "buttonRemoveProject" };
            buttonRemoveAllProjects = new Button { Name = "buttonRemoveAllProjects" };
            buttonRefreshAllProjects = new Button { Name = "buttonRefreshAllProjects" };
            buttonClearAllProjects = new Button { Name = "buttonClearAllProjects" };
            buttonAddProject = new Button { Name = "buttonAddProject" };
            buttonAddPopulated = new Button { Name = "buttonAddPopulated" };
            buttonAddNonPopulated = new Button { Name = "buttonAddNonPopulated" };
            buttonAddAllProjects = new Button { Name = "buttonAddAllProjects" };
            buttonAddAllPopulated = new Button { Name = "buttonAddAllPopulated" };
            buttonAddAllNonPopulated = new Button { Name = "buttonAddAllNonPopulated" };
            PhaseExistedCheckBox = new CheckBox { Name = "PhaseExistedCheckBox" };
            PhaseDemolishedCheckBox = new CheckBox { Name = "PhaseDemolishedCheckBox" };
            PhaseCreatedCheckBox = new CheckBox { Name = "PhaseCreatedCheckBox" };
            PHAOLGNPFEMPEIPILJFPKHCBIMKEMJCKIHPN = new ComboBox { Name = "PHAOLGNPFEMPEIPILJFPKHCBIMKEMJCKIHPN" };
            PCHPPIEAHBAGEAPJDNOLKAALFAFEPEHCNJPN = new ComboBox { Name = "PCHPPIEAHBAGEAPJDNOLKAALFAFEPEHCNJPN" };
            OIBBDAGLGJLPHFBIDLHGLEBEJKBLKOALLOII = new Label { Name = "OIBBDAGLGJLPHFBIDLHGLEBEJKBLKOALLOII" };
            NJAKMBNEBBIPAIIGHCJONLHAFONLFBGMHPFH = new ComboBox { Name = "NJAKMBNEBBIPAIIGHCJONLHAFONLFBGMHPFH" };
            KKEJLPHMJKGKJEAOAPJHEFDJBBGCMFHAEMDN = new Label { Name = "KKEJLPHMJKGKJEAOAPJHEFDJBBGCMFHAEMDN" };
            KEKPMFOMKBJFFPACBGACIHDOCGBKHONINBLG = new Label { Name = "KEKPMFOMKBJFFPACBGACIHDOCGBKHONINBLG" };
            JBMCPONDILGIGBHAMMJCNAKAHCPHDMKLPFJF = new Label { Name = "JBMCPONDILGIGBHAMMJCNAKAHCPHDMKLPFJF" };
            JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC = new Label { Name = "JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC" };
            IBPJIAFOFEILGCNGJCJLNNGEBKDBPDGFOIMO = new ComboBox { Name = "IBPJIAFOFEILGCNGJCJLNNGEBKDBPDGFOIMO" };
            GPNMBLKJJOAGHPIPMEKNCHFICEKEDBJJGJIA = new Label { Name = "GPNMBLKJJOAGHPIPMEKNCHFICEKEDBJJGJIA" };
            GMAIPPKAGEAACIDIKILLOPALECAMPBNFFKAI = new Label { Name = "GMAIPPKAGEAACIDIKILLOPALECAMPBNFFKAI" };
            GEEBADBPLNMGABHBOMOIOMNDOPEJAJCMIKKI = new ComboBox { Name = "GEEBADBPLNMGABHBOMOIOMNDOPEJAJCMIKKI" };
            FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM = new Label { Name = "FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM" };
            FAOCPELADAGDFOIJODBOBAFKHDLFHPLJOFJL = new ComboBox { Name = "FAOCPELADAGDFOIJODBOBAFKHDLFHPLJOFJL" };
            EPKGOAJCEKOGEJMBMONHCFCIKKBIEHJMLGIO = new Label { Name = "EPKGOAJCEKOGEJMBMONHCFCIKKBIEHJMLGIO" };
            EPAJFILCHLNDPFNCIPFPOBLMMJDHICCHBAGE = new ComboBox { Name = "EPAJFILCHLNDPFNCIPFPOBLMMJDHICCHBAGE" };
            EMDILAAOACGAIAOOKPNEPKNOCHKIPLEAOAIF = new Label { Name = "EMDILAAOACGAIAOOKPNEPKNOCHKIPLEAOAIF" };
            CLHHFLJLJDKKDFBGIIMCAJKBGLAEEMKPEGCP = new Label { Name = "CLHHFLJLJDKKDFBGIIMCAJKBGLAEEMKPEGCP" };
            CHBNKGOCDFEJELEIMKKLALKKLFBDJCNAHHBM = new Label { Name = "CHBNKGOCDFEJELEIMKKLALKKLFBDJCNAHHBM" };
            BIKFICIKOCBJNDAMBBLDPBONEJPPLLIILGMO = new ComboBox { Name = "BIKFICIKOCBJNDAMBBLDPBONEJPPLLIILGMO" };
            foreach (Control control in new Control[] { listView1, button1, button2, button3,
                button4, button5, button6, tabControl1,
                button7, button8, button9, button10,
                groupBox1, comboBox1, comboBox2, comboBox3,
                comboBox4, comboBox5, comboBox6, comboBox7,
                comboBox8, comboBox9, label1, checkBox1,
                checkBox2, checkBox3, checkBox4, groupBox2,
                comboBox10, checkBox5, checkBox6, comboBox11,
                comboBox12, comboBox13, comboBox14, groupBox3,
                comboBox15, checkBox7, comboBox16, checkBox8,
                label2, label3, checkBox9, ultraComboEditor1,
                label4, label5, label6, listView2,
                listView3, radioButton1, radioButton2, label7,
                cb_AdvancedSettings_ExportRooms_RoomNamePhase, checkBox10, lbl_ParameterGroup, gcb_ParameterGroup,
                lv_CategoriesParameters, cb_ListingType, button11, button12,
                label9, cb_AdvancedSettings_ExportRooms_RoomBaseLevel, radioButton3, radioButton4,
                label10, cb_AdvancedSettings_ExportRooms_RoomGroup, radioButton5, radioButton6,
                label11, cb_AdvancedSettings_ExportRooms_RoomDepartment, radioButton7, radioButton8,
                label12, cb_AdvancedSettings_ExportRooms_RoomNumberPhase, panel1, radioButton9,
                radioButton10, panel2, panel3, panel4,
                panel5, checkBox11, checkBox12, PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD,
                NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC, AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ, NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG, NonPopulatedListView,
                MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB, MainProjectListView, comboEditorLevels, PopulatedListView,
                ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF, JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN, MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP, LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG,
                IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ, ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO, BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM, categoryListView,
                PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH, MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE, secondaryCombo, comboBoxSort1,
                categoryCombo, NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF, AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP, filterValueCombo4,
                filterValueCombo3, filterValueCombo2, checkBoxActiveView, tabControlMain,
                panelSorting, panelFilter, filterValueCombo1, filterSourceCombo4,
                filterSourceCombo3, filterSourceCombo2, filterConditionCombo4, filterConditionCombo3,
                filterConditionCombo2, comboBoxSort5, comboBoxSort4, comboBoxSort3,
                comboBoxSort2, comboBoxPhase3, comboBoxPhase2, comboBoxPhase1,
                PMLBKIDKGFBAMEBPKGPKGIMJGBDGBAKKKDBC, radioButtonAscending1, filterSourceCombo1, filterParameterCombo4,
                filterParameterCombo3, filterParameterCombo2, filterConditionCombo1, checkBoxDesignOptionPrimaryAndMainModel,
                MBAFKPMAHAABNIPGHELPJBKODJODFLANNKCA, KIDGJFMPCEAINJAOKJNDPLJFOLGGOBLIECBJ, KBPINAMMDFCDOOABLPICPBGHHGAHNGMFEFCB, HNFKPOODKNNBIBCMFLKFIAFKKCPMJCKHALFK,
                HLKLMKPJEAACMDKDNOKIGGIAMFNEABBKDLCB, GKENHPJKDJCMPOLMGKBHPMDCFMMGGBOJAMGC, FIBJABEIGKFEDKLOBDKLLJOMPDLICPLKBJDG, CEJOGEPDDAAGCGMEJPLJJJBBAFGMNMBDCEHI,
                AMALMKPKALGPKBFNMJCMOADIAOJGDFJEDEIN, radioButtonDescending5, radioButtonDescending4, radioButtonDescending3,
                radioButtonDescending2, radioButtonDescending1, radioButtonAscending5, radioButtonAscending4,
                radioButtonAscending3, radioButtonAscending2, parameterListView, filterParameterCombo1,
                comboBoxLogicalOperator, checkBoxLevelFilter, buttonProjectMoveUp, buttonProjectMoveDown,
                buttonParameterMoveUp, buttonParameterMoveDown, ONBFOMHJICBLJLHDHJPHBOPBPBBFIHMCMHKE, OGBFAKCJLMJEILHKMGJOEKBIOGHPMHIKLPJM,
                NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI, LGKCIOJMBMHCLAOGCLJEGMPBEILNKJPAIOKP, JHEFAGIOILMONKPEDJNEMNDNBJKPDDAFDOAJ, IEMIIKHDLBCBAKKDHHHCEFDNLPEJCEFAGBAO,
                IDMJGBBFDPCHAJAGMNPJANNPIGFHEOHKIJLE, FJODADIMDCJIPEEFCCALBNIPOAKJFGGEDKLM, FADILIAFJCKFONEPKGKOMIGCICKDCFABCIAF, CLLLADLFNJEDABFFIIJNLJLJJBFJLOJMJEPB,
                BOAEJOLHINAHNABOEOBFMAEEFJFJFFBDPGJH, AvailableProjectListView, panelLevelFilter, panelInstanceFilters,
                listViewParameters, comboBoxItemTypeShared2015AndUp, comboBoxItemTypeShared2013AndUp, comboBoxItemTypeShared,
                comboBoxItemTypeProject, comboBoxItemTypeBltIn, comboBoxFilterValue4, comboBoxFilterValue3,
                comboBoxFilterValue2, comboBoxFilterValue1, comboBoxFilterParameter4, comboBoxFilterParameter3,
                comboBoxFilterParameter2, comboBoxFilterParameter1, comboBoxFilterOperator4, comboBoxFilterOperator3,
                comboBoxFilterOperator2, comboBoxFilterOperator1, checkBoxPhase3, checkBoxPhase2,
                checkBoxPhase1, checkBoxHideUnitSymbol, checkBoxFilter4, checkBoxFilter3,
                checkBoxFilter2, checkBoxFilter1, checkBoxDesignOptionPrimary, buttonRemoveProject,
                buttonRemoveAllProjects, buttonRefreshAllProjects, buttonClearAllProjects, buttonAddProject,
                buttonAddPopulated, buttonAddNonPopulated, buttonAddAllProjects, buttonAddAllPopulated,
                buttonAddAllNonPopulated, PhaseExistedCheckBox, PhaseDemolishedCheckBox, PhaseCreatedCheckBox,
                PHAOLGNPFEMPEIPILJFPKHCBIMKEMJCKIHPN, PCHPPIEAHBAGEAPJDNOLKAALFAFEPEHCNJPN, OIBBDAGLGJLPHFBIDLHGLEBEJKBLKOALLOII, NJAKMBNEBBIPAIIGHCJONLHAFONLFBGMHPFH,
                KKEJLPHMJKGKJEAOAPJHEFDJBBGCMFHAEMDN, KEKPMFOMKBJFFPACBGACIHDOCGBKHONINBLG, JBMCPONDILGIGBHAMMJCNAKAHCPHDMKLPFJF, JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC,
                IBPJIAFOFEILGCNGJCJLNNGEBKDBPDGFOIMO, GPNMBLKJJOAGHPIPMEKNCHFICEKEDBJJGJIA, GMAIPPKAGEAACIDIKILLOPALECAMPBNFFKAI, GEEBADBPLNMGABHBOMOIOMNDOPEJAJCMIKKI,
                FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM, FAOCPELADAGDFOIJODBOBAFKHDLFHPLJOFJL, EPKGOAJCEKOGEJMBMONHCFCIKKBIEHJMLGIO, EPAJFILCHLNDPFNCIPFPOBLMMJDHICCHBAGE,
                EMDILAAOACGAIAOOKPNEPKNOCHKIPLEAOAIF, CLHHFLJLJDKKDFBGIIMCAJKBGLAEEMKPEGCP, CHBNKGOCDFEJELEIMKKLALKKLFBDJCNAHHBM, BIKFICIKOCBJNDAMBBLDPBONEJPPLLIILGMO })
                _layoutPanel.Controls.Add(control);
            foreach (ToolStripItem item in new ToolStripItem[] { toolStripDropDownButton1, toolStripMenuItem1, toolStripMenuItem2, toolStripSeparator1, toolStripMenuItem3, toolStripSeparator2, toolStripMenuItem4, toolStripMenuItem5, toolStripSeparator3, toolStripMenuItem6, toolStripButton1, toolStripButton2, toolStripSeparator4, toolStripButton3, toolStripButton4, toolStripSeparator5, toolStripMenuItem7, tsddb_FileLogging, toolStripButton5, toolStripMenuItem8, toolStripMenuItem9, toolStripMenuItem10, toolStripMenuItem11, toolStripDropDownButton2, toolStripMenuItem12, toolStripMenuItem13, toolStripDropDownButton3, toolStripMenuItem14, toolStripMenuItem15, tsb_DistributionAdd, toolStripMenuItem16, toolStripMenuItem17, toolStripMenuItem18, toolStripMenuItem19, toolStripMenuItem20, toolStripButton6, tsb_SupportButton, toolStripTELBEZOSupportButton, NHOKNMOBLOFLKMONCCFEOOLODICOMLKIIFNN, toolStripMenuItemRecent })
                _toolStrip.Items.Add(item);
            foreach (TabPage page in new TabPage[] { tabPage1, tabPage2, tabPage3 })
                tabControl1.TabPages.Add(page);
            InitializeFurtherFields();
            Controls.Add(_layoutPanel);
            Controls.Add(_toolStrip);
            Text = "Spreadsheet Link";
            ClientSize = new System.Drawing.Size(900, 640);
        }
    }
}
