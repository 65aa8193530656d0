// The commands the form has asked Revit to run, kept until its external event's handler runs them (the pattern of
// 173's AddInRevitCommandInfo). The commands are bit flags, so those asked for before Revit gets to them are all kept.
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ParameterJammer
{
    internal class AddInRevitCommandInfo
    {
        private AddInRevitCommand m_requests = AddInRevitCommand.None;
        private readonly object m_lock = new object();

        /// <summary>Adds a command to those waiting.</summary>
        internal void SetCommand(AddInRevitCommand request)
        {
            lock (m_lock) m_requests |= request;
        }

        /// <summary>Takes the waiting commands, in the order of their values, leaving none.</summary>
        internal List<AddInRevitCommand> GetCommands()
        {
            AddInRevitCommand requests;
            lock (m_lock)
            {
                requests = m_requests;
                m_requests = AddInRevitCommand.None;
            }
            return System.Enum.GetValues(typeof(AddInRevitCommand)).Cast<AddInRevitCommand>()
                .Where(c => c != AddInRevitCommand.None && (requests & c) == c).ToList();
        }
    }
}
