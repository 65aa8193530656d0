/*
 * Holds a condensed document session record keyed by a Guid, with an optional project reference
 * and only the names, dates and closed flag of a session. The constructor fills every field except
 * ID and ProjectID, so a new instance has no null strings.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.Models
{
    public class LogDocSessionShortDTO
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogDocSessionShortDTO()
        {
            CompanyID = 1;
            UserName = "";
            CentralFileName = "";
            ShortFileName = "";
            // Both dates start at local midnight of today expressed in UTC, so in a UTC+2 zone
            // they read 22:00 of the previous day.
            DocDateTime = System.DateTime.Today.ToUniversalTime();
            STCDateTime = System.DateTime.Today.ToUniversalTime();
            HasClosed = true;
        }

        public System.Guid ID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Nullable; a new instance starts with null here, unlike CompanyID, which the constructor
        /// sets to 1.
        /// </summary>
        public int? ProjectID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int CompanyID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string UserName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string CentralFileName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ShortFileName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public System.DateTime DocDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public System.DateTime STCDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public bool HasClosed { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
