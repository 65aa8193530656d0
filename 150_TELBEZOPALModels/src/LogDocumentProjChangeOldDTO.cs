/*
 * Holds one logged project change for a document in an older int-keyed form: the central file
 * name, the old and new project IDs, the user name, the creation time, a session key and a linked
 * session object. Plain backing fields sit behind get/set properties, and
 * LogDocumentProjChangeUpgrader reads this object to build the Guid-keyed version.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogDocumentProjChangeOldDTO
    {
        #region Private Fields
        int _id;
        int _docSessionID;
        string _centralFileName;
        /// <summary>
        /// Either project ID may be null; the upgrader copies both unchanged, nulls included.
        /// </summary>
        int? _oldProjID;
        int? _newProjID;
        string _userName;
        DateTime _dateCreated;
        LogDocSessionDTO _logDocument;
        #endregion

        #region Public Properties
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public int DocSessionID
        {
            get { return _docSessionID; }
            set { _docSessionID = value; }
        }
        public string CentralFileName
        {
            get { return _centralFileName; }
            set { _centralFileName = value; }
        }
        public int? OldProjID
        {
            get { return _oldProjID; }
            set { _oldProjID = value; }
        }
        public int? NewProjID
        {
            get { return _newProjID; }
            set { _newProjID = value; }
        }
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        public DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        public LogDocSessionDTO LogDocument
        {
            get { return _logDocument; }
            set { _logDocument = value; }
        }
        #endregion

        #region Ctors and Init
        /// <summary>
        /// Every field keeps its default here: zero IDs, null strings and references, and
        /// DateTime.MinValue.
        /// </summary>
        public LogDocumentProjChangeOldDTO() : base()
        {
        }
        #endregion
    }
}
