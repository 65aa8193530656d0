namespace TELBEZO.CIM.StyleManager.Helpers
{
    /// <summary>
    /// The grid's fixed addresses and texts (written from their callers): the header cells of the first 28 columns
    /// (row 1, A to AB), the helper columns AG to AP that are always hidden, the row filter on a style's handle (the
    /// Id column), the separator of a row's list of edited columns, and the style kinds whose rows allow more edits
    /// (the ones MainWindow names).
    /// </summary>
    internal static class MyConstants
    {
        internal const string CellName_1_24 = "A1", CellHandle_2_24 = "B1", CellDescription_3_24 = "C1", CellRName_4_24 = "D1", CellRHandle_5_24 = "E1",
            CellType_6_24 = "F1", CellRBase_7_24 = "G1", CellPName_8_24 = "H1", CellPHandle_9_24 = "I1", CellPBase_10_24 = "J1", CellRDepth_11_24 = "K1",
            CellPDepth_12_24 = "L1", CellDepth_13_24 = "M1", CellCreatedBy_14_24 = "N1", CellDateModified_15_24 = "O1", CellReadabilityBias_16_24 = "P1",
            CellTextHeightTitle_17_24 = "Q1", CellTextHeightHeader_18_24 = "R1", CellTextHeightData_19_24 = "S1", CellAppliedStatus_20_24 = "T1",
            CellAppliedBy_21_24 = "U1", CellWarnings_22_24 = "V1", CellIsMissing_23_24 = "W1", CellStyleType_24_24 = "X1", CellRelatedStyles_25_24 = "Y1",
            CellStyleHandle_26_24 = "Z1", CellStyleName_27_24 = "AA1", CellLocation_28_24 = "AB1";

        internal const string CellLastAddress = "A1:AB1", CellRange = "A1:";

        internal const string CellRelatedStylesObsolete_32 = "AG:AG", CellRelatedStylesLinearObsolete_33 = "AH:AH", CellRelatedStylesHandleAreaObsolete_34 = "AI:AI",
            CellRelatedParcelBoundaryLinesObsolete_35 = "AJ:AJ", CellRelatedParcelLotLinesObsolete_36 = "AK:AK", CellRelatedAnnoLabelStylesObsolete_37 = "AL:AL",
            CellRelatedParcelAreaLabelStylesObsolete_38 = "AM:AM", CellRelatedParcelBearingLabelStylesObsolete_39 = "AN:AN",
            CellRelatedParcelPointLabelStylesObsolete_40 = "AO:AO", CellRelatedParcelCurveLabelStylesObsolete_41 = "AP:AP";

        /// <summary>The filter "Id = '&lt;handle&gt;'" on the style table, in two parts around the handle.</summary>
        internal const string MyCivPointStyleColHandleField_30 = "Id = '", RestOfStatement = "'";

        internal const string OldKeyValueSeperator_NotProcessed = ",";

        internal const string MyCivBaseMaterialPageStyleDisplayName = "ViewSheet", MyCivPointStylePageStyleDisplayName = "PointSheet";
    }
}
