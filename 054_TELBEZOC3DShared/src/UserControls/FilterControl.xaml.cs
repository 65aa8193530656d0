/*
 * Holds the code-behind for a WPF user control; its only constructor calls InitializeComponent to
 * build the control from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Windows;
using TELBEZO.C3D.Shared.Utils;

namespace TELBEZO.C3D.Shared.UserControls
{
    public partial class FilterControl : UserControl
    {
        public FilterControl()
        {
            InitializeComponent();
        }
    }
}
