using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace TELBEZO.Addin.Config.Validator
{
    /// <summary>
    /// Finds the add-in components installed for the Autodesk products of the chosen years and repairs
    /// those that reference another product than the one they are installed for:
    /// - a Revit .addin file in Addins\{year} whose Assembly path names another year: the path is
    ///   pointed at the same file of its own year when that file exists;
    /// - a component of an ApplicationPlugins bundle (PackageContents.xml) whose module path names a
    ///   year its RuntimeRequirements do not state: SeriesMin/SeriesMax are set to that year.
    /// A component whose file is missing is reported only.
    /// </summary>
    public class AutodeskValidator
    {
        // AutoCAD release series of each product year
        private static readonly Dictionary<int, string> AutoCADSeries = new Dictionary<int, string>
        {
            { 2019, "R23.0" }, { 2020, "R23.1" }, { 2021, "R24.0" }, { 2022, "R24.1" },
            { 2023, "R24.2" }, { 2024, "R24.3" }, { 2025, "R25.0" }, { 2026, "R25.1" }
        };
        private static readonly Regex YearPattern = new Regex(@"(?<!\d)20\d\d(?!\d)");

        private readonly AutodeskValidatorParams m_Params;
        private int m_Checked;
        private int m_Invalid;
        private int m_Fixed;

        public AutodeskValidator(AutodeskValidatorParams validatorParams)
        {
            m_Params = validatorParams ?? throw new ArgumentNullException(nameof(validatorParams));
        }

        public void AutoFindAndFixInvalidProducts()
        {
            AddToLog("-");
            AddToLog(string.Format("Checking Autodesk versions {0} to {1} (Revit: {2}, AutoCAD: {3}, default MS platform version: {4}){5}",
                m_Params.MinAutodeskVersion, m_Params.MaxAutodeskVersion, m_Params.CheckForRevit, m_Params.CheckForAutoCAD,
                m_Params.DefaultMSPlatformVersion, m_Params.PreviewOnly ? ", preview only" : string.Empty));

            foreach (string root in GetRootFolders())
            {
                if (m_Params.CheckForRevit)
                {
                    for (int year = m_Params.MinAutodeskVersion; year <= m_Params.MaxAutodeskVersion; year++)
                    {
                        string addinFolder = Path.Combine(root, "Autodesk", "Revit", "Addins", year.ToString());
                        if (Directory.Exists(addinFolder))
                        {
                            foreach (string addinFile in Directory.GetFiles(addinFolder, "*.addin"))
                            {
                                CheckRevitAddinFile(addinFile, year);
                            }
                        }
                    }
                }

                string pluginsFolder = Path.Combine(root, "Autodesk", "ApplicationPlugins");
                if (Directory.Exists(pluginsFolder))
                {
                    foreach (string bundleFolder in Directory.GetDirectories(pluginsFolder))
                    {
                        string packageContentsFile = Path.Combine(bundleFolder, "PackageContents.xml");
                        if (File.Exists(packageContentsFile))
                        {
                            CheckPackageContents(packageContentsFile);
                        }
                    }
                }
            }

            AddToLog("");
            AddToLog(string.Format("{0} component(s) checked, {1} invalid, {2} fixed.", m_Checked, m_Invalid, m_Fixed));
        }

        private void CheckRevitAddinFile(string addinFile, int year)
        {
            XDocument doc = LoadXml(addinFile);
            if (doc == null)
            {
                return;
            }

            bool changed = false;
            foreach (XElement assembly in doc.Descendants().Where(e => e.Name.LocalName == "Assembly").ToList())
            {
                m_Checked++;
                string modulePath = assembly.Value.Trim();
                List<int> namedYears = GetNamedYears(modulePath);
                bool exists = File.Exists(ResolvePath(addinFile, modulePath));
                if (exists && (namedYears.Count == 0 || namedYears.Contains(year)))
                {
                    continue;
                }

                m_Invalid++;
                if (namedYears.Count == 0 || namedYears.Contains(year))
                {
                    AddToLog(string.Format("INVALID: '{0}' references the missing file '{1}'; it cannot be repaired.", addinFile, modulePath));
                    continue;
                }

                AddToLog(string.Format("INVALID: '{0}' is installed for Revit {1} but references '{2}', a Revit {3} product.", addinFile, year, modulePath, namedYears[0]));
                string yearPath = YearPattern.Replace(modulePath, m => int.Parse(m.Value) == namedYears[0] ? year.ToString() : m.Value);
                if (!File.Exists(ResolvePath(addinFile, yearPath)))
                {
                    AddToLog(string.Format("  The Revit {0} file '{1}' does not exist; it cannot be repaired.", year, yearPath));
                    continue;
                }

                if (m_Params.PreviewOnly)
                {
                    AddToLog(string.Format("  Preview: the reference would be changed to '{0}'.", yearPath));
                    continue;
                }

                assembly.Value = yearPath;
                changed = true;
                m_Fixed++;
                AddToLog(string.Format("  FIXED: the reference was changed to '{0}'.", yearPath));
            }

            if (changed)
            {
                SaveXml(doc, addinFile);
            }
        }

        private void CheckPackageContents(string packageContentsFile)
        {
            XDocument doc = LoadXml(packageContentsFile);
            if (doc == null)
            {
                return;
            }

            bool changed = false;
            foreach (XElement components in doc.Descendants().Where(e => e.Name.LocalName == "Components"))
            {
                XElement requirements = components.Elements().FirstOrDefault(e => e.Name.LocalName == "RuntimeRequirements");
                string platform = (string)requirements?.Attribute("Platform") ?? string.Empty;
                bool isRevit = platform.IndexOf("Revit", StringComparison.OrdinalIgnoreCase) >= 0;
                if ((isRevit && !m_Params.CheckForRevit) || (!isRevit && !m_Params.CheckForAutoCAD))
                {
                    continue;
                }

                List<int> statedYears = GetStatedYears(requirements, isRevit);
                foreach (XElement entry in components.Elements().Where(e => e.Name.LocalName == "ComponentEntry"))
                {
                    string modulePath = ((string)entry.Attribute("ModuleName") ?? string.Empty).Trim();
                    if (modulePath.Length == 0)
                    {
                        continue;
                    }

                    m_Checked++;
                    if (!File.Exists(ResolvePath(packageContentsFile, modulePath)))
                    {
                        m_Invalid++;
                        AddToLog(string.Format("INVALID: '{0}' references the missing file '{1}'; it cannot be repaired.", packageContentsFile, modulePath));
                        continue;
                    }

                    // Only years of the chosen range are auto-detected from the module path
                    int productYear = GetNamedYears(modulePath).FirstOrDefault(y => y >= m_Params.MinAutodeskVersion && y <= m_Params.MaxAutodeskVersion);
                    if (productYear == 0 || statedYears.Contains(productYear) || requirements == null)
                    {
                        continue;
                    }

                    m_Invalid++;
                    string series = isRevit ? "R" + productYear : (AutoCADSeries.ContainsKey(productYear) ? AutoCADSeries[productYear] : null);
                    AddToLog(string.Format("INVALID: '{0}' states {1} {2} to {3} for '{4}', a {1} {5} product.", packageContentsFile,
                        isRevit ? "Revit" : "AutoCAD", (string)requirements.Attribute("SeriesMin"), (string)requirements.Attribute("SeriesMax"), modulePath, productYear));
                    if (series == null)
                    {
                        AddToLog(string.Format("  The release series of {0} is not known; it cannot be repaired.", productYear));
                    }
                    else if (m_Params.PreviewOnly)
                    {
                        AddToLog(string.Format("  Preview: SeriesMin and SeriesMax would be set to {0}.", series));
                    }
                    else
                    {
                        requirements.SetAttributeValue("SeriesMin", series);
                        requirements.SetAttributeValue("SeriesMax", series);
                        statedYears = new List<int> { productYear };
                        changed = true;
                        m_Fixed++;
                        AddToLog(string.Format("  FIXED: SeriesMin and SeriesMax were set to {0}.", series));
                    }
                }
            }

            if (changed)
            {
                SaveXml(doc, packageContentsFile);
            }
        }

        // The product years from SeriesMin to SeriesMax (Revit "R2025", AutoCAD "R25.0")
        private static List<int> GetStatedYears(XElement requirements, bool isRevit)
        {
            List<int> years = new List<int>();
            int min = SeriesToYear((string)requirements?.Attribute("SeriesMin"), isRevit);
            int max = SeriesToYear((string)requirements?.Attribute("SeriesMax"), isRevit);
            if (min == 0 && max == 0)
            {
                return years;
            }
            for (int year = min == 0 ? max : min; year <= (max == 0 ? 2099 : max); year++)
            {
                years.Add(year);
            }
            return years;
        }

        private static int SeriesToYear(string series, bool isRevit)
        {
            if (string.IsNullOrWhiteSpace(series))
            {
                return 0;
            }
            series = series.Trim().ToUpperInvariant();
            if (isRevit)
            {
                int year;
                return int.TryParse(series.TrimStart('R'), out year) ? year : 0;
            }
            return AutoCADSeries.Where(p => p.Value == series).Select(p => p.Key).FirstOrDefault();
        }

        private static List<int> GetNamedYears(string path)
        {
            return YearPattern.Matches(path).Cast<Match>().Select(m => int.Parse(m.Value)).ToList();
        }

        // Module paths may be relative to the file naming them and use either separator
        private static string ResolvePath(string ownerFile, string modulePath)
        {
            string path = modulePath.Replace('\\', Path.DirectorySeparatorChar);
            return Path.IsPathRooted(path) ? path : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ownerFile), path));
        }

        private static IEnumerable<string> GetRootFolders()
        {
            return new[]
            {
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
            }.Where(f => !string.IsNullOrWhiteSpace(f)).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        private XDocument LoadXml(string file)
        {
            try
            {
                return XDocument.Load(file, LoadOptions.PreserveWhitespace);
            }
            catch (Exception ex)
            {
                m_Invalid++;
                AddToLog(string.Format("INVALID: '{0}' could not be read: {1}", file, ex.Message));
                return null;
            }
        }

        private void SaveXml(XDocument doc, string file)
        {
            try
            {
                doc.Save(file, SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                AddToLog(string.Format("ERROR saving '{0}': {1}", file, ex.Message));
            }
        }

        // Same log format as LorreVia: console unless quiet, and one stamped line per entry in the log file
        private void AddToLog(string message)
        {
            if (message == "-")
            {
                message = Environment.NewLine + new string('-', 119) + Environment.NewLine;
            }
            if (!m_Params.QuietMode)
            {
                Console.WriteLine(message);
            }
            try
            {
                File.AppendAllText(m_Params.LogFileName, DateTime.Now.ToString() + "\t" + message + Environment.NewLine);
            }
            catch
            {
                // Ignore any errors
            }
        }
    }
}
