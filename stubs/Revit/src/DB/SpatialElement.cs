// Stand-in for Revit's Autodesk.Revit.DB.SpatialElement: the base of rooms, areas and spaces: number and name are the ROOM_NUMBER and ROOM_NAME parameters.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class SpatialElement : Element
    {
        [JsonIgnore]
        public string Number
        {
            get => GetText(BuiltInParameter.ROOM_NUMBER);
            set => SetText(BuiltInParameter.ROOM_NUMBER, "Number", value);
        }

        public override string Name
        {
            get => GetText(BuiltInParameter.ROOM_NAME) ?? base.Name;
            set
            {
                if (get_Parameter(BuiltInParameter.ROOM_NAME) == null && Document == null) { base.Name = value; return; }
                SetText(BuiltInParameter.ROOM_NAME, "Name", value);
            }
        }

        public double Area { get; set; }

        [JsonIgnore]
        public Level Level => Document?.GetElement(LevelId) as Level;
    }
}
