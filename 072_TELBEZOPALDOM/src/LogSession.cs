/*
 * Holds one session's record: a session Guid, an optional organization Guid, an optional version
 * number, a user name, a machine name and an open flag. Each property wraps a private field whose
 * setter writes only on a change. The constructor presets the version and user name, so these
 * start as 0 and an empty string, not null.
 */
using System;
namespace TELBEZO.PAL.DOM
{
    public class LogSession : BaseEntity
    {
        /// <summary>
        /// new Guid() yields Guid.Empty rather than a generated value, so every session shares that
        /// id until SessionId is assigned.
        /// </summary>
        private Guid sessionId = new Guid();

        public Guid SessionId
        {
            get
            {
                return sessionId;
            }
            set
            {
                if (sessionId != value)
                {
                    sessionId = value;
                }
            }
        }

        private Guid? organizationId = null;

        public Guid? OrganizationId
        {
            get
            {
                return organizationId;
            }
            set
            {
                // Lifted comparison on Guid?: null versus null counts as equal and is skipped,
                // while null versus a value counts as different and is stored.
                if (organizationId != value)
                {
                    organizationId = value;
                }
            }
        }

        private int? revitVersion = null;

        public int? RevitVersion
        {
            get
            {
                return revitVersion;
            }
            set
            {
                if (revitVersion != value)
                {
                    revitVersion = value;
                }
            }
        }
        private string userName = null;

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                if (userName != value)
                {
                    userName = value;
                }
            }
        }

        private string machineName = null;

        public string MachineName
        {
            get
            {
                return machineName;
            }
            set
            {
                if (machineName != value)
                {
                    machineName = value;
                }
            }
        }

        private bool isOpen = false;

        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
            set
            {
                if (isOpen != value)
                {
                    isOpen = value;
                }
            }
        }

        public LogSession() : base()
        {
            // The two locals only feed the assignments below, so RevitVersion reads 0, not null,
            // and UserName reads as an empty string until set.
            int ProductVersion = 0;
            revitVersion = ProductVersion;
            string FQDN = "";
            userName = FQDN;
        }
    }
}
