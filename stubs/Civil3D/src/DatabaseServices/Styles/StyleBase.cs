// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StyleBase: a named Civil style, the collection that holds it
// (its key, see StylesRootBase) and its display styles by view and component ("Plan.Default", "Section").
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StyleBase : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Collection { get; set; } = string.Empty;
        public Dictionary<string, DisplayStyle> DisplayStyles { get; set; } = new Dictionary<string, DisplayStyle>();

        /// <summary>Whether a Civil object of the drawing is drawn with this style.</summary>
        [JsonIgnore]
        public bool IsUsed => Database != null && Database.AllObjects.OfType<Entity>().Any(e => e.StyleId == ObjectId);

        protected DisplayStyle GetDisplayStyle(string key)
        {
            Database?.Touch(this);
            if (!DisplayStyles.TryGetValue(key, out var style)) DisplayStyles[key] = style = new DisplayStyle();
            return style;
        }
    }
}
