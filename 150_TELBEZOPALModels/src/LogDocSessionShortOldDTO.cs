/*
 * Holds the earlier form of the condensed document session record, matching LogDocSessionShortDTO
 * except that its key is an int. The constructor gives the same defaults: CompanyID 1, empty
 * strings, today's date in UTC and HasClosed true, leaving ID at 0 and ProjectID null.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.Models
{
    public class LogDocSessionShortOldDTO
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogDocSessionShortOldDTO()
        {
            CompanyID = 1;
            UserName = "";
            CentralFileName = "";
            ShortFileName = "";
            // ToUniversalTime shifts local midnight by the zone offset, so at UTC-5 the stored
            // value is 05:00 UTC of the same day.
            DocDateTime = System.DateTime.Today.ToUniversalTime();
            STCDateTime = System.DateTime.Today.ToUniversalTime();
            HasClosed = true;
        }

        /// <summary>
        /// This int key is not carried into LogDocSessionShortDTO, whose key is a Guid supplied at
        /// upgrade time.
        /// </summary>
        public int ID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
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
