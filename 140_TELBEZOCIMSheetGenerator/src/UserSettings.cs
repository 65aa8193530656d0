/*
 * Keeps per-user settings for the sheet generator's dialogs and operations in one lazily created
 * shared object that is stored as an XML file through XmlSerializer. The first read of Instance
 * calls Load, which reads the file at UserSettingsPath, uses constructor defaults when the file is
 * missing or cannot be read, and writes the file when it creates defaults or upgrades a version-0
 * file. Each dialog has a remember flag, a stored window position and size, and its own nested
 * settings object. Callers change properties on Instance and then call Save, which rewrites the
 * whole file.
 */
using System;
using System.Windows.Forms;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using Autodesk.AutoCAD.Windows;
using TELBEZO.CIM.Utilities;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// XmlSerializer writes only public properties that have both a getter and a setter, and it
    /// needs the public parameterless constructor. Every value that must persist is therefore
    /// exposed that way. XML element names come from the property names, not from the private
    /// fields.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Cached shared object; it stays null until Instance is first read.
        /// </summary>
        private static UserSettings instance;

        /// <summary>
        /// Load assigns instance on every branch, so later reads return the cached object without
        /// going back to the disk. There is no locking, so the first access is expected from a
        /// single thread.
        /// </summary>
        internal static UserSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    Load();
                }
                return instance;
            }
        }

        /// <summary>
        /// XmlSerializer runs the constructor, which sets 1, before it applies the XML values. A
        /// file with no Version element therefore still reads as 1, and only an explicit 0 leads to
        /// the upgrade save in Load.
        /// </summary>
        private int version;

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        // Make sure we document the base version 
        public UserSettings()
        {
            // These defaults also fill any element that an older file lacks, because
            // deserialization overwrites only the values that are present.
            version = 1;

            rememberLastView = true;

            // Window geometry starts at the origin with zero size until a form stores its own
            // values.
            viewShapesFormWindowPosition = new Point(0, 0);
            viewShapesFormWindowSize = new Size(0, 0);
            viewShapesSettings = new ViewShapesSettings();

            rememberLastAdjustmentFormWindowSizeAndPosition = true;

            adjustViewsFormWindowPosition = new Point(0, 0);
            adjustViewsFormWindowSize = new Size(0, 0);
            viewAdjustmentSettings = new ViewAdjustmentSettings();

            rememberLastProfileViewShapesFormWindowSizeAndPosition = true;

            profileViewShapesFormWindowPosition = new Point(0, 0);
            profileViewShapesFormWindowSize = new Size(0, 0);
            profileViewShapesSettings = new ProfileViewShapesSettings();

            rememberLastCreateLayoutsFormWindowSizeAndPosition = true;

            createLayoutsFormWindowPosition = new Point(0, 0);
            createLayoutsFormWindowSize = new Size(0, 0);
            createLayoutsSettings = new CreateLayoutsSettings();

            rememberLastUpdateLayoutsFormWindowSizeAndPosition = true;

            updateLayoutsFormWindowPosition = new Point(0, 0);
            updateLayoutsFormWindowSize = new Size(0, 0);
            updateLayoutsSettings = new UpdateLayoutsSettings();

            generalSettings = new GeneralSettings();

            // Default of 0.1, used whenever the file does not supply a value.
            pipeNetworkMaxDistanceToAlignment = .1;

            sleepValue = 500;
        }


        private bool rememberLastView;

        /// <summary>
        /// The property name differs from its field rememberLastView. The XML element follows the
        /// property, so renaming this property would make existing files lose the stored value.
        /// </summary>
        public bool RememberLastViewShapesFormWindowSizeAndPosition
        {
            get { return rememberLastView; }
            set { rememberLastView = value; }
        }

        private Point viewShapesFormWindowPosition;

        public Point ViewShapesFormWindowPosition
        {
            get { return viewShapesFormWindowPosition; }
            set { viewShapesFormWindowPosition = value; }
        }

        private Size viewShapesFormWindowSize;

        public Size ViewShapesFormWindowSize
        {
            get { return viewShapesFormWindowSize; }
            set { viewShapesFormWindowSize = value; }
        }

        private ViewShapesSettings viewShapesSettings;

        public ViewShapesSettings ViewShapesSettings
        {
            get { return viewShapesSettings; }
            set { viewShapesSettings = value; }
        }

       // ------------------------

        private bool rememberLastAdjustmentFormWindowSizeAndPosition;

        public bool RememberLastAdjustViewsFormWindowSizeAndPosition
        {
            get { return rememberLastAdjustmentFormWindowSizeAndPosition; }
            set { rememberLastAdjustmentFormWindowSizeAndPosition = value; }
        }

        private Point adjustViewsFormWindowPosition;

        public Point AdjustViewsFormWindowPosition
        {
            get { return adjustViewsFormWindowPosition; }
            set { adjustViewsFormWindowPosition = value; }
        }

        private Size adjustViewsFormWindowSize;

        public Size AdjustViewsFormWindowSize
        {
            get { return adjustViewsFormWindowSize; }
            set { adjustViewsFormWindowSize = value; }
        }

        private ViewAdjustmentSettings viewAdjustmentSettings;

        public ViewAdjustmentSettings ViewAdjustmentSettings
        {
            get { return viewAdjustmentSettings; }
            set { viewAdjustmentSettings = value; }
        }

        // ------------------------------

        private bool rememberLastProfileViewShapesFormWindowSizeAndPosition;

        public bool RememberLastProfileViewShapesFormWindowSizeAndPosition
        {
            get { return rememberLastProfileViewShapesFormWindowSizeAndPosition; }
            set { rememberLastProfileViewShapesFormWindowSizeAndPosition = value; }
        }

        private Point profileViewShapesFormWindowPosition;

        public Point ProfileViewShapesFormWindowPosition
        {
            get { return profileViewShapesFormWindowPosition; }
            set { profileViewShapesFormWindowPosition = value; }
        }

        private Size profileViewShapesFormWindowSize;

        public Size ProfileViewShapesFormWindowSize
        {
            get { return profileViewShapesFormWindowSize; }
            set { profileViewShapesFormWindowSize = value; }
        }

        private ProfileViewShapesSettings profileViewShapesSettings;

        public ProfileViewShapesSettings ProfileViewShapesSettings
        {
            get { return profileViewShapesSettings; }
            set { profileViewShapesSettings = value; }
        }

        // -------------------------

        private bool rememberLastCreateLayoutsFormWindowSizeAndPosition;

        public bool RememberLastCreateLayoutsFormWindowSizeAndPosition
        {
            get { return rememberLastCreateLayoutsFormWindowSizeAndPosition; }
            set { rememberLastCreateLayoutsFormWindowSizeAndPosition = value; }
        }

        private Point createLayoutsFormWindowPosition;

        public Point CreateLayoutsFormWindowPosition
        {
            get { return createLayoutsFormWindowPosition; }
            set { createLayoutsFormWindowPosition = value; }
        }

        private Size createLayoutsFormWindowSize;

        public Size CreateLayoutsFormWindowSize
        {
            get { return createLayoutsFormWindowSize; }
            set { createLayoutsFormWindowSize = value; }
        }

        private CreateLayoutsSettings createLayoutsSettings;

        public CreateLayoutsSettings CreateLayoutsSettings
        {
            get { return createLayoutsSettings; }
            set { createLayoutsSettings = value; }
        }

        // ----------------------------

        private bool rememberLastUpdateLayoutsFormWindowSizeAndPosition;

        public bool RememberLastUpdateLayoutsFormWindowSizeAndPosition
        {
            get { return rememberLastUpdateLayoutsFormWindowSizeAndPosition; }
            set { rememberLastUpdateLayoutsFormWindowSizeAndPosition = value; }
        }

        private Point updateLayoutsFormWindowPosition;

        public Point UpdateLayoutsFormWindowPosition
        {
            get { return updateLayoutsFormWindowPosition; }
            set { updateLayoutsFormWindowPosition = value; }
        }

        private Size updateLayoutsFormWindowSize;

        public Size UpdateLayoutsFormWindowSize
        {
            get { return updateLayoutsFormWindowSize; }
            set { updateLayoutsFormWindowSize = value; }
        }

        private UpdateLayoutsSettings updateLayoutsSettings;

        public UpdateLayoutsSettings UpdateLayoutsSettings
        {
            get { return updateLayoutsSettings; }
            set { updateLayoutsSettings = value; }
        }

        // --------------------------

        private GeneralSettings generalSettings;

        public GeneralSettings GeneralSettings
        {
            get { return generalSettings; }
            set { generalSettings = value; }
        }

        // --------------------------

        private bool sheetGeneratorObjectsOnly;

        /// <summary>
        /// Not set in the constructor, so it defaults to false for new files and for files without
        /// this element.
        /// </summary>
        public bool SheetGeneratorObjectsOnly
        {
            get { return sheetGeneratorObjectsOnly; }
            set { sheetGeneratorObjectsOnly = value; }
        }

        private bool enforceSheetGeneratorObjectsOwnership;

        public bool EnforceSheetGeneratorObjectsOwnership
        {
            get { return enforceSheetGeneratorObjectsOwnership; }
            set { enforceSheetGeneratorObjectsOwnership = value; }
        }

        private double pipeNetworkMaxDistanceToAlignment;

        public double PipeNetworkMaxDistanceToAlignment
        {
            get { return pipeNetworkMaxDistanceToAlignment; }
            set { pipeNetworkMaxDistanceToAlignment = value; }
        }

        private int sleepValue;

        public int SleepValue
        {
            get { return sleepValue; }
            set { sleepValue = value; }
        }


        #region Methods

        /// <summary>
        /// Serializes the whole object graph, nested settings objects included, over the file at
        /// UserSettingsPath. Changes made through Instance reach the disk only when this is called.
        /// </summary>
        internal void Save()
        {
            String fileName = UserSettingsPath();

            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            // Building the serializer from typeof(UserSettings) makes it include the nested
            // settings types reached through the public properties.
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));

            // Create a writer that will write the data to a file.
            TextWriter textWriter = new StreamWriter(fileName);
            serializer.Serialize(textWriter, this);
            // Closing flushes the buffered writer; without this step the file could be left with
            // incomplete XML.
            textWriter.Close();
        }

        /// <summary>
        /// Fills the shared instance from disk. If the file is missing, defaults are created and
        /// saved at once. If reading fails, defaults are used in memory only, and the unreadable
        /// file stays on disk until the next Save overwrites it.
        /// </summary>
        private static void Load()
        {
            string fileName = UserSettingsPath();

            // If file exists, load it
            if (File.Exists(fileName))
            {
                // Load it
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(UserSettings));

                    // Create a reader that will read the data from a file.
                    using (TextReader textReader = new StreamReader(fileName))
                    {
                        // The deserializer builds a new object, which replaces the shared instance
                        // as a whole.
                        instance = (UserSettings)deserializer.Deserialize(textReader);
                    }
                }
                catch (Exception ex)
                {
                    // The message is captured but not used further; the failure is not reported to
                    // the user.
                    var err = ex.Message;
                    
                    // Defaults after a failed read are not written here, so the bad file is
                    // replaced only when a caller later saves.
                    instance = new UserSettings();
                }
            }
            else
            {
                // Create new default file
                instance = new UserSettings();
                // First-run case: the default file is written so that it exists for later
                // sessions.
                instance.Save();
            }

            // Perhaps save, if new version

            if (instance.Version == 0)
            {
                // Upgrades a file that explicitly stored version 0 to version 1 and writes it
                // back, so the upgrade runs only once per file.
                instance.Version = 1;
                instance.Save();
            }

        }

        /// <summary>
        /// Save and Load both build the path here, so they always target the same file. The
        /// directory and base name come from Common, with ".xml" appended.
        /// </summary>
        private static string UserSettingsPath()
        {
            return System.IO.Path.Combine(Common.SheetGeneratorSettingDirectory(),
                Common.SheetGeneratorSettingsFilename() + ".xml");
        }

        #endregion
    }
}
