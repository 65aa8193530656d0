using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.ProjectSnapshotServiceClient
{
    /// <summary>
    /// A class to store configurable connection timeout values.
    /// </summary>
    public class ConnectionTimeouts
    {
        /// <summary>
        /// Initializes a new instance of ConnectionTimeouts.
        /// </summary>
        public ConnectionTimeouts()
        {
            // Stamps new instances with the current version. FromXML and Load overwrite it with
            // whatever the file holds, so an older file keeps its older number.
            this.SettingsVersion = this.CurrentSettingsVersion;
            // All defaults are in seconds. For example 60 * 10 = 600 (10 minutes) and 60 * 60 * 10
            // = 36000 (10 hours), which match the XML example below.
            this.OpenTimeoutInSeconds = 60 * 10; //10 minutes.
            this.SendTimeoutInSeconds = 60 * 60 * 10; //10 hours.
            this.ReceiveTimeoutInSeconds = 60 * 60 * 10; //10 hours.
            this.CloseTimeoutInSeconds = 60 * 10; //10 minutes.
        }
        /// <summary>
        /// The current settings version.  Version numbers should be incremented sequentially by 1.
        /// </summary>
        private readonly int CurrentSettingsVersion = 1;
        /// <summary>
        /// Gets or sets the version number of this settings file.
        /// </summary>
        public int SettingsVersion { get; set; }
        /// <summary>
        /// Gets or sets the Open timeout property in seconds.
        /// </summary>
        public int OpenTimeoutInSeconds { get; set; }
        /// <summary>
        /// Gets or sets the Send timeout property in seconds.
        /// </summary>
        public int SendTimeoutInSeconds { get; set; }
        /// <summary>
        /// Gets or sets the Receive timeout property in seconds.
        /// </summary>
        public int ReceiveTimeoutInSeconds { get; set; }
        /// <summary>
        /// Gets or sets the Close timeout property in seconds.
        /// </summary>
        public int CloseTimeoutInSeconds { get; set; }
        /// <summary>
        /// Returns the current instance in XML form.
        /// </summary>        
        /// <example>
        /// The following code is an example of how the returned XML would look before being formatted.
        /// <code>
        /// <![CDATA[
        ///  <?xml version="1.0" encoding="utf-16"?>
        ///  <ConnectionTimeouts xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" 
        ///      xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        ///    <SettingsVersion>1</SettingsVersion>
        ///    <OpenTimeoutInSeconds>600</OpenTimeoutInSeconds>
        ///    <SendTimeoutInSeconds>36000</SendTimeoutInSeconds>
        ///    <ReceiveTimeoutInSeconds>36000</ReceiveTimeoutInSeconds>
        ///    <CloseTimeoutInSeconds>600</CloseTimeoutInSeconds>
        ///  </ConnectionTimeouts>
        /// ]]>
        /// </code>
        /// </example>
        /// <returns>An XML representation of the current object state.</returns>
        public string ToXML()
        {
            // XmlSerializer needs a public parameterless constructor and writes only the public
            // read/write properties. CurrentSettingsVersion is private, so it is never saved.
            XmlSerializer serializer = new XmlSerializer(typeof(ConnectionTimeouts));
            using (StringWriter stringWriter = new StringWriter())
            {
                serializer.Serialize(stringWriter, this);
                return stringWriter.ToString();
            }
        }
        /// <summary>
        /// Transform the supplied XML string into a new ConnectionTimeouts object.
        /// </summary>
        /// <param name="xmlString">The XML representation of the object to construct.</param>
        /// <returns>A newly constructed ConnectionTimeouts object.</returns>
        public static ConnectionTimeouts FromXML(string xmlString)
        {
            // A null, empty or whitespace string gives the constructor defaults rather than an
            // exception.
            if (string.IsNullOrWhiteSpace(xmlString))
            {
                return new ConnectionTimeouts();
            }

            ConnectionTimeouts value = null;
            XmlSerializer serializer = new XmlSerializer(typeof(ConnectionTimeouts));
            using (StringReader reader = new StringReader(xmlString))
            {
                // Elements missing from the XML keep the constructor defaults, because the
                // serializer calls the constructor first. Malformed XML throws.
                value = (ConnectionTimeouts)serializer.Deserialize(reader);
            }
            return value;
        }
        /// <summary>
        /// Copy an existing ConnectionTimeouts instance by transforming it into new instance.
        /// </summary>
        /// <param name="source">The instance to copy.</param>
        /// <returns>A new ConnectionTimeouts instance that was copied from source.</returns>
        public static ConnectionTimeouts Copy(ConnectionTimeouts source)
        {
            // A deep copy made by a round trip through XML. It throws on a null source, and only
            // the serialized properties carry over.
            return ConnectionTimeouts.FromXML(source.ToXML());
        }
        /// <summary>
        /// Serializes the current ConnectionTimeouts instance into an XML file.
        /// </summary>
        /// <param name="fileName">Save the current instance to this filename.</param>
        public void Save(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ConnectionTimeouts));
            // Overwrites any existing file. If Serialize throws, Close is skipped and the file
            // handle stays open until finalization.
            TextWriter writer = new StreamWriter(fileName);
            serializer.Serialize(writer, this);
            writer.Close();
        }
        /// <summary>
        /// Load new timeouts from an XML file.
        /// </summary>
        /// <param name="fileName">Load from this XML file.</param>
        /// <returns></returns>
        public static ConnectionTimeouts Load(string fileName)
        {
            // A missing file is recreated with the defaults so there is something to edit next
            // time. Any failure to write it is ignored, and the defaults are still returned.
            if (!File.Exists(fileName))
            {
                ConnectionTimeouts newObject = new ConnectionTimeouts();
                try
                {
                    newObject.Save(fileName);
                }
                catch { }
                return newObject;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ConnectionTimeouts));

            // An existing file that is empty or malformed makes Deserialize throw. The reader is
            // closed all the same.
            using (TextReader reader = new StreamReader(fileName))
            {
                return (ConnectionTimeouts)serializer.Deserialize(reader);
            }
        }
    }
}
