// Stand-in for Autodesk.Civil.Settings.SettingsRoot: a drawing's Civil settings.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsRoot
    {
        private readonly Database database;

        internal SettingsRoot(Database database) { this.database = database; }

        public SettingsDrawing DrawingSettings => new SettingsDrawing(database);

        /// <summary>The stand-in keeps each kind of settings at its defaults.</summary>
        public T GetSettings<T>() where T : new() => new T();
    }
}
