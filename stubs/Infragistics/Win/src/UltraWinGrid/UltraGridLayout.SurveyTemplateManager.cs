// Replacement for Infragistics.Win.UltraWinGrid.UltraGridLayout, UltraGridOverride and GroupByBox: the grid's display settings.
namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridLayout
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public partial class GroupByBox
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    public partial class UltraGridOverride
    {
        internal System.Action Changed;
        private DefaultableBoolean _allowUpdate;

        public DefaultableBoolean AllowUpdate { get => _allowUpdate; set { _allowUpdate = value; Changed?.Invoke(); } }
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
    }
}
