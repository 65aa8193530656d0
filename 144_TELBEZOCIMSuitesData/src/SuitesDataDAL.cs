/*
 * Reads a suite's settings from an encrypted, password-protected archive in the suite folder and
 * exposes them as typed getters. The constructor checks an authorization key and the folder, and
 * every getter then goes through pGetSuitePrimaryRow, which calls Load and so pInternalDSLoad.
 * That load extracts the archive into a fresh temporary folder, checks the version file, decrypts
 * the XML into a SuitesDataDS, and deletes the extracted files. No data is cached: each getter
 * call re-reads, re-extracts and re-decrypts the file. SaveEncryptedToFile does the same steps in
 * reverse, and Common supplies the shared key, salt and passwords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using TELBEZO.Util.CompressionTools;
using TELBEZO.Util.EncryptionTools;
namespace TELBEZO.CIM.SuitesData
{
    /// <summary>
    /// This class provides data from the _Suites.dat files.
    /// </summary>
    public class SuitesDataDAL
    {
        #region Constructors

        /// <summary>
        /// Creates the data access for a suite folder. The authorization key must match the expected key.
        /// </summary>
        /// <param name="authorizationKey">The authorization key required to use the class</param>
        /// <param name="suiteFolder">Suite's folder that contains the suitesdata file</param>
        public SuitesDataDAL(string authorizationKey, string suiteFolder)
        {
            #region Parameter check
            this.m_suiteFolder = string.Empty;
            // The second test rejects keys made only of whitespace, so "   " raises
            // ArgumentNullException rather than the out-of-range error.
            if (string.IsNullOrEmpty(authorizationKey) || string.IsNullOrEmpty(authorizationKey.Trim()))
            {
                throw new ArgumentNullException("authorizationKey");
            }
            // The supplied key is trimmed and upper-cased with invariant culture before the
            // comparison, so " abc " and "ABC" are treated as the same key. The comparison is
            // ordinal and exact.
            if (authorizationKey.Trim().ToUpperInvariant() != Common.GetExpectedAuthorizationKey())
            {
                throw new ArgumentOutOfRangeException("authorizationKey", "The key in the authorizationKey parameter is not valid");
            }
            if (string.IsNullOrEmpty(suiteFolder) || string.IsNullOrEmpty(suiteFolder.Trim()))
            {
                throw new ArgumentNullException("suiteFolder");
            }
            // The folder is checked only when the object is built. A folder removed later makes
            // Load fail with FileNotFoundException.
            if (!Directory.Exists(suiteFolder))
            {
                throw new DirectoryNotFoundException(string.Format("The passed in suiteFolder {0} was not found on the file system", suiteFolder));
            }
            #endregion
            this.m_suiteFolder = suiteFolder;
        }
        #endregion Constructors

        #region Public Schema Members
        /// <summary>
        /// This method returns the latest supported schema version by the current DLL.
        /// </summary>
        public static int GetLatestSchemaVersion()
        {
            // pInternalDSLoad does not compare the file's version with this value; it only rejects
            // a version of -1.
            return 1;
        }
        #endregion Public Schema Members

        #region Public Methods
        public string GetSuiteDisplayName()
        {
            SuitesDataDS.SuiteRow row = this.pGetSuitePrimaryRow();
            return row.DisplayName;
        }

        /// <summary>
        /// Scans the primary suite's ribbon item rows in order and returns IsFreeTool of the first
        /// row whose ButtonName equals buttonName. The match is case-sensitive. The nullable flag
        /// tells "not found" apart from a found false, and not found raises a general Exception.
        /// </summary>
        public bool GetSuiteButtonIsFreeTool(string buttonName)
        {
            bool? retVal = null;
            foreach (SuitesDataDS.SuiteRibbonItemRow row in this.pGetSuitePrimaryRow().GetSuiteRibbonItemRows())
            {
                if (row.RibbonItemRow.ButtonName == buttonName)
                {
                    retVal = row.RibbonItemRow.IsFreeTool;
                    break;
                }
            }
            if (retVal == null)
            {
                throw new Exception(string.Format("The button name {0} is not valid", buttonName));
            }
            return retVal.Value;
        }

        /// <summary>
        /// Builds the installer name from the display name with every " for " removed, so "Tools
        /// for Roads" becomes "ToolsRoads". Any failure, such as a missing or unreadable data file,
        /// is swallowed and returns an empty string.
        /// </summary>
        public string GetSuiteLatestInstallerDownloadURL()
        {
            string url = string.Empty;
            try
            {
                string suiteName = this.GetSuiteDisplayName();
                suiteName = suiteName.Replace(" for ", "");
                url = "http://www.vendor-software.example/download/" + suiteName + ".exe";
            }
            catch
            {
            }
            return url;
        }

        /// <summary>
        /// Applies the same " for " removal as the installer URL and then appends ".aspx" to the
        /// name. As with that method, any exception yields an empty string instead of propagating.
        /// </summary>
        public string GetSuiteBuyNowURL()
        {
            string url = string.Empty;
            try
            {
                string suiteName = this.GetSuiteDisplayName();
                suiteName = suiteName.Replace(" for ", "");
                suiteName = suiteName + ".aspx";
                url = "http://www.vendor-software.example/download/" + suiteName + ".exe";
            }
            catch
            {
            }
            return url;
        }

        public int GetSuiteProductLicenseID()
        {
            return this.pGetSuitePrimaryRow().ProductID;
        }

        public string GetSuiteProductLicenseName()
        {
            return this.pGetSuitePrimaryRow().ProductLicenseName;
        }

        public string GetSuiteProductLicenseVersion()
        {
            return this.pGetSuitePrimaryRow().ProductLicenseVersion;
        }

        public int GetSuiteProductMinCivil3DVersion()
        {
            return this.pGetSuitePrimaryRow().MinCivil3DVersionSupported;
        }

        public int GetSuiteProductMaxCivil3DVersion()
        {
            return this.pGetSuitePrimaryRow().MaxCivil3DVersionSupported;
        }

        /// <summary>
        /// Returns null when the column holds DBNull. The IsMaxCivil3DVersionProductIDNull check
        /// must come first, because reading a null typed-dataset column directly throws.
        /// </summary>
        public long? GetSuiteProductMaxCivil3DVersionProductID()
        {
            SuitesDataDS.SuiteRow sRow = this.pGetSuitePrimaryRow();
            long? prodID = null;
            if (!sRow.IsMaxCivil3DVersionProductIDNull())
            {
                prodID = sRow.MaxCivil3DVersionProductID;
            }
            return prodID;
        }
        
        /// <summary>
        /// Combines the machine-wide CommonApplicationData folder with a fixed vendor folder and
        /// the row's CommonSuiteSubFolder. Nothing here checks that the folder exists.
        /// </summary>
        public string GetSuiteFullCommonFolderPath()
        {
            SuitesDataDS.SuiteRow suiteRow = this.pGetSuitePrimaryRow();
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO Software\\" + suiteRow.CommonSuiteSubFolder);
        }

        public string GetSuiteInstallationFolder()
        {
            return this.m_suiteFolder;
        }

        public SuitesDataDS Load()
        {
            // The file name "_Suites.dat" is fixed. The extracted XML file will therefore be
            // expected as "_Suites.xml".
            string path = Path.Combine(this.m_suiteFolder, "_Suites.dat");
            return this.pInternalDSLoad(path);
        }

        /// <summary>
        /// Loads any archive path with the same extraction and decryption as the default file. It
        /// does not touch m_suiteFolder.
        /// </summary>
        public SuitesDataDS Load(string fileName)
        {
            return pInternalDSLoad(fileName);
        }
        /// <summary>
        /// The guide is resolved inside the common data folder, not the installation folder.
        /// Because this calls both pGetSuitePrimaryRow and GetSuiteFullCommonFolderPath, it loads
        /// the data file twice.
        /// </summary>
        public string GetUserGuideLocation()
        {
            SuitesDataDS.SuiteRow row = this.pGetSuitePrimaryRow();
            return Path.Combine(this.GetSuiteFullCommonFolderPath(), row.UserGuideShortFileName);
        }
        /// <summary>
        /// Gets the suite installation folder
        /// </summary>
        public string SuiteFolder
        {
            get { return m_suiteFolder; }
        }

        /// <summary>
        /// These getters return the same columns as GetSuiteProductMinCivil3DVersion and
        /// GetSuiteProductMaxCivil3DVersion.
        /// </summary>
        public int GetMinCivil3DVersionSupported()
        {
            return this.pGetSuitePrimaryRow().MinCivil3DVersionSupported;
        }
        public int GetMaxCivil3DVersionSupported()
        {
            return this.pGetSuitePrimaryRow().MaxCivil3DVersionSupported;
        }

        public bool GetSuiteSupportsNodeLockedLicensing()
        {
            return this.pGetSuitePrimaryRow().SupportsNodeLockedLicensing;
        }

        public bool GetSuiteSupportsFloatingLicensing()
        {
            return this.pGetSuitePrimaryRow().SupportsFloatingLicensing;
        }

        public bool GetSuiteSupportsTrialLicensing()
        {
            return this.pGetSuitePrimaryRow().SupportsTrialLicensing;
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Loads the whole data set and treats the first Suite row as the suite's data. Any further
        /// rows are ignored, and an empty Suite table raises a general Exception.
        /// </summary>
        private SuitesDataDS.SuiteRow pGetSuitePrimaryRow()
        {
            SuitesDataDS ds = this.Load();
            SuitesDataDS.SuiteRow suiteRow = null;
            if (ds.Suite.Rows.Count > 0)
            {
                suiteRow = ds.Suite[0];
            }
            if (suiteRow == null)
            {
                throw new Exception(string.Format("The primary suite row was null"));
            }
            return suiteRow;
        }

        /// <summary>
        /// Validates the path, extracts the archive into a unique GUID-named temporary folder, and
        /// locates the XML and version files among the extracted names. It rejects an unparsable
        /// version, decrypts the XML with DES and the shared salt, and reads it into a new data
        /// set. It then removes the temporary files.
        /// </summary>
        private SuitesDataDS pInternalDSLoad(String path)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(path.Trim()))
            {
                throw new ArgumentNullException("path");
            }
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(string.Format("The suites data file was not found at the path {0}", path), path);
            }

            SuitesDataDS ds = new SuitesDataDS();
            CompressionFunctions zf = new CompressionFunctions(Common.GetCompressionPassword());
            string tempPath = Path.GetTempPath();
            string randomFolderName = Guid.NewGuid().ToString();
            // A new GUID folder per call keeps concurrent loads from overwriting each other's
            // extracted files.
            string tempFolder = Directory.CreateDirectory(Path.Combine(tempPath, randomFolderName)).FullName;
            // These are the default expected names, derived from the input name (for example
            // "_Suites.dat" gives "_Suites.xml"). The names returned by extraction replace them
            // later.
            string extractedFileName = Path.GetFileNameWithoutExtension(path) + ".xml";
            string extractedFullFileName = Path.Combine(tempFolder, extractedFileName);
            string xmlFileVersionName = Path.Combine(tempFolder, "version.txt");

            //delete dat files
            if (File.Exists(extractedFullFileName))
            {
                try
                {
                    File.SetAttributes(extractedFullFileName, FileAttributes.Normal);
                    File.Delete(extractedFullFileName);
                }
                catch
                {
                }
            }
            if (File.Exists(xmlFileVersionName))
            {
                try
                {
                    File.SetAttributes(xmlFileVersionName, FileAttributes.Normal);
                    File.Delete(xmlFileVersionName);
                }
                catch
                {

                }
            }

            List<String> allLocatedFileNames = null;
            int cnt = 0;
            bool succeeded = false;
            Exception lastException = null;
            // Extraction is tried at most 5 times, sleeping 3 seconds after every failure,
            // including the last. A file that never extracts therefore costs about 15 seconds
            // before the exception.
            while (cnt < 5 && !succeeded)
            {
                try
                {
                    allLocatedFileNames = zf.UncompressAllFiles(path, tempFolder, Common.GetArchivePassword());
                    succeeded = true;
                }
                catch (Exception e)
                {
                    lastException = e;
                    cnt++;
                    System.Threading.Thread.Sleep(3000);
                }
            }
            // If extraction returned null without throwing, lastException is null and the plain
            // message is thrown. Otherwise the last failure is attached as the inner exception.
            if (!succeeded || allLocatedFileNames == null)
            {
                string msg = "Failed to find a valid data file";
                if (lastException != null)
                {
                    msg = string.Format("Exception while extracting the data file {0}", lastException.Message);
                    throw new Exception(msg, lastException);
                }
                else
                {
                    throw new Exception(msg);
                }
            }

            //get the extracted file full path
            foreach (string curFileName in allLocatedFileNames)
            {
                // When several extracted files end in .XML, the last one listed wins. A file whose
                // name merely contains "version.txt" is taken as the version file.
                if (curFileName.ToUpperInvariant().EndsWith(".XML"))
                {
                    extractedFullFileName = curFileName;
                }
                if (curFileName.Contains("version.txt"))
                {
                    xmlFileVersionName = curFileName;
                }
            }
            int fileVersion = -1;
            string allTextVersion = string.Empty;
            // A missing or non-numeric version file leaves fileVersion at -1. The check below then
            // reports the raw text that was read, which is empty if the read itself failed.
            try
            {
                allTextVersion = File.ReadAllText(xmlFileVersionName);
                fileVersion = int.Parse(allTextVersion);
            }
            catch
            {

            }

            if (fileVersion < 1)
            {
                // Only -1 is rejected; other values below 1 fall through and the load continues.
                switch (fileVersion)
                {
                    case -1:
                        throw new Exception(string.Format("The version file was not in the expected format {0}", allTextVersion));
                }
            }

            string allText = File.ReadAllText(extractedFullFileName);
            // The decryption key, algorithm and salt must match those used in SaveEncryptedToFile,
            // or the text will not be valid XML.
            StringReader sr = new StringReader(new Encryption(Common.GetEncryptionKey()).Decrypt(allText, EncryptionAlgorithm.DES, Common.GetEncryptionSalt()));

            XmlTextReader xr = new XmlTextReader(sr);
            xr.WhitespaceHandling = WhitespaceHandling.Significant;
            // DTDs are prohibited and the resolver is null, so the decrypted XML cannot pull in
            // external entities or documents.
            xr.DtdProcessing = DtdProcessing.Prohibit;
            xr.XmlResolver = null;
            ds.ReadXml(xr);

            //delete dat files
            if (File.Exists(extractedFullFileName))
            {
                try
                {
                    File.SetAttributes(extractedFullFileName, FileAttributes.Normal);
                    File.Delete(extractedFullFileName);
                }
                catch
                {
                }
            }
            if (File.Exists(xmlFileVersionName))
            {
                try
                {
                    File.SetAttributes(xmlFileVersionName, FileAttributes.Normal);
                    File.Delete(xmlFileVersionName);
                }
                catch
                {

                }
            }
            try
            {
                // Directory.Delete without recursion succeeds only if the folder is empty. Any
                // leftover file keeps the folder, and that error is ignored.
                Directory.Delete(tempFolder);
            }
            catch { }

            // Marks all loaded rows Unchanged, so callers start with no pending changes.
            ds.AcceptChanges();

            return ds;
        }

        /// <summary>
        /// Does the reverse of pInternalDSLoad. It writes the data set as XML, encrypts it with the
        /// same DES key and salt, and writes the result as "&lt;name&gt;.xml" in a GUID temporary
        /// folder next to a version.txt. It compresses both files into filePath and then deletes
        /// the temporary files.
        /// </summary>
        private void SaveEncryptedToFile(SuitesDataDS ds, string filePath)
        {
            if (ds == null)
            {
                throw new ArgumentNullException("ds");
            }
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(filePath.Trim()))
            {
                throw new ArgumentNullException("path");
            }
            ds.AcceptChanges();
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            ds.WriteXml(sw);
            sw.Flush();
            sw.Close();

            Encryption e = new Encryption(Common.GetEncryptionKey());
            string xmlText = sb.ToString();
            string encryptedText = e.Encrypt(xmlText, EncryptionAlgorithm.DES, Common.GetEncryptionSalt());
            
            string tempPath = Path.GetTempPath();
            string randomFolderName = Guid.NewGuid().ToString();
            string tempFolder = Directory.CreateDirectory(Path.Combine(tempPath, randomFolderName)).FullName;
            string encryptedXmlFilePath = Path.Combine(tempFolder, Path.GetFileNameWithoutExtension(filePath) + ".xml");
            File.WriteAllText(encryptedXmlFilePath, encryptedText);

            int schemaVersion = -1;
            try
            {
                // Single() throws unless the Schema table has exactly one row. In that case the
                // version stays -1, which pInternalDSLoad rejects when the file is read back.
                schemaVersion = ds.Schema.Single().Version;
            }
            catch { }
            string schemaFileName = Path.Combine(tempFolder, "version.txt");
            File.WriteAllText(schemaFileName, schemaVersion.ToString());


            List<string> filesToCompress = new List<string>();
            filesToCompress.Add(encryptedXmlFilePath);
            filesToCompress.Add(schemaFileName);
            CompressionFunctions cf = new CompressionFunctions(Common.GetCompressionPassword());

            // The archive password passed here must match the one that pInternalDSLoad uses for
            // extraction.
            cf.CompressFiles(filePath, true, filesToCompress, Common.GetArchivePassword());

            try
            {
                File.Delete(encryptedXmlFilePath);
            }
            catch { }
            try
            {
                File.Delete(schemaFileName);
            }
            catch { }

            try
            {
                Directory.Delete(tempFolder);
            }
            catch { }

        }
        #endregion Private Methods

        #region Private Variables/Enums
        // Fields
        private string m_suiteFolder;

        #endregion Private Variables/Enums

    }
    /// <summary>
    /// Supplies the shared authorization key, DES key, salt and the two passwords, so that loading
    /// and saving use identical values.
    /// </summary>
    class Common
    {
        #region Constants/Strings

        /// <summary>
        /// The constructor upper-cases the caller's key before comparing, so only an upper-case
        /// value here can ever match.
        /// </summary>
        internal static string GetExpectedAuthorizationKey()
        {
            return "<AUTHORIZATION_KEY>";
        }

        internal static string GetEncryptionKey()
        {
            return "<ENCRYPTION_KEY>";
        }

        internal static string GetEncryptionSalt()
        {
            return "<ENCRYPTION_SALT>";
        }

        internal static string GetCompressionPassword()
        {
            return "<COMPRESSION_PASSWORD>";
        }

        internal static string GetArchivePassword()
        {
            return "<ARCHIVE_PASSWORD>";
        }
        #endregion Constants/Strings
    }
}
