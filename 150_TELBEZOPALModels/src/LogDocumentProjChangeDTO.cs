/*
 * Holds one record of a project change on a document session: the session's Guid, the central file
 * name, the project IDs before and after, the user and a creation time, plus a reference to the
 * full LogDocSessionDTO.
 */
using System;
using System.Runtime.CompilerServices;
namespace TELBEZO.PAL.Models
{
    public class LogDocumentProjChangeDTO
    {
        /// <summary>
        /// The constructor sets nothing, so the strings and LogDocument start null, both project
        /// IDs start null and DateCreated starts at DateTime.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogDocumentProjChangeDTO()
        {

        }
        public Guid ID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public Guid DocSessionID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string CentralFileName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Both IDs are nullable, so a change to or from a document with no project can be
        /// recorded.
        /// </summary>
        public int? OldProjID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int? NewProjID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string UserName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public DateTime DateCreated { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public LogDocSessionDTO LogDocument { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
