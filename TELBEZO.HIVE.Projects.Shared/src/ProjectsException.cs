using System;

namespace TELBEZO.HIVE.Projects.Shared
{
    /// <summary>
    /// An error answer of the projects service.
    /// </summary>
    public class ProjectsException : Exception
    {
        public ProjectsException(string message) : base(message)
        {
        }
    }
}
