/*
 * Explicit ISheetGeneratorForm members forward to the form's own Show, WindowState and IsDisposed,
 * and a filter test matches strings case-insensitively against the filter box text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.CIM.SGCommon;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class UpdateLayoutsForm : Form, ISheetGeneratorForm
    {
        void ISheetGeneratorForm.Show()
        {
            base.Show();
        }

        FormWindowState ISheetGeneratorForm.WindowState
        {
            get
            {
                return WindowState;
            }
            set
            {
                WindowState = value;
            }
        }

        bool ISheetGeneratorForm.IsDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        /// <summary>
        /// An empty or whitespace filter passes every string; otherwise both sides are lowercased,
        /// so "Layout1" passes the filter "OUT".
        /// </summary>
        bool PassFilter(string s)
        {
            return string.IsNullOrWhiteSpace(filterBox.Text) || s.ToLower().Contains(filterBox.Text.ToLower());
        }
    }
}
