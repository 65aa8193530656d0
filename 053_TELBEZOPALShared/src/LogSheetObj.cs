using TELBEZO.PAL.Shared.Infrastructure;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// One row per logged sheet. ProjectId is nullable, so a sheet can be logged under an
    /// organisation with no project, while OrganizationId is always required and SheetId defaults
    /// to zero when unset.
    /// </summary>
    public class LogSheetObj : BaseEntity
    {
        /// <summary>
        /// プロジェクトGUID
        /// </summary>
        public Guid? ProjectId { get; set; }
        /// <summary>
        /// 組織GUID
        /// </summary>
        public Guid OrganizationId { get; set; }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string CentralFileName { get; set; }
        /// <summary>
        /// シートID
        /// </summary>
        public int SheetId { get; set; }
        /// <summary>
        /// シート番号
        /// </summary>
        public string SheetNumber { get; set; }
        /// <summary>
        /// シート名称
        /// </summary>
        public string SheetName { get; set; }
    }
}
