using System;
using System.Text;

namespace TELBEZO.Windows.Environment
{
    /// <summary>
    /// Collects every message in memory as well as echoing it to the console, so the whole run can
    /// be read back later with GetLogText.
    /// </summary>
    public class Logger
    {
        StringBuilder _fullLog;

        public void ClearLog()
        {
            _fullLog.Clear();
        }

        public string GetLogText()
        {
            return _fullLog.ToString();
        }

        public void AddToLog(string message)
        {
            if (message == null)
            {
                message = string.Empty;
            }
            //Write to the console with breaks between paragraphs - enough for a quick review in a command prompt window
            if (message == "\n")
            {
                // A lone "\n" message is taken as a paragraph break and becomes a dashed separator
                // line on both the console and the stored log.
                message = System.Environment.NewLine + "- - - - - - -" + System.Environment.NewLine;
            }
            try
            {
                Console.WriteLine(message);
            }
            catch
            {
            }

            //Write to the hidden log but keep track of each line
            string newLine = DateTime.Now.ToString() + " - " + message + System.Environment.NewLine;
            try
            {
                // AppendLine adds a second line break after the one already in newLine, so stored
                // entries are separated by a blank line.
                _fullLog.AppendLine(newLine);
            }
            catch
            {
            }
        }

        public Logger()
        {
            _fullLog = new StringBuilder();
        }
    }
}
