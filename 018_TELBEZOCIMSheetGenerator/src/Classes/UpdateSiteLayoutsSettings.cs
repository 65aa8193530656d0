/*
 * Extends the site layout settings with the source of the viewshape and print-area blocks, plus an
 * external drawing path.
 */
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using System;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    [Serializable]
    public class UpdateSiteLayoutsSettings : SiteLayoutsSettings
    {
        public PrintAreaAndViewShapeSource ViewshapeAndPrintBlockSource { get; set; }
        /// <summary>
        /// Defaults to empty rather than null.
        /// </summary>
        public string ExternalDwgPath { get; set; } = string.Empty;
    }
}
