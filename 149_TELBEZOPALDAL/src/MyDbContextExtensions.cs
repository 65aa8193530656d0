/*
 * Adds an extension that unwraps any DbContext into its underlying ObjectContext through
 * IObjectContextAdapter, exposing the lower-level object services API.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DAL
{
	public static class MyDbContextExtensions
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObjectContext ToObjectContext(this DbContext dbContext)
		{
			return ((IObjectContextAdapter)dbContext).ObjectContext;
		}
	}
}
