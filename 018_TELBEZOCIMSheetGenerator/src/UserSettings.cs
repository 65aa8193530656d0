using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using TELBEZO.CIM.SheetGenerator.Classes;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Class used to store user settings between sessions so they don't have to be retyped
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static UserSettings myInstance;

        #region General Settings

        /// <summary>
        /// Version of this settings file
        /// </summary>
        private int myVersion;

        /// <summary>
        /// View Shapes Form: Whether the window size and position should be remembered between sessions
        /// </summary>
        private bool myRememberLastViewShapesFormSizeAndPosition;

        /// <summary>
        /// View Shapes Form: Last used position of View Shapes Form window
        /// </summary>
        private Point myViewShapesFormWindowPosition;

        /// <summary>
        /// View Shapes Form: Last used size of View Shapes Form window
        /// </summary>
        private Size myViewShapesFormWindowSize;

        /// <summary>
        /// View Shapes Form: Last used settings in the View Shapes Form window
        /// </summary>
        private ViewShapesSettings myViewShapesSettings;

        /// <summary>
        /// Adjust Views: Whether the window size and position should be remembered between sessions
        /// </summary>
        private bool myRememberLastAdjustViewsFormSizeAndPosition;

        /// <summary>
        /// Adjust Views: Last used position of Adjust Views Form window
        /// </summary>
        private Point myAdjustViewsFormWindowPosition;

        /// <summary>
        /// Adjust Views: Last used size of Adjust Views Form window
        /// </summary>
        private Size myAdjustViewsFormWindowSize;

        /// <summary>
        /// Adjust Views: Last used settings in the Adjust Views Form window
        /// </summary>
        private ViewAdjustmentSettings myViewAdjustmentSettings;

        /// <summary>
        /// Add Profile Shapes Form: Whether the window size and position should be remembered between sessions
        /// </summary>
        private bool myRememberLastProfileViewShapesFormSizeAndPosition;

        /// <summary>
        /// Add Profile Shapes Form: Last used position of Add Profile Shapes Form window
        /// </summary>
        private Point myProfileViewShapesFormWindowPosition;

        /// <summary>
        /// Add Profile Shapes Form: Last used size of Add Profile Shapes Form window
        /// </summary>
        private Size myProfileViewShapesFormWindowSize;

        /// <summary>
        /// Add Profile Shapes Form: Last used settings in the Add Profile Shapes Form window
        /// </summary>
        private ProfileViewShapesSettings myProfileViewShapesSettings;

        /// <summary>
        /// Create Layouts: Whether the window size and position should be remembered between sessions
        /// </summary>
        private bool myRememberLastCreateLayoutsFormSizeAndPosition;

        /// <summary>
        /// Create Layouts: Last used position of Create Layouts Form window
        /// </summary>
        private Point myCreateLayoutsFormWindowPosition;

        /// <summary>
        /// Create Layouts: Last used size of Create Layouts Form window
        /// </summary>
        private Size myCreateLayoutsFormWindowSize;

        /// <summary>
        /// Create Layouts: Last used settings in the Create Layouts window
        /// </summary>
        private CreateLayoutsSettings myCreateLayoutSettings;


        /// <summary>
        /// Create Site Layouts: Whether the window size and position should be remembered between sessions
        /// </summary>
        private bool myRememberLastCreateSiteLayoutsFormSizeAndPosition;

        /// <summary>
        /// Create Site Layouts: Last used position of Create Site Layouts Form window
        /// </summary>
        private Point myCreateSiteLayoutsFormWindowPosition;

        /// <summary>
        /// Create Site Layouts: Last used size of Create Site Layouts Form window
        /// </summary>
        private Size myCreateSiteLayoutsFormWindowSize;

        /// <summary>
        /// Create Site Layouts: Last used settings in the Create Site Layouts window
        /// </summary>
        private CreateLayoutsSiteSettings myCreateLayoutSiteSettings;

        /// <summary>
        /// Update Layouts: Whether the window size and position should be remembered between sessions
        /// </summary>
        private bool myRememberLastUpdateLayoutsFormSizeAndPosition;

        /// <summary>
        /// Update Layouts: Last used position of Update Layouts Form window
        /// </summary>
        private Point myUpdateLayoutsFormWindowPosition;

        /// <summary>
        /// Update Layouts: Last used size of Update Layouts Form window
        /// </summary>
        private Size myUpdateLayoutsFormWindowSize;

        /// <summary>
        /// Update Layouts: Last used settings in the Update Layouts window
        /// </summary>
        private UpdateLayoutsSettings myUpdateLayoutsSettings;


        /// <summary>
        /// Update Site Layouts: Whether the window size and position should be remembered between sessions
        /// </summary>
        private bool myRememberLastUpdateSiteLayoutsFormSizeAndPosition;

        /// <summary>
        /// Update Site Layouts: Last used position of Update Site Layouts Form window
        /// </summary>
        private Point myUpdateSiteLayoutsFormWindowPosition;

        /// <summary>
        /// Update Site Layouts: Last used size of Update Site Layouts Form window
        /// </summary>
        private Size myUpdateSiteLayoutsFormWindowSize;

        /// <summary>
        /// Update Site Layouts: Last used settings in the Update Site Layouts window
        /// </summary>
        private UpdateSiteLayoutsSettings myUpdateSiteLayoutsSettings;


        /// <summary>
        /// General settings / option settings
        /// </summary>
        private GeneralSettings myGeneralSettings;

        /// <summary>
        /// SiteSettings
        /// </summary>
        private SiteSettings mySiteSettings;

        /// <summary>
        /// Create, Update and Delete of SheetGeneratorObjects to only the objects created with SheetGenerator
        /// </summary>
        private bool mySheetGeneratorObjectsOnly;

        /// <summary>
        /// Allow SheetGenerator to make changes  to objects(profile views and alignment surveyfigures) even if they're not created with SheetGenerator
        /// </summary>
        private bool myEnforceSheetGeneratorObjects;

        /// <summary>
        /// The max distance allow from an alignment to a pipe network to be considered the network alignment 
        /// </summary>
        private double  myPipeNetworkMaxDistanceToAlignment;

        /// <summary>
        /// Sleep value for recompute loop checking
        /// </summary>
        private int mySleepValue;



        #endregion

        #region Singleton Accessor

        /// <summary>
        /// Singleton access to user setting
        /// </summary>
        /// <returns>singleton instance</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal UserSettings GetInstance()
        {
            // The first call reads the file and every later call returns the same object, so
            // changes made to the XML file while the add-in is running are not picked up until it
            // is loaded again.
            if (myInstance == null)
            {
                // ReadSettings always assigns myInstance on every path, whether from the file or
                // from defaults, so the return below is never null once it has run.
                ReadSettings();
            }
            return myInstance;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new user-settings and sets the default values
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UserSettings()
        {
            // XmlSerializer calls this parameterless constructor before it fills in properties
            // from the file. Any element missing from an older or hand-edited file therefore keeps
            // the default set here instead of becoming zero or null.
            myVersion = 1;
            myRememberLastViewShapesFormSizeAndPosition = true;
            // Position (0, 0) and size (0, 0) are what a form reads until it has stored its own
            // values.
            myViewShapesFormWindowPosition = new Point(0, 0);
            myViewShapesFormWindowSize = new Size(0, 0);
            myViewShapesSettings = new ViewShapesSettings();
            myRememberLastAdjustViewsFormSizeAndPosition = true;
            myAdjustViewsFormWindowPosition = new Point(0, 0);
            myAdjustViewsFormWindowSize = new Size(0, 0);
            myViewAdjustmentSettings = new ViewAdjustmentSettings();
            myRememberLastProfileViewShapesFormSizeAndPosition = true;
            myProfileViewShapesFormWindowPosition = new Point(0, 0);
            myProfileViewShapesFormWindowSize = new Size(0, 0);
            myProfileViewShapesSettings = new ProfileViewShapesSettings();
            myRememberLastCreateLayoutsFormSizeAndPosition = true;
            myCreateLayoutsFormWindowPosition = new Point(0, 0);
            myCreateLayoutsFormWindowSize = new Size(0, 0);
            myCreateLayoutSettings = new CreateLayoutsSettings();
            myRememberLastCreateSiteLayoutsFormSizeAndPosition = true;
            myCreateSiteLayoutsFormWindowPosition = new Point(0, 0);
            myCreateSiteLayoutsFormWindowSize = new Size(0, 0);
            myCreateLayoutSiteSettings = new CreateLayoutsSiteSettings();
            myRememberLastUpdateLayoutsFormSizeAndPosition = true;
            myUpdateLayoutsFormWindowPosition = new Point(0, 0);
            myUpdateLayoutsFormWindowSize = new Size(0, 0);
            myRememberLastUpdateSiteLayoutsFormSizeAndPosition = true;
            myUpdateSiteLayoutsFormWindowPosition = new Point(0, 0);
            myUpdateSiteLayoutsFormWindowSize = new Size(0, 0);
            myUpdateLayoutsSettings = new UpdateLayoutsSettings();
            myGeneralSettings = new GeneralSettings();
            mySiteSettings = new SiteSettings();           
            myUpdateSiteLayoutsSettings = new UpdateSiteLayoutsSettings();  
            // The nested settings objects are created here so that a fresh instance never hands
            // out null groups to the forms, even though no file has been read.
            myPipeNetworkMaxDistanceToAlignment = 0.1;
            // mySheetGeneratorObjectsOnly and myEnforceSheetGeneratorObjects are not set here, so
            // both start as false unless the file says otherwise.
            mySleepValue = 500;
        }

        #endregion

        #region Reading/Writing

        /// <summary>
        /// Writes current settings to xml file
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void WriteSettings()
        {
            // Writes the whole object graph each time. Every public read/write property becomes an
            // XML element named after the property, so renaming a property makes existing files
            // lose that value, and it falls back to the constructor default on the next read.
            string userFile = GetUserSettingsFileName();
            if (File.Exists(userFile))
            {
                // The old file is removed before the new one is created, so the file on disk holds
                // only what this call serializes.
                File.Delete(userFile);
            }

            // Creating an XmlSerializer for this type requires every serialized type, including
            // the nested settings classes, to be public and to have a parameterless constructor.
            // Otherwise this line throws.
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter textWriter = new StreamWriter(userFile);
            serializer.Serialize(textWriter, this);
            // The writer is closed only after a successful Serialize. An exception in Serialize
            // leaves the method before this line.
            textWriter.Close();
        }

        /// <summary>
        /// Reads last used settings
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ReadSettings()
        {
            // Three outcomes are possible: the file loads, the file exists but cannot be read
            // (defaults are kept in memory only), or there is no file (defaults are created and
            // written at once).
            string userFile = GetUserSettingsFileName();
            if (File.Exists(userFile))
            {
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(userFile))
                    {
                        // On success the instance comes entirely from the file, with constructor
                        // defaults filling only the elements the file lacks.
                        myInstance = (UserSettings)deserializer.Deserialize(textReader);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as malformed XML, a type mismatch or a locked file, is
                    // swallowed. The message is captured but not reported anywhere in this method.
                    var msg = ex.Message;
                    // The unreadable file is not overwritten here. It stays on disk until the next
                    // WriteSettings call replaces it.
                    myInstance = new UserSettings();
                }
            }
            else //no settings yet...
            {
                myInstance = new UserSettings();
                // Writing immediately means a settings file exists after the very first session,
                // even if no form ever saves.
                myInstance.WriteSettings();
            }
            // The constructor sets Version to 1, so this branch runs only when the file explicitly
            // stores 0. In that case the value is raised to 1 and saved back so the check does not
            // repeat.
            if (myInstance.Version == 0)
            {
                myInstance.Version = 1;
                myInstance.WriteSettings();
            }
        }

        /// <summary>
        /// Filename for the user settings xml file
        /// </summary>
        /// <returns>Filename for user settings</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetUserSettingsFileName()
        {
            // The file name combines the settings directory and prefix from Common with a fixed
            // suffix. Changing any part of it means previously saved files are no longer found,
            // and defaults are used instead.
            string userFile = Path.Combine(Common.GetUserSettingsFolder(), Common.GetSettingsFilePrefix() + "SheetGeneratorSettings.xml");
            return userFile;
        }
        #endregion

        #region getters and setters
        // Public Properties for serialization

        public int Version
        {
            // Public properties are what XmlSerializer reads and writes. The private fields are
            // never serialized directly.
            get
            {
                return myVersion;
            }
            set
            {
                myVersion = value;
            }
        }
        /// <summary>
        /// This property's name differs from its field name. Only the property name appears in the
        /// XML file.
        /// </summary>
        public bool RememberLastViewShapesFormWindowSizeAndPosition
        {
            get
            {
                return myRememberLastViewShapesFormSizeAndPosition;
            }
            set
            {
                myRememberLastViewShapesFormSizeAndPosition = value;
            }
        }
        /// <summary>
        /// Point is stored as its X and Y values.
        /// </summary>
        public Point ViewShapesFormWindowPosition
        {
            get
            {
                return myViewShapesFormWindowPosition;
            }
            set
            {
                myViewShapesFormWindowPosition = value;
            }
        }
        /// <summary>
        /// Size is stored as its Width and Height values.
        /// </summary>
        public Size ViewShapesFormWindowSize
        {
            get
            {
                return myViewShapesFormWindowSize;
            }
            set
            {
                myViewShapesFormWindowSize = value;
            }
        }
        /// <summary>
        /// The whole nested object is replaced when the file is read. Assigning null here also
        /// writes no element for it on the next save, and the next read then keeps the constructor
        /// default.
        /// </summary>
        public ViewShapesSettings ViewShapesSettings
        {
            get
            {
                return myViewShapesSettings;
            }
            set
            {
                myViewShapesSettings = value;
            }
        }
        public bool RememberLastAdjustViewsFormWindowSizeAndPosition
        {
            get
            {
                return myRememberLastAdjustViewsFormSizeAndPosition;
            }
            set
            {
                myRememberLastAdjustViewsFormSizeAndPosition = value;
            }
        }
        public Point AdjustViewsFormWindowPosition
        {
            get
            {
                return myAdjustViewsFormWindowPosition;
            }
            set
            {
                myAdjustViewsFormWindowPosition = value;
            }
        }
        public Size AdjustViewsFormWindowSize
        {
            get
            {
                return myAdjustViewsFormWindowSize;
            }
            set
            {
                myAdjustViewsFormWindowSize = value;
            }
        }
        public ViewAdjustmentSettings ViewAdjustmentSettings
        {
            get
            {
                return myViewAdjustmentSettings;
            }
            set
            {
                myViewAdjustmentSettings = value;
            }
        }
        public bool RememberLastProfileViewShapesFormWindowSizeAndPosition
        {
            get
            {
                return myRememberLastProfileViewShapesFormSizeAndPosition;
            }
            set
            {
                myRememberLastProfileViewShapesFormSizeAndPosition = value;
            }
        }
        public Point ProfileViewShapesFormWindowPosition
        {
            get
            {
                return myProfileViewShapesFormWindowPosition;
            }
            set
            {
                myProfileViewShapesFormWindowPosition = value;
            }
        }
        public Size ProfileViewShapesFormWindowSize
        {
            get
            {
                return myProfileViewShapesFormWindowSize;
            }
            set
            {
                myProfileViewShapesFormWindowSize = value;
            }
        }
        public ProfileViewShapesSettings ProfileViewShapesSettings
        {
            get
            {
                return myProfileViewShapesSettings;
            }
            set
            {
                myProfileViewShapesSettings = value;
            }
        }
        public bool RememberLastCreateLayoutsFormWindowSizeAndPosition
        {
            get
            {
                return myRememberLastCreateLayoutsFormSizeAndPosition;
            }
            set
            {
                myRememberLastCreateLayoutsFormSizeAndPosition = value;
            }
        }
        public Point CreateLayoutsFormWindowPosition
        {
            get
            {
                return myCreateLayoutsFormWindowPosition;
            }
            set
            {
                myCreateLayoutsFormWindowPosition = value;
            }
        }
        public Size CreateLayoutsFormWindowSize
        {
            get
            {
                return myCreateLayoutsFormWindowSize;
            }
            set
            {
                myCreateLayoutsFormWindowSize = value;
            }
        }
        /// <summary>
        /// The property is CreateLayoutsSettings while the field is myCreateLayoutSettings. The XML
        /// element follows the property name.
        /// </summary>
        public CreateLayoutsSettings CreateLayoutsSettings
        {
            get
            {
                return myCreateLayoutSettings;
            }
            set
            {
                myCreateLayoutSettings = value;
            }
        }
        public bool RememberLastCreateSiteLayoutsFormWindowSizeAndPosition
        {
            get
            {
                return myRememberLastCreateSiteLayoutsFormSizeAndPosition;
            }
            set
            {
                myRememberLastCreateSiteLayoutsFormSizeAndPosition = value;
            }
        }
        public Point CreateSiteLayoutsFormWindowPosition
        {
            get
            {
                return myCreateSiteLayoutsFormWindowPosition;
            }
            set
            {
                myCreateSiteLayoutsFormWindowPosition = value;
            }
        }
        public Size CreateSiteLayoutsFormWindowSize
        {
            get
            {
                return myCreateSiteLayoutsFormWindowSize;
            }
            set
            {
                myCreateSiteLayoutsFormWindowSize = value;
            }
        }
        /// <summary>
        /// The XML element name is CreateLayoutsSiteSettings, taken from the property, not from the
        /// field myCreateLayoutSiteSettings.
        /// </summary>
        public CreateLayoutsSiteSettings CreateLayoutsSiteSettings
        {
            get
            {
                return myCreateLayoutSiteSettings;
            }
            set
            {
                myCreateLayoutSiteSettings = value;
            }
        }
        public bool RememberLastUpdateLayoutsFormWindowSizeAndPosition
        {
            get
            {
                return myRememberLastUpdateLayoutsFormSizeAndPosition;
            }
            set
            {
                myRememberLastUpdateLayoutsFormSizeAndPosition = value;
            }
        }
        public Point UpdateLayoutsFormWindowPosition
        {
            get
            {
                return myUpdateLayoutsFormWindowPosition;
            }
            set
            {
                myUpdateLayoutsFormWindowPosition = value;
            }
        }
        public Size UpdateLayoutsFormWindowSize
        {
            get
            {
                return myUpdateLayoutsFormWindowSize;
            }
            set
            {
                myUpdateLayoutsFormWindowSize = value;
            }
        }
        public bool RememberLastUpdateSiteLayoutsFormWindowSizeAndPosition
        {
            get
            {
                return myRememberLastUpdateSiteLayoutsFormSizeAndPosition;
            }
            set
            {
                myRememberLastUpdateSiteLayoutsFormSizeAndPosition = value;
            }
        }
        public Point UpdateSiteLayoutsFormWindowPosition
        {
            get
            {
                return myUpdateSiteLayoutsFormWindowPosition;
            }
            set
            {
                myUpdateSiteLayoutsFormWindowPosition = value;
            }
        }
        public Size UpdateSiteLayoutsFormWindowSize
        {
            get
            {
                return myUpdateSiteLayoutsFormWindowSize;
            }
            set
            {
                myUpdateSiteLayoutsFormWindowSize = value;
            }
        }
        /// <summary>
        /// This property appears after the Update Site Layouts window properties, so its element is
        /// written in that position in the file.
        /// </summary>
        public UpdateLayoutsSettings UpdateLayoutsSettings
        {
            get
            {
                return myUpdateLayoutsSettings;
            }
            set
            {
                myUpdateLayoutsSettings = value;
            }
        }
        public GeneralSettings GeneralSettings
        {
            get
            {
                return myGeneralSettings;
            }
            set
            {
                myGeneralSettings = value;
            }
        }
        public SiteSettings SiteSettings
        {
            get
            {
                return mySiteSettings;
            }
            set
            {
                mySiteSettings = value;
            }
        }
        public UpdateSiteLayoutsSettings UpdateSiteLayoutsSettings
        {
            get
            {
                return myUpdateSiteLayoutsSettings;
            }
            set
            {
                myUpdateSiteLayoutsSettings = value;
            }
        }
        /// <summary>
        /// Defaults to false because the constructor does not set it.
        /// </summary>
        public bool SheetGeneratorObjectsOnly
        {
            get
            {
                return mySheetGeneratorObjectsOnly;
            }
            set
            {
                mySheetGeneratorObjectsOnly = value;
            }
        }
        /// <summary>
        /// The XML element is EnforceSheetGeneratorObjectsOwnership, while the backing field is
        /// myEnforceSheetGeneratorObjects. Renaming the property would drop saved values from
        /// existing files.
        /// </summary>
        public bool EnforceSheetGeneratorObjectsOwnership
        {
            get
            {
                return myEnforceSheetGeneratorObjects;
            }
            set
            {
                myEnforceSheetGeneratorObjects = value;
            }
        }
        /// <summary>
        /// Default 0.1 comes from the constructor. No range check is applied, so any double stored
        /// in the file, including negative values, is accepted as is.
        /// </summary>
        public double PipeNetworkMaxDistanceToAlignment
        {
            get
            {
                return myPipeNetworkMaxDistanceToAlignment;
            }
            set
            {
                myPipeNetworkMaxDistanceToAlignment = value;
            }
        }
        /// <summary>
        /// Default 500 comes from the constructor. The setter accepts any int from the file without
        /// validation.
        /// </summary>
        public int SleepValue
        {
            get
            {
                return mySleepValue;
            }
            set
            {
                mySleepValue = value;
            }
        }

        #endregion
    }
}
