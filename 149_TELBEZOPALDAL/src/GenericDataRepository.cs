using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.Entity.Infrastructure;
using System.Linq;
using TELBEZO.Util.DebugTools;
using TELBEZO.PAL.DOM;
using System.Data.Entity.Validation;
using System.Configuration;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// This class serves as the basis of the Generic Repository Pattern. It is also known by the moniker of Layer Supertype.
    /// It handles all the basic CRUD operations that ALL my repositories will require, centralizing their operation
    /// to a single source. It also can be extended: if I require some special function unique to a repository, I can
    /// do so with no worries, as this class does not lock out additional methods that may be defined in the private
    /// repository for an Entity. Conversely, if all I need are these CRUD operations, I won't have to go to work and write
    /// a complete concrete repository for the Entity - I can just inherit from this repository, and be done with it!
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class GenericDataRepository<T> : IGenericDataRepository<T> where T : class
    {
        #region IGenericDataRepository<T> Members

        /// <summary>
        /// Enables getting a list of all instances of T in its table as an IList<>: Entity Types are POCO classes or generated EF DB classes.
        /// Returns an empty list if no Entities of this type exist in the database.
        /// </summary>
        /// <returns>List of POCO Entities wrapped as an IList interface</returns>
        /// <remarks>needs the extension method .ToList() to execute against an underlying IQueryable data source!</remarks>
        public virtual IList<T> GetAll(string connectionString, params Expression<Func<T, object>>[] navigationProperties)
        {
            try
            {
                List<T> list;
                using (var context = new MyDbContext(connectionString))
                {
                    // Change detection is switched off because the results are read with
                    // AsNoTracking and nothing is saved, so detection would only add work.
                    context.Configuration.AutoDetectChangesEnabled = false;
                    IQueryable<T> dbQuery = context.Set<T>();

                    //Apply eager loading
                    foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                        dbQuery = dbQuery.Include<T, object>(navigationProperty);

                    // AsNoTracking is used because the context is disposed on return; entities
                    // come back detached and later updates must attach them again.
                    list = dbQuery.AsNoTracking().ToList<T>();
                }
                return list;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so callers can still
                // inspect the provider error behind the formatted message.
                throw new Exception(HandleException("GenericDataRepository", "GetAll", typeof(T).Name, ex), ex);
            }
        }

        public virtual async Task<IList<T>> GetAllAsync(string connectionString, params Expression<Func<T, object>>[] navigationProperties)
        {
            var list = new List<T>();

            try
            {
                using (var context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    IQueryable<T> query = context.Set<T>();

                    foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                        query = query.Include<T, object>(navigationProperty);

                    list = await query.AsNoTracking().ToListAsync();
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("GenericDataRepository", "GetAll", typeof(T).Name, ex), ex);
            }
        }

        /// <summary>
        /// Spoofs a Select * From [T] Where (predicate is true). EF figures out the translation to SQL.
        /// You pass in your conditional statement as you would for a linq query or
        /// IQueryable extension method (like .Where), followed by the navigation properties to eager load.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="where"></param>
        /// <param name="navigationProperties"></param>
        /// <returns></returns>
        public virtual IList<T> GetList(string connectionString, Expression<Func<T, bool>> where, params Expression<Func<T, object>>[] navigationProperties)
        {
            var list = new List<T>();
            try
            {
                using (var context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    IQueryable<T> dbQuery = context.Set<T>();

                    //Apply eager loading
                    foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                        dbQuery = dbQuery.Include<T, object>(navigationProperty);

                    // The Include calls are added before Where; every navigation path must be a
                    // property of T or Include fails when the query runs.
                    list = dbQuery
                         .AsNoTracking()
                         .Where(where).ToList<T>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("GenericDataRepository", "GetList", typeof(T).Name, ex), ex);
            }
            return list;
        }

        public virtual async Task<IList<T>> GetListAsync(string connectionString, Expression<Func<T, bool>> where, params Expression<Func<T, object>>[] navigationProperties)
        {
            var list = new List<T>();

            try
            {
                using (var context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    IQueryable<T> query = context.Set<T>();

                    foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                        query = query.Include<T, object>(navigationProperty);

                    list = await query.AsNoTracking().Where(where).ToListAsync();
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("GenericDataRepository", "GetList", typeof(T).Name, ex), ex);
            }
        }

        /// <summary>
        /// Enables getting a single instance of an Entity defined in a repository that inherits from this class:
        /// Similar to the GetList, but uses the linq extension method .FirstOrDefault() instead of .ToList().
        /// </summary>
        /// <param name="where">A Lambda Expression that returns an Entity of type T, or NULL if no instances of T exist in the table that match the filter.</param>
        /// <param name="navigationProperties">An array of Expressions that define reference (or complex) properties of T specified for eager loading to a single materialized Entity</param>
        /// <returns></returns>
        /// <remarks>needs the extension method .FirstOrDefault() to execute against an underlying IQueryable data source. Returns the first entity that meets the predicate</remarks>
        public virtual T GetSingle(string connectionString, Expression<Func<T, bool>> where, params Expression<Func<T, object>>[] navigationProperties)
        {
            T item = null;
            try
            {
                using (var context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    IQueryable<T> dbQuery = context.Set<T>();

                    //Apply eager loading
                    foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                        dbQuery = dbQuery.Include<T, object>(navigationProperty);

                    // FirstOrDefault returns null when no row matches, so callers must check for
                    // null; with several matches the first one the database returns is used.
                    item = dbQuery
                             .AsNoTracking() 
                             .FirstOrDefault<T>(where); //Apply where clause
                }

                return item;
            }
            catch (Exception ex)
            {
                // The first two arguments are in the reverse order of the other Get methods, so
                // the action type here reads "GetSingle".
                throw new Exception(HandleException("GetSingle", "GenericDataRepository", typeof(T).Name, ex), ex);
            }
        }

        public virtual async Task<T> GetSingleAsync(string connectionString, Expression<Func<T, bool>> where, params Expression<Func<T, object>>[] navigationProperties)
        {
            T item = null;
            try
            {
                using (var context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    IQueryable<T> dbQuery = context.Set<T>();

                    //Apply eager loading
                    foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                        dbQuery = dbQuery.Include<T, object>(navigationProperty);

                    item = await dbQuery
                             .AsNoTracking() 
                             .FirstOrDefaultAsync<T>(where); //Apply where clause
                }

                return item;
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("GetSingle", "GenericDataRepository", typeof(T).Name, ex), ex);
            }
        }
        /// <summary>
        /// Enables inserting a new Entity of type T into its related table in the database. The T Entity
        /// may have its collection properties set as well with new items defined similar to itself.
        /// To wit:
        /// 
        /// 1) Create an instance of the Entity, such as a POCO class, or EF-generated DB entity type
        /// 2) Fill in its properties, some you may leave blank. These will be filled into the DB as DbNull values.
        /// 3) Set Id fields to null if it is a generated key (primary, foreign typically),
        ///    supply a value that makes sense if you are using a composite, programmatically specified key.
        /// 4) If you need to also add associated Entities of this new T instance, these will be collections
        ///    of POCO or generated EF entities, and define them as they would otherwise. If you need an
        ///    extension method to do something unique, simply extend your T class with partial class code!
        /// 5) NOW, call your new instance of T, AND your repository ADD method.
        /// </summary>
        /// <param name="item"></param>
        public virtual T AddAndReturnItem(string connectionString, T item)
        {
            string msg = string.Empty;

            using (var context = new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                // Setting the state directly marks the whole graph reachable from item as Added,
                // so related objects that already exist would also be inserted.
                context.Entry(item).State = EntityState.Added;

                try
                {
                    // With change detection off, edits made after the state is set are not picked
                    // up; the state must be final before SaveChanges.
                    context.SaveChanges();
                }
                catch (DbEntityValidationException vex)
                {
                    throw new Exception(HandleDbEntityValidationException("AddAndReturn", vex), vex);
                }
                catch (DbUpdateException dbu)
                {
                    throw new Exception(HandleDbUpdateException("AddAndReturn", dbu), dbu);
                }
                catch (Exception ex)
                {
                    throw new Exception(HandleException("AddAndReturn", "AddAndReturn", item.GetType().Name, ex), ex);
                }

                // After a successful save, store-generated keys have been written back into item,
                // which is why it is returned.
                return item;
            }
        }

        public virtual async Task<T> AddAndReturnItemAsync(string connectionString, T item)
        {
            using (var context = new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Entry(item).State = EntityState.Added;

                try
                {
                    await context.SaveChangesAsync();
                }
                catch (DbEntityValidationException vex)
                {
                    throw new Exception(HandleDbEntityValidationException("AddAndReturn", vex), vex);
                }
                catch (DbUpdateException dbu)
                {
                    throw new Exception(HandleDbUpdateException("AddAndReturn", dbu), dbu);
                }
                catch (Exception ex)
                {
                    throw new Exception(HandleException("AddAndReturn", "AddAndReturn", item.GetType().Name, ex), ex);
                }

                return item;
            }
        }

        public virtual bool AddSingle(string connectionString, T item)
        {
            string msg = string.Empty;

            using (var context = new MyDbContext(connectionString))
            {
                string IgnorabeError = string.Empty;

                context.Configuration.AutoDetectChangesEnabled = false;
                context.Entry(item).State = EntityState.Added;

                try
                {
                    context.SaveChanges();
                }
                catch (DbEntityValidationException vex)
                {
                    // Validation failures return false instead of throwing, and the message built
                    // here is discarded, so the caller learns only that the add failed.
                    msg = HandleDbEntityValidationException("AddSingle", vex);
                    return false;
                }
                catch (DbUpdateException dbu)
                {
                    msg = HandleDbUpdateException("AddSingle", dbu);

                    // A DbUpdateException whose HResult equals this value is reported as a failure,
                    // so the caller gets false because nothing was saved; the rollback
                    // in HandleDbUpdateException has already run by this point.
                    if (dbu.HResult == -2146233087)
                    {
                        //nothing was saved.
                        return false;
                    }

                    //unknown warning, throw exception.
                    throw new Exception(msg, dbu);
                    
                }
                catch (Exception ex)
                {
                    msg = HandleException("AddSingle", "AddSingle", item.GetType().Name, ex);
                    throw new Exception(msg, ex);
                }

                return true;
            }
        }

        public virtual async Task<bool> AddSingleAsync(string connectionString, T item)
        {
            string msg = string.Empty;

            using (var context = new MyDbContext(connectionString))
            {
                string IgnorabeError = string.Empty;

                context.Configuration.AutoDetectChangesEnabled = false;
                context.Entry(item).State = EntityState.Added;

                try
                {
                    await context.SaveChangesAsync();
                }
                catch (DbEntityValidationException vex)
                {
                    msg = HandleDbEntityValidationException("AddSingle", vex);
                    return false;
                }
                catch (DbUpdateException dbu)
                {
                    msg = HandleDbUpdateException("AddSingle", dbu);

                    if (dbu.HResult == -2146233087)
                    {
                        //nothing was saved.
                        return false;
                    }

                    //unknown warning, throw exception.
                    throw new Exception(msg, dbu);
                    
                }
                catch (Exception ex)
                {
                    msg = HandleException("AddSingle", "AddSingle", item.GetType().Name, ex);
                    throw new Exception(msg, ex);
                }

                return true;
            }
        }

        /// <summary>
        /// Enables inserting a variadic array of a new Entity of type T into its related table in the database.
        /// </summary>
        /// <param name="items">an array of T items separated by commas</param>
        /// <remarks>In this way I can bulk insert a T Entity AND other associated Entities into the database. they must be
        /// of the same type, but only the one in the first position needs to be big (.net var length args stuff here).
        /// Good for csv dropins, for example</remarks>
        public virtual bool Add(string connectionString, params T[] items)
        {
            string msg = string.Empty;

            using (var context = new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                // All items share one SaveChanges call, so they are saved in one transaction; one
                // failure rolls back the whole batch. An empty array saves nothing and returns
                // true.
                foreach (T item in items)
                    context.Entry(item).State = EntityState.Added;

                try
                {
                    context.SaveChanges();
                }
                catch (DbEntityValidationException vex)
                {
                    msg = HandleDbEntityValidationException("Add", vex);
                    // Only these two substrings turn a failure into success, so the check depends
                    // on the exact text of the message built by the handler; a message that never
                    // contains them always throws.
                    if (msg.Contains(" Error Infringing EntityMember: AccountID ")
                        || msg.Contains(" Error Infringing EntityMember: CompanyID ")) // swallow these stupid add duplication errors.
                        return true;

                    throw new Exception(msg, vex);
                }
                catch (DbUpdateException dbu)
                {
                    msg = HandleDbUpdateException("Add", dbu);
                    // HandleDbUpdateException builds its text from the entity name, state and
                    // database message, so this match holds only when the database message itself
                    // carries one of these substrings.
                    if (msg.Contains(" Error Infringing EntityMember: AccountID ")
                        || msg.Contains(" Error Infringing EntityMember: CompanyID ")) // swallow these stupid add duplication errors.
                        return true;

                    throw new Exception(msg, dbu);
                }
                catch (Exception ex)
                {
                    msg = HandleException("AddAsync", "Add", typeof(T).Name, ex);
                    throw new Exception(msg, ex);
                }

                return true;
            }
        }

        public virtual async Task<bool> AddAsync(string connectionString, params T[] items)
        {
            string msg = string.Empty;

            using (var context = new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                foreach (T item in items)
                    context.Entry(item).State = EntityState.Added;

                try
                {
                    await context.SaveChangesAsync();
                }
                catch (DbEntityValidationException vex)
                {
                    msg = HandleDbEntityValidationException("Add", vex);
                    if (msg.Contains(" Error Infringing EntityMember: AccountID ")
                        || msg.Contains(" Error Infringing EntityMember: CompanyID ")) // swallow these stupid add duplication errors.
                        return true;

                    throw new Exception(msg, vex);
                }
                catch (DbUpdateException dbu)
                {
                    msg = HandleDbUpdateException("Add", dbu);
                    if (msg.Contains(" Error Infringing EntityMember: AccountID ")
                        || msg.Contains(" Error Infringing EntityMember: CompanyID ")) // swallow these stupid add duplication errors.
                        return true;

                    throw new Exception(msg, dbu);
                }
                catch (Exception ex)
                {
                    msg = HandleException("AddAsync", "Add", typeof(T).Name, ex);

                    throw new Exception(msg, ex);
                }

                return true;
            }
        }

        /// <summary>
        /// Enables updating an existing instance of an Entity of type T in its related database table.
        /// We don't have to worry about inserting or updating collection properties, EF does this for us.
        /// 
        /// To wit:
        /// 
        /// 1a) Use The GetList or GetAll methods of the repository to access the list of Entities of type T,
        ///     hopefully you have a simple, single item that uniquely specifies the instance of T in that list.
        /// 1b) Use linq or some other query methodology to get a specific instance of T. From there
        /// 2) Set the properties you wish to be updated with new values
        /// 3) Pass the updated T instance to your table repositorie's Update T method. 
        ///    EF will do the rest! Notably, any new collection properties you add or update to T's collection property
        ///    values, EF will do those updates also.
        /// </summary>
        /// <param name="items"></param>
        public virtual bool Update(string connectionString, params T[] items)
        {
            string msg = string.Empty;
            using (var context= new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;

                foreach (T item in items)
                    context.Entry(item).State = EntityState.Modified;

                try
                {
                    context.SaveChanges();
                }
                catch (DbEntityValidationException vex)
                {
                    msg = HandleDbEntityValidationException("Update", vex);
                    throw new Exception(msg, vex);
                }
                catch (DbUpdateException dbu)
                {
                    msg = HandleDbUpdateException("Update", dbu);
                    // As in AddSingle, this HResult is treated as failure and the method returns
                    // false after the entries were rolled back.
                    if (dbu.HResult == -2146233087)
                        return false;

                    throw new Exception(msg, dbu);
                }
                catch (Exception ex)
                {
                    msg = HandleException("UpdateAsync", "Update", typeof(T).Name, ex);
                    throw new Exception(msg, ex);
                }

                return true;
            }
        }

        public virtual async Task<bool> UpdateAsync(string connectionString, params T[] items)
        {
            string msg = string.Empty;
            using (var context = new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;

                foreach (T item in items)
                    context.Entry(item).State = EntityState.Modified;

                try
                {
                    await context.SaveChangesAsync();
                }
                catch (DbEntityValidationException vex)
                {
                    msg = HandleDbEntityValidationException("Update", vex);
                    throw new Exception(msg, vex);
                }
                catch (DbUpdateException dbu)
                {
                    msg = HandleDbUpdateException("Update", dbu);
                    if (dbu.HResult == -2146233087)
                        return false;

                    throw new Exception(msg, dbu);
                }
                catch (Exception ex)
                {
                    msg = HandleException("UpdateAsync", "Update", typeof(T).Name, ex);
                    throw new Exception(msg, ex);
                }

                return true;
            }
        }

        public virtual T UpdateAndReturnItem(string connectionString, T item)
        {
            string msg = string.Empty;
            using (var context = new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                // The whole entity is written, so any property left at its default will overwrite
                // the stored value.
                context.Entry(item).State = EntityState.Modified;

                try
                {
                    context.SaveChanges();
                }
                catch (DbEntityValidationException vex)
                {
                    throw new Exception(HandleDbEntityValidationException("UpdateAndReturn", vex), vex);
                }
                catch (DbUpdateException dbu)
                {
                    throw new Exception(HandleDbUpdateException("UpdateAndReturn", dbu), dbu);
                }
                catch (Exception ex)
                {
                    throw new Exception(HandleException("UpdateAsync", "UpdateAndReturn", typeof(T).Name, ex), ex);
                }

                return item;
            }
        }

        public virtual async Task<T> UpdateAndReturnItemAsync(string connectionString, T item)
        {
            string msg = string.Empty;
            using (var context = new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Entry(item).State = EntityState.Modified;

                try
                {
                    await context.SaveChangesAsync();
                }
                catch (DbEntityValidationException vex)
                {
                    throw new Exception(HandleDbEntityValidationException("UpdateAndReturn", vex), vex);
                }
                catch (DbUpdateException dbu)
                {
                    throw new Exception(HandleDbUpdateException("UpdateAndReturn", dbu), dbu);
                }
                catch (Exception ex)
                {
                    throw new Exception(HandleException("UpdateAsync", "UpdateAndReturn", typeof(T).Name, ex), ex);
                }

                return item;
            }
        }

        /// <summary>
        /// Enables removing an existing instance of an Entity of type T from its related database table.
        /// We don't have to worry about deleting collections, EF does this for us.
        /// 
        /// To wit:
        /// 
        /// 1a) Use The GetList or GetAll methods of the repository to access the list of Entities of type T,
        ///     hopefully you have a simple, single item that uniquely specifies the instance of T in that list.
        /// 1b) Use linq or some other query methodology to get a specific instance of T.
        /// 2) Pass the instance of T to your table repositorie's Remove method.
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public virtual bool Remove(string connectionString, params T[] items)
        {
            string msg = string.Empty;
            using (var context= new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;

                foreach (T item in items)
                    context.Entry(item).State = EntityState.Deleted;

                try
                {
                    context.SaveChanges();
                }
                catch (DbEntityValidationException dbEx)
                {
                    throw new Exception(HandleDbEntityValidationException("Remove", dbEx), dbEx);
                }
                catch (DbUpdateException dbu)
                {
                    throw new Exception(HandleDbUpdateException("Remove", dbu), dbu);
                }
                catch (Exception ex)
                {
                    // Both labels read "UpdateAsync", so errors from Remove are reported under
                    // that name.
                    throw new Exception(HandleException("UpdateAsync", "UpdateAsync", typeof(T).Name, ex), ex);
                }

                return true;
            }
        }

        public virtual async Task<bool> RemoveAsync(string connectionString, params T[] items)
        {
            string msg = string.Empty;
            using (var context= new MyDbContext(connectionString))
            {
                context.Configuration.AutoDetectChangesEnabled = false;

                foreach (T item in items)
                    context.Entry(item).State = EntityState.Deleted;

                try
                {
                    await context.SaveChangesAsync();
                }
                catch (DbEntityValidationException dbEx)
                {
                    throw new Exception(HandleDbEntityValidationException("Remove", dbEx), dbEx);
                }
                catch (DbUpdateException dbu)
                {
                    throw new Exception(HandleDbUpdateException("Remove", dbu), dbu);
                }
                catch (Exception ex)
                {
                    throw new Exception(HandleException("UpdateAsync", "UpdateAsync", typeof(T).Name, ex), ex);
                }

                return true;
            }
        }

        public string HandleDbUpdateException(string methodName, DbUpdateException dbu)
        {
            string msg = string.Empty;
            // Only the last entry's text is kept, because msg is overwritten on each pass; with
            // several failing entries the message names just the final one. With no entries the
            // result is an empty string.
            foreach (var entry in dbu.Entries)
            {
                msg = string.Format("Method: {0} Entity {1} was in state {2} with Database message: {3}",
                    methodName, entry.Entity.GetType().Name, entry.State, dbu.GetBaseException().Message
                    );

                // Each failing entry is rolled back in the tracker so the context holds no
                // half-applied state: added entries are detached, modified ones get their original
                // values back and are marked unchanged, and deleted ones are marked unchanged.
                switch (entry.State)
                {
                    case EntityState.Added:
                        entry.State = EntityState.Detached;
                        break;

                    case EntityState.Modified:
                        // The original values are copied back before the state is set to
                        // Unchanged; marking it unchanged first would keep the edited values in
                        // the entity.
                        entry.CurrentValues.SetValues(entry.OriginalValues);
                        entry.State = EntityState.Unchanged;
                        break;

                    case EntityState.Deleted:
                        entry.State = EntityState.Unchanged;
                        break;
                }
            }

            return msg;
        }

        // This tends to blow up on doubly added entities.
        public string HandleDbEntityValidationException(string methodName, DbEntityValidationException vex)
        {
            string msg = string.Empty;

            foreach (var eve in vex.EntityValidationErrors)
            {
                var x = eve.Entry;
                string typename = x.Entity.GetType().Name;

                // As with update failures, only the last validation error of the last entity
                // survives in msg; earlier property errors are overwritten.
                foreach (var ve in eve.ValidationErrors)
                {
                    msg = string.Format("Method: {0} Validation Error {1} in Entity {2}, Property {3}",
                        methodName, ve.ErrorMessage, typename, ve.PropertyName
                        );
                }
                // Entry rollback follows the same three-way rule as HandleDbUpdateException so
                // both failure paths leave the context alike.
                switch (x.State)
                {
                    case EntityState.Added:
                        x.State = EntityState.Detached;
                        break;

                    case EntityState.Modified:
                        x.CurrentValues.SetValues(x.OriginalValues);
                        x.State = EntityState.Unchanged;
                        break;

                    case EntityState.Deleted:
                        x.State = EntityState.Unchanged;
                        break;
                }
            }
            return msg;
        }
        public string HandleException(string methodName, string className, Exception ex)
        {
            return HandleException(className, methodName, typeof(T).Name, ex);
        }

        public string HandleException(string actionType, string methodName, string entityTypeName, Exception ex)
        {
            // methodName is not shown in the format text; it is only passed on to the
            // detailed-message helper.
            return string.Format("Action Type: {0}. Entity Name: {1} Message: {2}", (object)actionType, (object)entityTypeName, (object)ExceptionFunctions.TELBEZOGetDetailedMessage(ex, true, methodName));
        }

        // Build Proc Text for SQlProcedure to be used to call sprocs with variable args.
        public static string GenerateCommandText(string storedProcedure, SqlParameter[] parameters)
        {
            // Only the parameter names are placed in the text, for example "@CompanyID,
            // @DateRange"; values must still be passed as SqlParameter objects with the command.
            string spText = "EXEC [telbezo_portal].[dbo].[{0}] {1}";
            var paramsArray = new string[parameters.Length];

            for (int i = 0; i < parameters.Length; i++)
                paramsArray[i] = parameters[i].ParameterName;

            // Doubling a closing bracket keeps the name inside the bracketed identifier; for
            // example "a]b" becomes "a]]b", read by SQL Server as the single name a]b. A null name
            // becomes an empty identifier.
            string safeStoredProcedure = (storedProcedure ?? string.Empty).Replace("]", "]]");
            return string.Format(spText, safeStoredProcedure, string.Join(", ", paramsArray));
        }

        // Control access to sprocs, call with UI now, not hidden mess.
        public virtual async Task<IList<T>> GetByDateRangeSpAsync(string connectionString, Int32 companyID, string daterange, string spName)
        {
            string typename = typeof(T).Name;
            var list = new List<T>();

            // Parse the charcode into a valid daterange.
            DateTime startDateTime = Common.GetStartDate(daterange);
            // ParseDateRange signals an unparsable range with DateTime.MinValue, and the method
            // then returns an empty list without touching the database.
            if (startDateTime == DateTime.MinValue)
                return list;

            try
            {
                using (var context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;

                    var parameters = new[]
                    {
                       new SqlParameter("@CompanyID", SqlDbType.Int) { Value = companyID },
                       new SqlParameter("@DateRange", SqlDbType.DateTime) { Value = startDateTime }
                    };

                    // The procedure name is escaped the same way as in GenerateCommandText so it
                    // cannot leave the bracketed identifier; only the company and date go in as
                    // typed parameters.
                    string safeSpName = (spName ?? string.Empty).Replace("]", "]]");
                    // SqlQuery maps result columns to T by property name, and the results are not
                    // tracked by the context.
                    var helper = context.Database.SqlQuery<T>(
                        $"EXEC [telbezo_portal].[dbo].[{safeSpName}] " + "@CompanyID, @DateRange",
                        parameters);

                    List<T> gg = await helper.ToListAsync();
                    // ToListAsync returns a list, so this test does not change the outcome; an
                    // empty result set yields an empty list.
                    if (gg != null)
                        list = gg.ToList<T>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("Get" + typename + "sByDateRangeAsync", "GetByDateRangeSpAsync", typename, ex), ex);
            }

            return list;
        }

        public async Task<IList<T>> GetByDateRangeAndEventAsync(string connectionString, Int32 companyID, string daterange, string eventname, string spName)
        {
            string typename = typeof(T).Name;
            var list = new List<T>();

            // Parse the charcode into a valid daterange.
            DateTime startDateTime = Common.GetStartDate(daterange);
            // The same MinValue rule as GetByDateRangeSpAsync: an unparsable range returns an
            // empty list without a query.
            if (startDateTime == DateTime.MinValue)
                return list;

            try
            {
                using (var context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;

                    var parameters = new[]
                    {
                       new SqlParameter("@CompanyID", SqlDbType.Int) { Value = companyID },
                       new SqlParameter("@DateRange", SqlDbType.DateTime) { Value = startDateTime },
                       new SqlParameter("@EventName", SqlDbType.NVarChar) { Value = eventname }
                    };

                    string safeSpName = (spName ?? string.Empty).Replace("]", "]]");
                    var helper = context.Database.SqlQuery<T>(
                        $"EXEC [telbezo_portal].[dbo].[{safeSpName}] " + "@CompanyID, @DateRange, @EventName ",
                        parameters);

                    List<T> gg = await helper.ToListAsync();
                    // A List is never equal to DBNull.Value, so this branch always runs.
                    if (!System.DBNull.Value.Equals(gg))
                        list = gg.ToList<T>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("Get" + typename + "sByDateRangeAsync", "GetByDateRangeSpAsync", typename, ex), ex);
            }

            return list;
        }

        #endregion
    }
}
