/*
 * Defines an Entity Framework context that exposes the logging and project entities as sets and
 * connects to the database named by the constructor argument. The constructor turns off lazy
 * loading, proxies, automatic change detection and database initialization, so queries return
 * plain objects and the schema is never created or checked. OnModelCreating pins ProjectFile to an
 * explicit table and leaves LogQueryParams out of the model.
 */
using System.Data.Entity;
using System.Runtime.CompilerServices;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
	public class MyDbContext : DbContext
	{
		
		/// <summary>
		/// The argument goes unchanged to DbContext, which accepts either a connection string name
		/// from configuration or a full connection string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MyDbContext(string nameOrConnectionString) :
			base(nameOrConnectionString) 
		{
			// Turn off lazy loading, proxy creation and change detection for performance
			// https://stackoverflow.com/questions/23730330/entity-framework-performance-very-slow-in-production-when-loading-from-large-db
			// https://stackoverflow.com/questions/6630176/entity-framework-wcf-performance-issues-measured-in-minutes-but-query-measure?rq=1
			// https://stackoverflow.com/questions/18820536/improving-entity-framework-fetch-performance
			this.Configuration.LazyLoadingEnabled = false;
			// Without proxies, navigation properties are not filled on access, so related rows
			// must be requested explicitly, for example with Include.
			this.Configuration.ProxyCreationEnabled = false;
			// With this off, edits to tracked entities are saved only after DetectChanges is
			// called or the entry state is set by hand.
			this.Configuration.AutoDetectChangesEnabled = false;

			// Avoid Create Db Script from Edmx to prevent issue 'The specified schema is not valid....'
			// https://stackoverflow.com/questions/26726872/the-specified-schema-is-not-valid-eg-non-matching-nullable-facet-value
			Database.SetInitializer<MyDbContext>(null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			// Fixes the table name and schema instead of relying on the naming convention.
			modelBuilder.Entity<ProjectFile>().ToTable("ProjectFile", "dbo");
			// remove Log Query Params before any migrate process 
			modelBuilder.Ignore<LogQueryParams>();
		}

		public DbSet<LogAddIn> LogAddIns { get; set; }
		public DbSet<LogCrash> LogCrashes { get; set; }
		public DbSet<LogDocumentProjChange> LogDocumentProjChanges { get; set; }
		public DbSet<LogDocSession> LogDocSessions { get; set; }
		public DbSet<LogElement> LogElements { get; set; }
		public DbSet<LogEvent> LogEvents { get; set; }
		public DbSet<LogLink> LogLinks { get; set; }
		public DbSet<LogMachine> LogMachines { get; set; }
		public DbSet<LogPrint> LogPrints { get; set; }
		public DbSet<LogSession> LogSessions { get; set; }
		public DbSet<LogSetting> LogSettings { get; set; }
		public DbSet<LogSummary> LogSummaries { get; set; }
		public DbSet<LogViewType> LogViewTypes { get; set; }
		public DbSet<LogWarning> LogWarnings { get; set; }
		public DbSet<LogWarningSummary> LogWarningSummaries { get; set; }
		public DbSet<ProjectPath> ProjectPaths { get; set; }
		public DbSet<Project> Projects { get; set; }
		public DbSet<ProjectFile> ProjectFile { get; set; }
		public DbSet<LogQueryParams> LogQueryParams { get; set; }
	}
}
