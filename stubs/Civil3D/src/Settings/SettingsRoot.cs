// Stand-in for Autodesk.Civil.Settings.SettingsRoot (CivilDocument.Settings): the drawing's Civil settings. Each
// settings object is kept in the drawing as an object of its own (made with the defaults when the drawing has none),
// so a drawing file sets units and command settings by listing them.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsRoot
    {
        private readonly Database _database;

        internal SettingsRoot(Database database) { _database = database; }

        public SettingsDrawing DrawingSettings => GetSettings<SettingsDrawing>();

        public T GetSettings<T>() where T : DBObject, new()
        {
            var settings = _database.AllObjects.OfType<T>().FirstOrDefault();
            if (settings == null)
            {
                settings = new T();
                _database.AddObject(settings, ObjectId.Null);
            }
            return settings;
        }
    }
}
