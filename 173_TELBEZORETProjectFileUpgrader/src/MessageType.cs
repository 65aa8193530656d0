namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// Specifies the type of message that was sent in a status message
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Message is informational not requiring any action
        /// </summary>
        Info,
        /// <summary>
        /// Message is a warning that something may be wrong
        /// </summary>
        Warning,
        /// <summary>
        /// Message an error of some type and it is likely the process can not continue
        /// </summary>
        Error
    }
}
