using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.PAL.BLL
{
    /// <summary>
    /// Класс, описывающий параметры сервиса PALDataService
    /// </summary>
    public class PALDataServiceSettings
    {
        /// <summary>
        /// Имя файла с настройками PALDataService
        /// </summary>
        public const string SERVICE_SETTINGS_SHORT_FILENAME = "PALDataServiceConfig.xml";  
         
        #region Объявление переменных

        int mSettingsVersion;                        // Версия файла настроек
        string mMSSQLDatabaseConnectionString;       // Подключение к БД MS SQL Server
        string mLogFolder;                           // Директория для хранения лог-файлов
        /// <summary>
        /// Kept as a count of days. A file whose age is more than this many days, for example 15
        /// days against 14, is past the limit.
        /// </summary>
        int mDeleteLogFilesOlderThanDays = 14;       // Удалять лог-файлы, старше чем (дней)
        bool mLogErrorsOnly;                         // Логгировать только ошибки
        /// <summary>
        /// Not set in the constructor, so it stays null unless assigned or read from XML.
        /// XmlSerializer leaves out an element for a null string, so the saved file has no key
        /// element until one is set.
        /// </summary>
        string mEncryptionKey;                       // Ключ шифрования паролей доступа к БД

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PALDataServiceSettings()
        {
            // When deserializing, XmlSerializer runs this constructor before it applies the
            // elements it finds. Any element missing from the file keeps the default set here:
            // version 1, empty strings, 14 days, errors only.
            mSettingsVersion = 1;
            mMSSQLDatabaseConnectionString = string.Empty;
            mLogFolder = string.Empty;
            mDeleteLogFilesOlderThanDays = 14;
            mLogErrorsOnly = true;
        }

        /// <summary>
        /// Сохранить настройки в файл
        /// </summary>
        /// <param name="fileName">Имя файла, в который будут сохранены настройки</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Save(string fileName)
        {
            // An existing file is removed first so the new XML fully replaces it and no part of
            // the earlier contents can remain.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            // XmlSerializer writes only public read/write properties and needs the public
            // parameterless constructor. The private fields stay out of the XML, and the element
            // names are the property names. Renaming a property therefore makes older files lose
            // that value.
            XmlSerializer xmlSer = new XmlSerializer(typeof(PALDataServiceSettings));
            TextWriter txtWrt = new StreamWriter(fileName);
            xmlSer.Serialize(txtWrt, this);
            txtWrt.Close();
        }

        /// <summary>
        /// Загрузить настройки из файла
        /// </summary>
        /// <param name="fileName">Имя файла, из которого будут загружены настройки</param>
        /// <returns>Загруженные настройки</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PALDataServiceSettings Load(string fileName)
        {
            PALDataServiceSettings settings;
            // A missing file is not an error: defaults come back and nothing is written to disk.
            // The caller has to Save to create the file.
            if (File.Exists(fileName))
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(PALDataServiceSettings));
                using (TextReader txtRdr = new StreamReader(fileName))
                {
                    // The cast holds only for XML whose root matches this type. Malformed or
                    // foreign XML makes Deserialize throw InvalidOperationException.
                    settings = (PALDataServiceSettings)xmlSer.Deserialize(txtRdr);
                }
            }
            else
            {
                settings = new PALDataServiceSettings();
            }
            return settings;
        }

        /// <summary>
        /// Версия файла настроек
        /// </summary>
        public int SettingsVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mSettingsVersion; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mSettingsVersion = value; }
        }

        /// <summary>
        /// Подключение к БД MS SQL Server
        /// </summary>
        public string MSSQLDatabaseConnectionString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mMSSQLDatabaseConnectionString; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mMSSQLDatabaseConnectionString = value; }
        }

        /// <summary>
        /// Директория для хранения лог-файлов
        /// </summary>
        public string LogFolder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mLogFolder; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mLogFolder = value; }
        }

        /// <summary>
        /// Удалять лог-файлы, старше чем (дней)
        /// </summary>
        public int DeleteLogFilesOlderThanDays
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mDeleteLogFilesOlderThanDays; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mDeleteLogFilesOlderThanDays = value; }
        }

        /// <summary>
        /// Логгировать только ошибки
        /// </summary>
        public bool LogErrorsOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mLogErrorsOnly; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mLogErrorsOnly = value; }
        }

        /// <summary>
        /// Ключ шифрования паролей доступа к БД
        /// </summary>
        public string EncryptionKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mEncryptionKey; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mEncryptionKey = value; }
        }

        /// <summary>
        /// Сериализует текущий объект типа PALDataServiceSettings в xml-строку
        /// </summary>
        /// <returns>xml-строка</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToXML()
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(PALDataServiceSettings));
            // StringWriter reports UTF-16, so the XML declaration in the returned string says
            // utf-16 whatever encoding it is later stored in.
            using (StringWriter stringWriter = new StringWriter())
            {
                xmlSer.Serialize(stringWriter, this);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Десериализует xml-строку в объект типа PALDataServiceSettings
        /// </summary>
        /// <param name="xmlString">Строка, которая содержит XML</param>
        /// <returns>Объект типа PALDataServiceSettings</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PALDataServiceSettings FromXML(string xmlString)
        {
            // Null, empty and whitespace-only input are all rejected here as ArgumentNullException
            // before any parsing is tried.
            if (string.IsNullOrWhiteSpace(xmlString))
            {
                throw new ArgumentNullException("xmlString");
            }

            PALDataServiceSettings settings = null;
            XmlSerializer xmlSer = new XmlSerializer(typeof(PALDataServiceSettings));
            using (StringReader stringReader = new StringReader(xmlString))
            {
                // Missing elements keep the constructor defaults, as in Load. Unknown elements are
                // skipped, so XML from a newer or older layout still loads.
                settings = (PALDataServiceSettings)xmlSer.Deserialize(stringReader);
            }
            return settings;
        }
    }
}
