using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.Tests.Acad;
using TELBEZO.Wpf.Shared;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.Tests.AutoGrader
{
    [Collection("Acad")]
    public class AutoGraderTests
    {
        private const string Drawing = "../AutoGrader/grading.json";

        private sealed class Handler : TELBEZO.Wpf.Shared.Exceptions.IExceptionHandler
        {
            internal readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();
            public void Show(Exception ex, string actionBeingTaken = null, System.Windows.Forms.IWin32Window ownerWindow = null) => Shown.Add(actionBeingTaken + ": " + ex.Message);
            public void Show(Exception ex, string actionBeingTaken, string title, System.Windows.Forms.IWin32Window ownerWindow = null) => Shown.Add(actionBeingTaken + ": " + ex.Message);
        }

        private static readonly Handler Shown = new Handler();

        private static AcadSession Open()
        {
            var session = new AcadSession(Drawing);
            var env = (AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(AddInEnvironment));
            void Field(string name, object value) => typeof(AddInEnvironment).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(env, value);
            Field("userDataFolder", Path.GetTempPath());
            Field("applicationDisplayName", "Auto Grader");
            Field("toolId", new Guid("{0E2F6C6B-7F0C-4F3E-9C1A-2B1D4E5F6A7B}"));
            typeof(Commands).GetProperty("CivilAddIn", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new CivilAddIn(env, new CivilEnvironment(AcadApp.Version), Shown, null));
            return session;
        }

        [Fact]
        public void Experiment()
        {
            using (Open())
            {
                var validate = typeof(Commands).GetMethod("ValidateEnvironment", BindingFlags.NonPublic | BindingFlags.Instance);
                var refused = Assert.Throws<TargetInvocationException>(() => validate.Invoke(new Commands(), null));
                Assert.Equal("Powered by TELBEZO.", refused.InnerException.Message);
                var vm = new MainViewModel();
                var licence = typeof(MainViewModel).GetMethod("InitializeAndAcquireLicense", BindingFlags.NonPublic | BindingFlags.Instance);
                var e = Assert.Throws<TargetInvocationException>(() => licence.Invoke(vm, null));
                Assert.Equal("x", e.InnerException.GetType() + ": " + e.InnerException.Message);
            }
        }
    }
}
