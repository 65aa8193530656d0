/*
 * Static entry points that show an exception in a modal ExceptionForm. The overloads differ only
 * in which constructor arguments reach the form and whether an owner window is given. Each one
 * builds the form, blocks in ShowDialog until the user closes it, and then disposes it. The
 * argument-object overload takes both the form settings and the owner window from one
 * ExceptionDialogArguments value.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Use when the exception has to be shown right away - interuptive message box
    /// </summary>
    public static class ExceptionDialog
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(Exception ex)
        {
            // The using block is needed because a form shown with ShowDialog is hidden, not
            // disposed, when it closes.
            using (ExceptionForm frm = new ExceptionForm(ex))
            {
                frm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(Exception ex, IWin32Window owner)
        {
            using (ExceptionForm frm = new ExceptionForm(ex))
            {
                // Passing owner makes the dialog modal to that window rather than to the active
                // one.
                frm.ShowDialog(owner);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(Exception ex, string applicationDisplayName)
        {
            using (ExceptionForm frm = new ExceptionForm(ex, applicationDisplayName))
            {
                frm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(Exception ex, string applicationDisplayName, IWin32Window owner)
        {
            using (ExceptionForm frm = new ExceptionForm(ex, applicationDisplayName))
            {
                frm.ShowDialog(owner);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(Exception ex, string applicationDisplayName, Assembly applicationAssembly, string revitVersionNumber, string revitVersionBuild, string revitLanguage)
        {
            // The assembly and the Revit version, build and language go straight to the form
            // constructor; this is the overload Common.ShowMessage reaches through its owner
            // variant.
            using (ExceptionForm frm = new ExceptionForm(ex, applicationDisplayName, applicationAssembly, revitVersionNumber, revitVersionBuild, revitLanguage))
            {
                frm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(Exception ex, string applicationDisplayName, Assembly applicationAssembly, string revitVersionNumber, string revitVersionBuild, string revitLanguage, IWin32Window owner)
        {
            using (ExceptionForm frm = new ExceptionForm(ex, applicationDisplayName, applicationAssembly, revitVersionNumber, revitVersionBuild, revitLanguage))
            {
                frm.ShowDialog(owner);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(ExceptionDialogArguments args)
        {
            // The owner comes from the same argument object, so callers set args.owner before this
            // call.
            using (ExceptionForm frm = new ExceptionForm(args))
            {
                frm.ShowDialog(args.owner);
            }
        }
    }
}
