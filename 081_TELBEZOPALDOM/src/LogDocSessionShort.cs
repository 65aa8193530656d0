/*
 * Holds a flat set of document-session values without any table mapping. The constructor presets
 * every property except ID and ProjectID, so a new instance is fully filled apart from those two.
 */
using System;

namespace TELBEZO.PAL.DOM
{
	public class LogDocSessionShort
	{
      public Guid ID { get; set; }
      public Nullable<int> ProjectID { get; set; }
      public int CompanyID { get; set; }
      public string UserName { get; set; }
      public string CentralFileName { get; set; }
      public string ShortFileName { get; set; }
      public DateTime DocDateTime { get; set; }
      public DateTime STCDateTime { get; set; }
      public Boolean HasClosed { get; set; }

      /// <summary>
      /// ID stays Guid.Empty and ProjectID stays null. Both dates are local midnight converted to
      /// UTC; for example, at UTC-5, today's 00:00 becomes 05:00 UTC on the same date.
      /// </summary>
      public LogDocSessionShort()
		{
         this.CompanyID = 1;
         this.UserName = PalGlobal.GetRandomString(12);
         this.CentralFileName = PalGlobal.GetRandomString(12);
         this.ShortFileName = PalGlobal.GetRandomString(12);
         this.DocDateTime = DateTime.Today.ToUniversalTime();
         this.STCDateTime = DateTime.Today.ToUniversalTime();
         this.HasClosed = true;
		}
	}
}
