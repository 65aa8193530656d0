using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TELBEZO.Tests.Acad
{
    /// <summary>Runs the AutoCAD host example as the README does: an add-in from its own build folder, one command (with any host option, such as --version) on
    /// a copy of a drawing of Data/, prompts answered from a file. Gives what the host printed and the saved drawing.</summary>
    internal static class AcadHostRun
    {
        internal static (string Text, string Saved) Run(string addInFromRoot, string command, string dataDrawing, params string[] answerLines)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string addIn = Path.GetFullPath(Path.Combine(dir, "../../../..", addInFromRoot));
            string drawing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            string answers = Path.ChangeExtension(drawing, ".txt");
            File.Copy(Path.Combine(dir, "Data", dataDrawing), drawing);
            File.WriteAllLines(answers, answerLines);
            try
            {
                var start = new ProcessStartInfo("mono", $"\"{Path.Combine(dir, "AcadHost.exe")}\" \"{addIn}\" {command} \"{drawing}\" \"{answers}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                using (var host = Process.Start(start))
                {
                    var read = host.StandardOutput.ReadToEndAsync();
                    if (!host.WaitForExit(120000))
                        host.Kill();
                    Assert.Equal(0, host.ExitCode);
                    return (read.Result.Replace("\r", ""), File.ReadAllText(drawing));
                }
            }
            finally
            {
                File.Delete(drawing);
                File.Delete(answers);
            }
        }
    }
}
