/*
 * A window contract with Show, ShowDialog, a settable WindowState and a Ready flag that can only
 * be set.
 */
using System;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    interface IAutoCADAddinWindow
    {
        void Show();
        Nullable<bool> ShowDialog();
        WindowState WindowState { get; set; }
        bool Ready { set; }
    }
}
