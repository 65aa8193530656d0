/*
 * Site layout settings extended with where viewshapes and print area blocks come from, plus an
 * external drawing path.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    [Serializable]
    public class UpdateSiteLayoutsSettings : SiteLayoutsSettings
    {
        public PrintAreaAndViewShapeSource ViewshapeAndPrintBlockSource { get; set; }
        public string ExternalDwgPath { get; set; } = string.Empty;
    }
}
