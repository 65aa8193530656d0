using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TELBEZO.Tests.Acad
{
    /// <summary>SDSW started the way the README starts it: the host example loads the add-in from its own folder and runs the command on a drawing.</summary>
    [Collection("Acad")]
    public class AcadHostTests
    {
        [Fact]
        public void HostRunsSdsw_WhichStopsAtItsLicenceCheck_AndLeavesTheDrawingAsItWas()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The add-in runs from its own build folder, beside its ProductData.pdd and LicensingSettings.txt.
            string addIn = Path.GetFullPath(Path.Combine(dir, "../../../../145_TELBEZOCIMSurveySweeper/bin/Debug/TELBEZO.CIM.SurveySweeper.dll"));
            string drawing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            string answers = Path.ChangeExtension(drawing, ".txt");
            File.Copy(Path.Combine(dir, "Data", "Acad", "survey.json"), drawing);
            File.WriteAllLines(answers, new[] { "pickfirst: 100 101", "dialog: OK", "dialog: OK", "dialog: OK", "dialog: OK" });
            string text, saved;
            try
            {
                var start = new ProcessStartInfo("mono", $"\"{Path.Combine(dir, "AcadHost.exe")}\" \"{addIn}\" SDSW \"{drawing}\" \"{answers}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                using (var host = Process.Start(start))
                {
                    var read = host.StandardOutput.ReadToEndAsync();
                    if (!host.WaitForExit(120000))
                        host.Kill();
                    text = read.Result.Replace("\r", "");
                    Assert.Equal(0, host.ExitCode);
                }
                saved = File.ReadAllText(drawing);
            }
            finally
            {
                File.Delete(drawing);
                File.Delete(answers);
            }

            Assert.Contains("Command: SDSW", text);
            Assert.Contains("1686\n918", text);
            Assert.Contains("\"Handle\": 100", saved);
            Assert.Contains("\"Handle\": 101", saved);
        }
    }
}
