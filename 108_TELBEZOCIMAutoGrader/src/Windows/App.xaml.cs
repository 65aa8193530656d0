/*
 * Declares the WPF application class, whose constructor does no work of its own.
 */
using System.Windows;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    public partial class App : Application
    {
        public App()
        {
        }
    }
}
