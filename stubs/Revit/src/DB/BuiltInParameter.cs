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
        VIEW_TEMPLATE = -1005113,
        LEVEL_ELEV = -1007110,
        LEVEL_IS_BUILDING_STORY = -1007111,
        // The name ViewCreator (186) reads whether a level is one its schedules use.
        LEVEL_IS_SCHEDULE_LEVEL = -1007119,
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
        // Used by InvisibilityAdvisor.
        DESIGN_OPTIONS_MAKE_OPTION_MAIN_PARAM = -1009001,
        DWG_LINK_VISIBILITY = -1009002,
        FAMILY_ALLOW_CUT_WITH_VOIDS = -1009003,
        GEO_VISIBILITY = -1009004,
        GRAPHICS_DISPLAY_OPTIONS = -1009005,
        ID_PARAM = -1009006,
        IFC_VISIBILITY = -1009007,
        PLAN_VIEW_RANGE = -1009008,
        VIEWER_ANNOTATION_CROP_ACTIVE = -1009009,
        VIEWER_BOUND_ACTIVE_FAR = -1009010,
        VIEWER_BOUND_OFFSET_FAR = -1009011,
        VIEWER_VOLUME_OF_INTEREST_CROP = -1009012,
        VIEWER_WORKSET = -1009013,
        VIEW_DETAIL_LEVEL = -1009014,
        VIEW_PHASE = -1009015,
        VIEW_PHASE_FILTER = -1009016,
        VIS_GRAPHICS_ANALYTICAL_MODEL = -1009017,
        VIS_GRAPHICS_ANNOTATION = -1009018,
        VIS_GRAPHICS_FILTERS = -1009019,
        VIS_GRAPHICS_IMPORT = -1009020,
        VIS_GRAPHICS_MODEL = -1009021,
        VIS_GRAPHICS_RVTLINK = -1009022,
        // Used by FireRating.
        HOST_ID_PARAM = -1010001,
        FIRE_RATING = -1010002,
        DOOR_FIRE_RATING = -1010003,
        // Used by SheetAssistant.
        SHEET_WIDTH = -1011001,
        SHEET_HEIGHT = -1011002,
        SHEET_SCALE = -1011003,
        FAMILY_WIDTH_PARAM = -1011004,
        FAMILY_HEIGHT_PARAM = -1011005,
        // Used by ProjectProcessor: a sheet's drawn-by, and the sheet a view is placed on as the view reports it.
        SHEET_DRAWN_BY = -1010004,
        VIEWER_SHEET_NUMBER = -1010005
    }
}
