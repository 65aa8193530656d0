using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace TELBEZO.Tests.Programs
{
    /// <summary>Starts the programs the way a person does: as a process under Mono, or through their Main.</summary>
    internal static class ProgramRunner
    {
        internal static string BaseDir => AppDomain.CurrentDomain.BaseDirectory;

        internal static string DataFile(string name) => Path.Combine(BaseDir, "Data", "Programs", name);

        internal static string NewTempDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "programs_" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>Runs the exe under Mono and returns its console output.</summary>
        internal static string Run(string exe, string arguments, IDictionary<string, string> environment = null, string workingDir = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = workingDir ?? Path.GetDirectoryName(exe)
            };
            foreach (KeyValuePair<string, string> pair in environment ?? new Dictionary<string, string>())
            {
                info.EnvironmentVariables[pair.Key] = pair.Value;
            }
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException(exe + " did not end");
                }
                return output;
            }
        }

        /// <summary>
        /// Calls the program's Main on an STA thread; each form it opens (message boxes included) is
        /// recorded as "caption|text" and closed, so nothing blocks.
        /// </summary>
        internal static List<string> RunMainClosingDialogs(Assembly program, params string[] args)
        {
            List<string> dialogs = new List<string>();
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    program.EntryPoint.Invoke(null, new object[] { args });
                }
                catch (TargetInvocationException ex)
                {
                    failure = ex.InnerException;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            HashSet<Form> seen = new HashSet<Form>();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!thread.Join(100))
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Main did not end");
                }
                List<Form> forms = new List<Form>();
                try
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        forms.Add(form);
                    }
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    if (!form.IsHandleCreated || !seen.Add(form))
                    {
                        continue;
                    }
                    // Mono's message box keeps its text in a private field
                    FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    dialogs.Add(form.Text + "|" + (textField != null ? textField.GetValue(form) : string.Empty));
                    form.BeginInvoke((Action)form.Close);
                }
            }
            if (failure != null)
            {
                throw failure;
            }
            return dialogs;
        }
    }
}
