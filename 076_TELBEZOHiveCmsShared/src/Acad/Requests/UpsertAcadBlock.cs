/*
 * Extends UpsertContent with block fields: display unit, instructions, version number and category
 * id. The full constructor hands the seven shared file values (name, path, size, both timestamps,
 * file bytes and preview bytes) to the base constructor, then sets the four fields declared here.
 */
using System;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;

namespace TELBEZO.Hive.Cms.Shared.Acad.Requests
{
    public class UpsertAcadBlock : UpsertContent
    {
        /// <summary>
        /// Leaves Instructions null and the numeric fields at zero; the base part comes from
        /// UpsertContent's parameterless constructor.
        /// </summary>
        public UpsertAcadBlock()
        { }
        
        public UpsertAcadBlock(
            string name,
            string filePath,
            long fileSizeInBytes,
            DateTime fileCreatedAt,
            DateTime fileModifiedAt,
            byte[] fileBytes,
            byte[] previewImageBytes,
            int acadCategoryId,
            int acadVersion,
            DisplayUnit displayUnit,
            string instructions) : base(name, filePath, fileSizeInBytes, fileCreatedAt, fileModifiedAt, fileBytes, previewImageBytes)
        {
            AcadVersion = acadVersion;
            AcadCategoryId = acadCategoryId;
            DisplayUnit = displayUnit;
            Instructions = instructions;
        }

        public DisplayUnit DisplayUnit { get; set; }
        public string Instructions { get; set; }
        public int AcadVersion { get; set; }
        public int AcadCategoryId { get; set; }
    }
}
