/*
 * Registers the add-in with AutoCAD. At load, Initialize builds the environment, file logger,
 * Civil environment and exception handler, and stores them in a static CivilAddIn that other code
 * reads through GetAddIn. The LabelGenie command first validates the environment and authenticates
 * the product code. If either step fails, it reports the error through the exception handler and
 * stops. Otherwise it opens MainWindow, owned by the AutoCAD main window, with the current
 * document locked. Initialize must run before anything calls GetAddIn, because every caller
 * dereferences the stored add-in.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Markup;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using BM = Autodesk.AutoCAD.ApplicationServices.Application;
using BCA = Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using AcColor = Autodesk.AutoCAD.Colors.Color;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AcW = Autodesk.AutoCAD.Windows;
using System.Windows.Forms;

[assembly: CommandClass(typeof(TELBEZO.CIM.LabelGenie.Commands))]
[assembly: ExtensionApplication(typeof(TELBEZO.CIM.LabelGenie.Commands))]

namespace TELBEZO.CIM.LabelGenie {
    public class Commands : IExtensionApplication {
        /// <summary>
        /// Set in Initialize and never cleared, since Terminate does nothing.
        /// </summary>
        private static Commands instance;
        internal static Commands GetInstance() => instance;
        private static void SetInstance(Commands value) => instance = value;

        private static TELBEZO.C3D.Shared.CivilAddIn addIn;
        internal static TELBEZO.C3D.Shared.CivilAddIn GetAddIn() => addIn;
        private static void SetAddIn(TELBEZO.C3D.Shared.CivilAddIn value) => addIn = value;
        internal static TELBEZO.C3D.Shared.CivilAddIn AddIn => GetAddIn();
        internal static TELBEZO.C3D.Shared.CivilAddIn CivilAddIn => GetAddIn();

        /// <summary>
        /// A Session command runs in application context, so it must lock the document itself
        /// before the window works on it.
        /// </summary>
        [CommandMethod("LabelGenie", CommandFlags.Session)]
        public void C3DCommand() {
            try {
                CheckEnvironment();
            } catch (System.Exception ex) {
                GetAddIn().ExceptionHandler.Show(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(912));
                return;
            }

            try {
                // For a modeless window Show returns at once, so the lock is released right away.
                // ShowDialog keeps the lock until the dialog closes.
                using (Application.DocumentManager.CurrentDocument.LockDocument()) {
                    MainWindow window = new MainWindow();
                    WindowInteropHelper windowInteropHelper = new WindowInteropHelper(window);
                    // Setting the owner to AutoCAD's main window handle keeps the WPF window on
                    // top of it and tied to it.
                    windowInteropHelper.Owner = Application.MainWindow.Handle;

                    if (GetAddIn().Environment.IsModelessApplication) {
                        window.Show();
                    } else {
                        window.ShowDialog();
                    }
                }
            } catch (System.Exception ex) {
                GetAddIn()
                    .ExceptionHandler.Show(ex,
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(968) +
                        GetAddIn().Environment.ApplicationDisplayName);
            }
        }

        public void Initialize() {
            SetInstance(this);

            bool isModelessApplication = true;
            // The support folder is the directory that holds this assembly.
            string applicationSupportFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            TELBEZO.Wpf.Shared.AddInEnvironment environment =
                new TELBEZO.Wpf.Shared.AddInEnvironment(
                    isModelessApplication,
                    false,
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(992),
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1018),
                    Assembly.GetExecutingAssembly(),
                    applicationSupportFolder,
                    new Guid(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1058)));

            var logger = new TELBEZO.Wpf.Shared.Logging.AddInFileLogger(environment);
            var civilEnvironment = new TELBEZO.C3D.Shared.CivilEnvironment(Application.Version);
            var exceptionHandler =
                new TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler(
                    environment,
                    civilEnvironment,
                    logger);

            // Bundles the four services into the single add-in object that the command,
            // AppSettings and the exception paths all reach through GetAddIn.
            SetAddIn(new TELBEZO.C3D.Shared.CivilAddIn(
                environment,
                civilEnvironment,
                exceptionHandler,
                logger));
        }

        /// <summary>
        /// The order is preparation, environment validation, then authentication. An exception at
        /// any step skips the rest, and the caller opens no window.
        /// </summary>
        private void CheckEnvironment() {
            Prepare();
            GetAddIn().ValidateEnvironment();
            TELBEZO.C3D.Shared.Authenticator.Authentication(Common.GetProductCode());
        }

        private void Prepare() {
        }

        public void Terminate() {
        }
    }
}
