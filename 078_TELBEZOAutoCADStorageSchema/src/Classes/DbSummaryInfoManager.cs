using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace TELBEZO.AutoCAD.Storage.Classes
{
    /// <summary>
    /// Keeps objects in the drawing's custom properties under a key: as XML when a serializer is
    /// given, otherwise as JSON that names the object's type, so Read(key, null) returns an object
    /// of the type written.
    /// </summary>
    public class DbSummaryInfoManager : IDisposable
    {
        private static readonly JsonSerializerSettings TypedJson = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

        private readonly Database _database;

        /// <summary>Works on the working (active) drawing.</summary>
        public DbSummaryInfoManager(string authorizationKey)
            : this(HostApplicationServices.WorkingDatabase)
        {
        }

        public DbSummaryInfoManager(Database database)
        {
            _database = database ?? throw new ArgumentNullException(nameof(database));
        }

        public void Write(string key, object value, XmlSerializer serializer)
        {
            string text;
            if (serializer != null)
            {
                using (var writer = new StringWriter())
                {
                    serializer.Serialize(writer, value);
                    text = writer.ToString();
                }
            }
            else
            {
                text = JsonConvert.SerializeObject(value, TypedJson);
            }

            var builder = new DatabaseSummaryInfoBuilder(_database.SummaryInfo);
            builder.CustomPropertyTable[key] = text;
            _database.SummaryInfo = builder.ToDatabaseSummaryInfo();
        }

        /// <summary>The object stored under key; null when there is none or it can't be read back.</summary>
        public object Read(string key, XmlSerializer serializer)
        {
            if (!_database.SummaryInfo.Custom.TryGetValue(key, out var text) || string.IsNullOrEmpty(text))
            {
                return null;
            }

            try
            {
                if (serializer != null)
                {
                    using (var reader = new StringReader(text))
                    {
                        return serializer.Deserialize(reader);
                    }
                }

                return JsonConvert.DeserializeObject(text, TypedJson);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Delete(string key)
        {
            var builder = new DatabaseSummaryInfoBuilder(_database.SummaryInfo);
            builder.CustomPropertyTable.Remove(key);
            _database.SummaryInfo = builder.ToDatabaseSummaryInfo();
        }

        public void Dispose()
        {
        }
    }
}
