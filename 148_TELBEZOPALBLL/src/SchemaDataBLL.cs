/*
 * Reads the database schema version synchronously by blocking on the async repository call,
 * returning -1 and logging through the injected logger when that fails.
 */
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using TELBEZO.PAL.CommonSettings;
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public class SchemaDataBLL : ISchemaDataBLL
    {
        /// <summary>
        /// Only used on the error path.
        /// </summary>
        private PALLogger logger;

        public SchemaDataBLL(PALLogger palLogger)
        {
            logger = palLogger;
        }

        #region Query
        public int GetSchemaVersion(string connectionString)
        {
            ISchemaDataRepository repo = null;
            int returnValue = 0;
            try
            {
                repo = new SchemaDataRepository();
                // Result blocks until the task finishes and wraps a failure in an
                // AggregateException, whose message is what gets logged.
                returnValue = Task.Run(() => repo.GetSchemaVersionAsync(connectionString)).Result;
                repo = null;
            }
            catch (Exception ex)
            {
                returnValue = -1;
                LogMessage(ex.Message);
            }
            return returnValue;
        }
        #endregion

        #region Logging
        private void LogMessage(string errMsg)
        {
            // Null or empty messages are skipped rather than logged.
            if (!string.IsNullOrEmpty(errMsg))
            {
                logger.AddToLog(errMsg, false, false);
            }
        }
        #endregion
    }
}
