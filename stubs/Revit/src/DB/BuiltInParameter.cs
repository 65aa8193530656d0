// Stand-in for Revit's Autodesk.Revit.DB.BuiltInParameter: the ids of Revit's built-in parameters (those called here).
using System;

namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter
    {
        INVALID = -1,
        REVISION_CLOUD_REVISION_NUM = -1007014,
        ALL_MODEL_MARK = -1001203,
        ALL_MODEL_TYPE_MARK = -1001204,
        ALL_MODEL_INSTANCE_COMMENTS = -1010106,
        ROOM_NAME = -1006901,
        ROOM_NUMBER = -1006902,
        ROOM_AREA = -1006903,
        ROOM_LEVEL_ID = -1006919,
        ROOM_PHASE = -1006935,
        DATUM_TEXT = -1002500,
        VIEWPORT_DETAIL_NUMBER = -1150448,
        VIEWPORT_SHEET_NUMBER = -1150447,
        VIEW_NAME = -1005112,
        SHEET_NUMBER = -1007400,
        SHEET_NAME = -1007401,
        PHASE_CREATED = -1012101,
        PHASE_DEMOLISHED = -1012102,
        ELEM_TYPE_PARAM = -1002052,
        ELEM_FAMILY_PARAM = -1002051,
        SYMBOL_NAME_PARAM = -1002002,
        SYMBOL_FAMILY_NAME_PARAM = -1002003,
        ALL_MODEL_FAMILY_NAME = -1002001,
        PROJECT_REVISION_SEQUENCE_NUM = -1006399,
        PROJECT_REVISION_REVISION_NUM = -1006398,
        PROJECT_REVISION_ENUMERATION = -1006397,
        // Used by FireRating.
        VIEW_PHASE = -1009015,
        HOST_ID_PARAM = -1010001,
        FIRE_RATING = -1010002,
        DOOR_FIRE_RATING = -1010003
    }
}
