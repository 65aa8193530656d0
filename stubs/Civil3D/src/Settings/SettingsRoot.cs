// Stand-in for Autodesk.Civil.Settings.SettingsRoot (CivilDocument.Settings): the drawing's Civil settings. Settings
// that are drawing objects are kept in the drawing, each as an object of its own (made with the defaults when the
// drawing has none), so a drawing file sets them by listing them; other kinds stay at their defaults.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsRoot
    {
        private readonly Database _database;

        internal SettingsRoot(Database database) { _database = database; }

        public SettingsDrawing DrawingSettings => GetSettings<SettingsDrawing>();

        public T GetSettings<T>() where T : new()
        {
            var settings = _database.AllObjects.OfType<T>().FirstOrDefault();
            if (settings == null)
            {
                settings = new T();
                if (settings is DBObject stored)
                {
                    _database.AddObject(stored, ObjectId.Null);
                }
            }
            return settings;
        }
    }
}
