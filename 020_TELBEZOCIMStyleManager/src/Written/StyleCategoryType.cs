using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.StyleManager.Enums;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    /// <summary>
    /// A category of the style tree (written from its callers): CategoryData sets its name, place (Index), kind, level and
    /// path; the view model builds the tree from its parent's path and shows, selects and expands it. Its parent is the
    /// nearest category made before it one level up (CategoryData lists the tree depth first), so its path
    /// (FullCategoryPath, "AlignmentStyles->Alignment Label Styles") tells categories of one name apart.
    /// </summary>
    public class StyleCategoryType : INotifyPropertyChanged
    {
        /// <summary>The last category made at each level, while CategoryData lists the tree.</summary>
        private static readonly StyleCategoryType[] LastAtLevel = new StyleCategoryType[8];

        private StyleCategoryType _parent;
        private int _level;
        private bool _isCategoryExpanded, _isCategorySelected, _isVisible = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public string CategoryName { get; set; }
        public int Index { get; set; }
        public StyleSubCategoryGroup StyleSubCategoryGroup { get; set; }
        /// <summary>The parent's name as CategoryData gives it.</summary>
        public string ParentName { get; set; }
        /// <summary>The path as CategoryData gives it.</summary>
        public string FullPath { get; set; }

        public int Level
        {
            get => _level;
            set
            {
                _level = value;
                _parent = value > 0 ? LastAtLevel[value - 1] : null;
                LastAtLevel[value] = this;
            }
        }

        public bool IsParent => Level == 0;
        public int SortId => Index;
        public string Text => CategoryName;
        public string FullCategoryPath => _parent == null ? CategoryName : _parent.FullCategoryPath + "->" + CategoryName;
        public string ParentCategoryName => _parent?.FullCategoryPath;

        public ObservableCollection<StyleCategoryType> SubDirs { get; set; } = new ObservableCollection<StyleCategoryType>();
        public ObservableCollection<StyleCategoryType> SubSubDirs { get; set; }

        public bool IsCategoryExpanded { get => _isCategoryExpanded; set { _isCategoryExpanded = value; OnPropertyChanged(); } }
        public bool IsCategorySelected { get => _isCategorySelected; set { _isCategorySelected = value; OnPropertyChanged(); } }
        public bool IsVisible { get => _isVisible; set { _isVisible = value; OnPropertyChanged(); } }

        public override string ToString() => CategoryName;

        private void OnPropertyChanged([CallerMemberName] string name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
