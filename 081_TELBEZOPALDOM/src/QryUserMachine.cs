using System;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// A user and machine a session was logged from, as a query returns them.
    /// </summary>
    public class QryUserMachine
    {
        public Guid ID { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
    }
}
