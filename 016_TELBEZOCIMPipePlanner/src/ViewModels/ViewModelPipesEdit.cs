using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Enums;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Models;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using System.Data;
using TELBEZO.CIM.PipePlanner.Utilities;
using TELBEZO.CIM.PipePlanner.Services;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region 프로퍼티
        public Window Window { get; }
        public ObservableCollection<NetworkInfo> PipeNetworks { get; set; }

        #region PipeNetworkParts 프로퍼티

        /// <summary>
        /// 선택된 Pipe Network의 Part를 가져옵니다.
        /// </summary>
        public List<PipeNetworkPart> PipeNetworkParts { get; set; }

        #endregion

        public ObservableCollection<PipeNetworkPart> PipeNetworkElements { get; set; }
        public ObservableCollection<string> SheetNames { get; set; }

        #region GroupName 프로퍼티

        /// <summary>
        /// ExData에서 Group Name을 가져옵니다.
        /// </summary>
        public List<ExpandableGroupName> GroupName { get; set; }

        /// <summary>
        /// Group Name을 가져옵니다.
        /// </summary>
        public ObservableCollection<ExpandableGroupName> ExpandableGroupNames { get; set; }

        #endregion

        #region PropertyItem 프로퍼티

        /// <summary>
        /// 선택된 PipeNetworkElement의 PropertyItems를 가져옵니다.
        /// </summary>
        public List<PropertyItem> PropertyItems { get; set; }

        /// <summary>
        /// Expander를 업데이트할 때 사용되는 List입니다.
        /// </summary>
        public List<PropertyItem> PropertyItemsClone { get; set; }

        /// <summary>
        /// Expander의 하위항목을 가져옵니다.
        /// </summary>
        public ObservableCollection<PropertyItem> PropertyItemList { get; set; }

        #endregion

        public List<PartAttribute> PartAttributeList { get; set; }
        public List<PipeNetworkPart> PipeNetworkPartsSelected { get; set; }

        #region SheetDataCollection 프로퍼티

        /// <summary>
        /// Sheet 사전
        /// </summary>
        private Dictionary<WorkbookSheet, List<string>> SheetDataCollection { get; set; }

        #endregion

        /// <summary>
        /// Public field rather than a property, so assigning a new dictionary raises no change
        /// notification and bindings will not see it.
        /// </summary>
        public Dictionary<int, string> EdgeIndex; // 줄번호와 내용

        #region PipeNetworks되어 있지 않은 Utility 모음

        #region Network 설계 다이얼로그에 표시할 PipeNetworkPart 목록 모음

        /// <summary>
        /// Network 설계 다이얼로그에 표시할 PipeNetworkPart 목록을 가져옵니다.
        /// </summary>
        public List<PipeNetworkPart> AvailablePipeNetworkPart { get; set; }

        #endregion

        public Autodesk.AutoCAD.ApplicationServices.Document Document { get; set; }
        public CivilDocument CivilDocument { get; set; }
        public DataGrid DataGridForStructures { get; private set; }
        public SpreadsheetGear.Windows.Controls.WorkbookView WorkbookView { get; private set; }
        private DataGrid DataGridForPipes { get; set; }
        public bool IsRowDeletable { get; set; }

        /// <summary>
        /// 마지막으로 선택한 시트
        /// </summary>
        public SpreadsheetGear.IWorksheet LastSheet { get; private set; }

        #region 엑셀 수정을 무시할지 결정하는 프로퍼티

        private bool _ignoreExcelModification;

        public bool IgnoreExcelModification
        {
            get => _ignoreExcelModification;
            // Only this class can change the flag; outside code, such as the window, can read it
            // but cannot suppress or re-enable handling of sheet edits.
            private set => _ignoreExcelModification = value;
        }

        #endregion

        public ObservableCollection<string> NetworksWithoutParts { get; set; }
        public ListSortDirection SortState { get; set; }
        public string GroupHeader { get; set; }
        public string Title { get; set; }
        public SortOrder SortOrder { get; set; }

        /// <summary>
        /// 엑셀 값이 채워진 마지막 Range
        /// </summary>
        public SpreadsheetGear.IRange RangeOfLastCell { get; private set; }

        /// <summary>
        /// Readonly, so the reference is fixed once the constructor runs, though its rows and
        /// columns can still change.
        /// </summary>
        private readonly DataTable _dataTable;

        #endregion

        /// <summary>
        /// Plain internal fields with no notification; other parts of this partial class read and
        /// write them directly, so their meaning depends on that shared usage.
        /// </summary>
        internal bool IsChanged;
        internal bool IsChanging;
        /// <summary>
        /// Typed as non-generic IList so it can take a selection list handed over by a WPF control;
        /// its items must be cast before use.
        /// </summary>
        private IList SelectedNetworks { get; set; }
        private WorkbookSheet ActiveSheetName { get; set; }
        /// <summary>
        /// Internal field kept separate from _currentNetworkType, so the two may differ while the
        /// active sheet and the current network are out of step.
        /// </summary>
        internal PipeNetworkType NetworkTypeOfActiveSheet;
        private PipeNetworkType _currentNetworkType;

        #region IsDirty 프로퍼티

        private bool _isDirty;

        /// <summary>
        /// 네트워크 관련 속성, 추가 중에 일부 구조물 관련 속성이 변경되도 무시하도록 처리
        /// </summary>
        public bool IsDirty
        {
            get => _isDirty;
            // The backing field is written before the stopwatch restarts, so a reader that sees
            // the restarted timer also sees the new value on the same thread.
            set
            {
                _isDirty = value;
                // Restarting the stopwatch on every assignment, including setting false, measures
                // elapsed time from the last change of this flag, so any check on _stopwatch sees
                // the most recent toggle rather than the first one.
                _stopwatch.Restart();
            }
        }

        private bool _isAddingByExcel;

        /// <summary>
        /// 엑셀 추가 중에 속성 변경을 무시하도록 처리
        /// </summary>
        public bool IsAddingByExcel
        {
            get => _isAddingByExcel;
            // The value is stored unconditionally, so assigning the same value again still
            // restarts the shared stopwatch.
            set
            {
                _isAddingByExcel = value;
                // Shares the same _stopwatch as IsDirty, so setting either flag resets the timer
                // for both; code reading the elapsed time cannot tell which flag changed last.
                _stopwatch.Restart();
            }
        }

        #endregion

        /// <summary>
        /// These plain auto-properties raise no change notification, so a button bound to one will
        /// not update when code changes the value.
        /// </summary>
        public bool ToggleShowHistoryButton { get; set; }
        public bool ToggleShowPropertyInspectorButton { get; set; }
        public bool ToggleEnableAutoCalcButton { get; set; }
        public bool ToggleEnableAutoMoveButton { get; set; }
        public bool ToggleEnableAutoRenameButton { get; set; }

        #region Toggle 프로퍼티

        /// <summary>
        /// Tooltip and button-label text are plain strings with no notification, so they must be
        /// set before the bindings first read them.
        /// </summary>
        public string TipDistance { get; set; }
        public string TipSlope { get; set; }
        public string TipInvert { get; set; }
        public string TipDropActual { get; set; }
        public string TipDropNominal { get; set; }

        public string ButtonNameDropActual { get; set; }
        public string ButtonNameDropNominal { get; set; }

        #endregion
        public bool IsSystemRefreshEvent { get; set; }
        private bool _isInitialized;
        private bool _isLoading;
        private bool _isRefreshing;
        private string _statusText;

        /// <summary>
        /// Get-only, so it is assigned once during construction and never swapped afterwards.
        /// </summary>
        private PressureNetworkEditUserControlViewModel PressureNetworkEditVM { get; }
        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundVM { get; }

        #region GridLength 프로퍼티들

        /// <summary>
        /// These GridLength values are private, so they cannot be bound from XAML directly; the
        /// layout must get them through other members.
        /// </summary>
        private GridLength NetworkCollectionGridLength { get; set; }
        private GridLength ElementCollectionGridLength { get; set; }

        private GridLength DividerGridLength { get; set; }

        #endregion

        #region WPF Visibility 프로퍼티들

        /// <summary>
        /// Private flags, so XAML cannot bind to them directly; they must be turned into the public
        /// Visibility values or reached through other members.
        /// </summary>
        private bool NetworkExportVisible { get; set; }
        private bool ShowSortButtonVisible { get; set; }
        
        public Visibility NetworkCollectionVisibility { get; set; }
        public Visibility ElementCollectionVisibility { get; set; }

        #endregion

        #region 창의 최소 Width, 창의 최대 Height 프로퍼티들

        /// <summary>
        /// Minimum widths and maximum height are plain ints with no notification, so a change after
        /// the window is shown does not reach bound layout.
        /// </summary>
        public int ToolsetWidthMin { get; set; }
        public int ToolsetHeightMax { get; set; }

        public int PipeNetworkWidthMin { get; set; }
        public int StructureWidthMin { get; set; }

        #endregion

        #region DelegateCommand 프로퍼티들

        /// <summary>
        /// Network 설계 창에 자재 추가를 시도하는 버튼
        /// </summary>
        public AddInRelayCommand AddFittingNetworkDesignCommand { get; set; }

        /// <summary>
        /// 창 내보내기 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand WindowExportClickedCommand { get; set; }

        /// <summary>
        /// starting 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand StartingClickedCommand { get; set; }

        /// <summary>
        /// alignment 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand AlignmentClickedCommand { get; set; }

        /// <summary>
        /// missing 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand MissingClickedCommand { get; set; }

        /// <summary>
        /// depth 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand DepthClickedCommand { get; set; }

        /// <summary>
        /// gradeIn 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand GradeInClickedCommand { get; set; }

        /// <summary>
        /// gradeOut 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand GradeOutClickedCommand { get; set; }

        /// <summary>
        /// station 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand StationClickedCommand { get; set; }

        /// <summary>
        /// sump 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand SumpClickedCommand { get; set; }

        /// <summary>
        /// dropActual 버튼을 클릭하는 커맨드
        /// </summary>    
        public AddInRelayCommand DropActualClickedCommand { get; set; }

        /// <summary>
        /// dropNominal 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand DropNominalClickedCommand { get; set; }

        /// <summary>
        /// distance 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand DistanceClickedCommand { get; set; }

        /// <summary>
        /// slope 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand SlopeClickedCommand { get; set; }

        /// <summary>
        /// invert 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand InvertClickedCommand { get; set; }

        /// <summary>
        /// 정렬 버튼을 클릭하는 커맨드
        /// </summary>
        public AddInRelayCommand SortClickedCommand { get; set; }

        /// <summary>
        /// Undo 버튼을 클릭하는 커맨드
        /// </summary>    
        public LicensedAddInRelayCommand UndoClickedCommand { get; set; }

        /// <summary>
        /// Redo 버튼을 클릭하는 커맨드
        /// </summary>
        public LicensedAddInRelayCommand RedoClickedCommand { get; set; }

        #endregion

        #endregion
    }
}
