/*
 * Holds the view type and view name of one logged view together with its session and event keys,
 * each property reading and writing its own private field with no checks.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    internal class LogViewObj
    {
        private Guid pID = new Guid();

        private int pDocSessionId;

        private string pViewTypeName;

        private string pViewName;

        public Guid DocSessionId
        {
            get
            {
                return pID;
            }

            set
            {
                pID = value;
            }
        }

        /// <summary>
        /// EventId is backed by the int field pDocSessionId, while DocSessionId is backed by pID,
        /// so code touching the fields directly must follow this pairing.
        /// </summary>
        public int EventId
        {
            get
            {
                return pDocSessionId;
            }

            set
            {
                pDocSessionId = value;
            }
        }

        public string ViewTypeName
        {
            get
            {
                return pViewTypeName;
            }

            set
            {
                pViewTypeName = value;
            }
        }

        public string ViewName
        {
            get
            {
                return pViewName;
            }

            set
            {
                pViewName = value;
            }
        }
    }
}
