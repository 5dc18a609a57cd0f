/*
 * Generic Entity Framework Core data access for any IEntity type, built on one
 * ApplicationDbContext and the DbSet it hands out for that type. Reads go through GetQuery, which
 * applies an optional include and then a projection and returns a deferred query. Writes queue
 * changes in the shared context and save at once unless saveNow is false, in which case a later
 * save, such as SaveAll, writes them. Predicate-based updates and deletes run straight in the
 * database through batch extensions. Raw SQL and stored procedures run on the context's own
 * connection and close it afterwards only if they opened it; SQL strings are rewritten by
 * ForProvider when the provider is not SQL Server.
 */
#nullable disable
#pragma warning disable CS8073
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Storage;
using Z.EntityFramework.Plus;

namespace DRARIRA.AssetDesk.API.Core.Data;

/// <summary>
/// The primary constructor parameter feeds both the field and the Entity initializer, so every
/// repository instance shares the context it was built with and works on the single DbSet for
/// TEntity.
/// </summary>
public class Repository<TEntity>(ApplicationDbContext dbContext) : IRepository<TEntity>
    where TEntity : class, IEntity
{
    private readonly ApplicationDbContext dbContext = dbContext;

    /// <summary>
    /// Read once at construction; all tracking calls below go through this set, so they land in the
    /// same context that dbContext saves.
    /// </summary>
    private DbSet<TEntity> Entity
    {
        get;
    } = dbContext.Set<TEntity>();

    public virtual IQueryable<TEntity> GetAsync
        (Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken, IInclude<TEntity> include = null)
        => GetAsync(predicate, x => x, cancellationToken, include);

    /// <summary>
    /// Builds on GetQuery, so the include runs before the filter. A null predicate returns every
    /// row. Nothing is sent to the database until the caller enumerates the result.
    /// </summary>
    public virtual IQueryable<TResult> GetAsync<TResult>
        (Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TResult>> selector, CancellationToken cancellationToken, IInclude<TEntity> include = null)
    {
        var query = GetQuery(include);
        if (predicate != null)
        {
            query = query.Where(predicate);
        }
        return query.Select(selector).AsQueryable();
    }


    /// <summary>
    /// The entity is only marked Added in the change tracker; with saveNow false it is written by
    /// the next save on this context.
    /// </summary>
    public virtual async Task AddAsync(TEntity entity, CancellationToken cancellationToken, bool saveNow = true)
    {
        
        await Entity.AddAsync(entity, cancellationToken).ConfigureAwait(false);
        if (saveNow)
        {
            await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }
    }

    public virtual async Task AddRangeAsync(IEnumerable<TEntity> entities, CancellationToken cancellationToken, bool saveNow = true)
    {
        await Entity.AddRangeAsync(entities, cancellationToken).ConfigureAwait(false);
        if (saveNow)
        {
            await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Update marks the entity as Modified, so every mapped property is written on save, not only
    /// the ones that changed.
    /// </summary>
    public virtual async Task UpdateAsync(TEntity entity, CancellationToken cancellationToken, bool saveNow = true)
    {
        Entity.Update(entity);
        if (saveNow)
        {
            await dbContext.SaveChangesAsync(cancellationToken);
        }
    }

    /// <summary>
    /// The batch update runs at once in the database without loading or tracking the rows, so
    /// tracked copies keep their old values; the following save only writes other pending changes.
    /// </summary>
    public virtual async Task UpdateAsync(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TEntity>> updateFactory, CancellationToken cancellationToken, bool saveNow = true)
    {
        await GetQuery()
            .Where(predicate)
            .UpdateFromQueryAsync(updateFactory, cancellationToken);
        if (saveNow)
        {
            await dbContext.SaveChangesAsync(cancellationToken);
        }
    }

    /// <summary>
    /// Zorgt ervoor dat de entity wordt opgeslagen met de meegegeven id als de id meegenomen is in de entity.
    /// Dit is in tegenstelling tot AddAsync waarbij automatisch een id wordt gegenereerd ook als de id is gespecificeerd in de entity.
    /// Met deze methode wordt een Update uitgevoerd als er al een entity met deze id bestaat en anders een Insert.
    /// </summary>    
    public virtual async Task SaveEntityWithIdentityAsync(TEntity entity, object id, CancellationToken cancellationToken)
    {
        // FindAsync checks entities this context already tracks before it queries the database.
        var currentEntity = await Entity.FindAsync(new[] { id });
        if (currentEntity != null)
        {
            // SetValues copies the incoming property values onto the tracked entity by name, so
            // only values that differ end up in the UPDATE.
            dbContext.Entry(currentEntity).CurrentValues.SetValues(entity);
            await dbContext.SaveChangesAsync();
        }
        else
        {
            // The identity-insert calls bracket exactly one save, so the key already set on the
            // new entity is written instead of a generated one.
            dbContext.SqlServerSetIdentityInsertOn<TEntity>();
            await Entity.AddAsync(entity);
            await dbContext.SaveChangesAsync(cancellationToken);
            dbContext.SqlServerSetIdentityInsertOff<TEntity>();
        }

    }

    /// <summary>
    /// Remove marks the entity Deleted; the row goes away on save.
    /// </summary>
    public virtual async Task DeleteAsync(TEntity entity, CancellationToken cancellationToken, bool saveNow = true)
    {
        Entity.Remove(entity);
        if (saveNow)
        {
            await dbContext.SaveChangesAsync(cancellationToken);
        }
    }

    /// <summary>
    /// Like the batch update, this delete runs in the database at once, whatever saveNow says, and
    /// does not detach tracked copies of the deleted rows.
    /// </summary>
    public async Task DeleteAsync(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken, bool saveNow = true)
    {
        await GetQuery()
            .Where(predicate)
            .DeleteFromQueryAsync(cancellationToken);
        if (saveNow)
        {
            await dbContext.SaveChangesAsync(cancellationToken);
        }
    }

    /// <summary>
    /// RemoveRange enumerates the query, which loads the matching rows into the tracker and marks
    /// each one Deleted before the save.
    /// </summary>
    public virtual async Task DeleteAsync(IQueryable<TEntity> entities, CancellationToken cancellationToken, bool saveNow = true)
    {
        Entity.RemoveRange(entities);
        if (saveNow)
        {
            await dbContext.SaveChangesAsync(cancellationToken);
        }
    }

    // same as get range but returns the first entity or default (may be a mapping expression)
    public virtual TEntity Get(Expression<Func<TEntity, bool>> predicate, IInclude<TEntity> include = null)
        => Get(predicate, x => x, include);

    /// <summary>
    /// Unlike GetAsync, this passes the predicate straight to Where, so a null predicate is not
    /// allowed here. The result is the first match or the default of TResult.
    /// </summary>
    public virtual TResult Get<TResult>(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TResult>> selector, IInclude<TEntity> include = null)
        => this.GetQuery(include).Where(predicate).Select(selector).FirstOrDefault();

    public virtual IQueryable<TEntity> GetQuery(IInclude<TEntity> include = null)
        => GetQuery(x => x, include);

    /// <summary>
    /// The include is applied to the entity query before the selector, so include paths refer to
    /// TEntity even when the projection returns another type.
    /// </summary>
    public virtual IQueryable<TResult> GetQuery<TResult>(Expression<Func<TEntity, TResult>> selector, IInclude<TEntity> include = null)
    {
        var query = this.Entity.AsQueryable();

        if (include != null)
        {
            query = include.Execute(query);
        }

        return query.Select(selector);
    }

    public virtual void Add(TEntity entity, bool saveNow = true)
    {
        Entity.Add(entity);
        if (saveNow)
        {
            dbContext.SaveChanges();
        }
    }


    /// <summary>
    /// Adding the entities enumerates the query, so its SQL runs at this point.
    /// </summary>
    public virtual void AddRange(IQueryable<TEntity> entities, bool saveNow = true)
    {
        Entity.AddRange(entities);
        if (saveNow)
        {
            dbContext.SaveChanges();
        }
    }

    public virtual void Update(TEntity entity, bool saveNow = true)
    {
        Entity.Update(entity);
        if (saveNow)
        {
            dbContext.SaveChanges();
        }
    }

    public virtual void Update(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TEntity>> updateFactory, bool saveNow = true)
    {
        GetQuery()
            .Where(predicate)
            .UpdateFromQuery(updateFactory);
        if (saveNow)
        {
            dbContext.SaveChanges();
        }
    }

    public virtual void Delete(Expression<Func<TEntity, bool>> predicate, bool saveNow = true)
    {
        GetQuery()
            .Where(predicate)
            .DeleteFromQuery();
        if (saveNow)
        {
            dbContext.SaveChanges();
        }
    }

    public virtual void Delete(TEntity entity, bool saveNow = true)
    {
        Entity.Remove(entity);
        if (saveNow)
        {
            dbContext.SaveChanges();
        }
    }

    public virtual void Delete(IQueryable<TEntity> entities, bool saveNow = true)
    {
        Entity.RemoveRange(entities);
        if (saveNow)
        {
            dbContext.SaveChanges();
        }
    }

    /// <summary>
    /// Setting Detached stops tracking, so later saves ignore changes made to this instance.
    /// </summary>
    public virtual void Detach(TEntity entity)
    {
        var entry = dbContext.Entry(entity);
        if (entry != null)
        {
            entry.State = EntityState.Detached;
        }
    }

    /// <summary>
    /// Only an untracked entity is attached; one that is already tracked keeps its state, such as
    /// Modified or Added.
    /// </summary>
    public virtual void Attach(TEntity entity)
    {
        var entry = dbContext.Entry(entity);
        if (entry.State == EntityState.Detached)
        {
            Entity.Attach(entity);
        }
    }

    /// <summary>
    /// The entity is attached first so the loaded rows are fixed up into its navigation on this
    /// context; IsLoaded avoids a second query when the collection was already filled.
    /// </summary>
    public virtual async Task LoadCollectionAsync<TProperty>(TEntity entity, Expression<Func<TEntity, IEnumerable<TProperty>>> collectionProperty, CancellationToken cancellationToken) where TProperty : class
    {
        Attach(entity);
        var collection = dbContext.Entry(entity).Collection(collectionProperty);
        if (collection.IsLoaded == false)
        {
            await collection.LoadAsync(cancellationToken).ConfigureAwait(false);
        }
    }

    public virtual void LoadCollection<TProperty>(TEntity entity, Expression<Func<TEntity, IEnumerable<TProperty>>> collectionProperty) where TProperty : class
    {
        Attach(entity);
        var collection = dbContext.Entry(entity).Collection(collectionProperty);
        if (collection.IsLoaded == false)
        {
            collection.Load();
        }
    }

    /// <summary>
    /// Same pattern as LoadCollectionAsync, for a single navigation property.
    /// </summary>
    public virtual async Task LoadReferenceAsync<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> referenceProperty, CancellationToken cancellationToken) where TProperty : class
    {
        Attach(entity);
        var reference = dbContext.Entry(entity).Reference(referenceProperty);
        if (reference.IsLoaded == false)
        {
            await reference.LoadAsync(cancellationToken).ConfigureAwait(false);
        }
    }

    public virtual void LoadReference<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> referenceProperty) where TProperty : class
    {
        Attach(entity);
        var reference = dbContext.Entry(entity).Reference(referenceProperty);
        if (reference.IsLoaded == false)
        {
            reference.Load();
        }
    }

    public bool IsModified<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> property)
    {
        return dbContext.Entry(entity).Property(property).IsModified;
    }

    /// <summary>
    /// Returns the value the tracker recorded when the entity was loaded or attached, which can
    /// differ from the current property value.
    /// </summary>
    public TProperty OriginalValue<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> property)
    {
        return dbContext.Entry(entity).Property(property).OriginalValue;
    }

    public PropertyEntry<TEntity, TProperty> TrackingProperty<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> property)
    {
        return dbContext.Entry(entity).Property(property);
    }
    
    /// <summary>
    /// The caller's connection state is preserved: if it was open, the command joins the context's
    /// current transaction, if there is one; if it was closed, it is opened here and closed in the
    /// finally block.
    /// </summary>
    public async Task<DataTable> ExecuteFromStoredProcedure(string storedProcedureName, params SqlParameter[] parameters)
    {
        var connection = dbContext.Database.GetDbConnection();
        var connectionIsOpenOnStart = connection.State == ConnectionState.Open;
        if (!connectionIsOpenOnStart)
        {
            connection.Open();
        }

        var command = connection.CreateCommand();
        if (connectionIsOpenOnStart)
        {
            command.Transaction = dbContext?.Database?.CurrentTransaction?.GetDbTransaction();
        }

        command.CommandText = storedProcedureName;
        command.CommandType = CommandType.StoredProcedure;

        // On SQL Server the SqlParameter objects are added as given; any other provider gets new
        // parameters built from them.
        if (dbContext.Database.IsSqlServer())
        {
            command.Parameters.AddRange(parameters);
        }
        else
        {
            // Other providers call the procedure as a function that returns a table, with named
            // arguments, so that a parameter left out takes its default.
            command.CommandType = CommandType.Text;
            // For parameters @Id and @Name and procedure P this yields SELECT * FROM "P"("Id" =>
            // @Id, "Name" => @Name).
            command.CommandText = $"SELECT * FROM \"{storedProcedureName}\"("
                + string.Join(", ", parameters.Select(p => $"\"{p.ParameterName.TrimStart('@')}\" => @{p.ParameterName.TrimStart('@')}")) + ")";
            foreach (var parameter in parameters)
            {
                var providerParameter = command.CreateParameter();
                providerParameter.ParameterName = parameter.ParameterName.TrimStart('@');
                // A null value is sent as DBNull, which providers expect for SQL NULL.
                providerParameter.Value = parameter.Value ?? DBNull.Value;
                command.Parameters.Add(providerParameter);
            }
        }

        try
        {
            var data = await command.ExecuteReaderAsync();
            // A PostgreSQL function hands back rows of any shape as a cursor that outlasts the call: fetch and close it.
            if (data.FieldCount == 1 && data.GetDataTypeName(0) == "refcursor" && await data.ReadAsync())
            {
                // Doubling any double quote keeps the cursor name valid inside a quoted
                // identifier: a"b becomes "a""b".
                var cursor = data.GetString(0).Replace("\"", "\"\"");
                await data.DisposeAsync();
                // The FETCH takes no arguments, so the function parameters are cleared before the
                // command is run again.
                command.Parameters.Clear();
                command.CommandText = $"FETCH ALL FROM \"{cursor}\"; CLOSE \"{cursor}\"";
                data = await command.ExecuteReaderAsync();
            }
            var dt = new DataTable();
            // Load reads the rows and the result set's schema into the table.
            dt.Load(data);

            return dt;
        }
        catch (Exception ex)
        {
            // Inside a transaction the error is rethrown as a new exception whose message lists
            // each frame that has source information as "Type - Line: n", followed by "ERROR: "
            // and the original message; outside one the original exception is rethrown unchanged.
            if (command.Transaction != null)
            {
                var st = new StackTrace(ex, true);

                var s = new StringBuilder();
                foreach (var stackFrame in st.GetFrames())
                {
                    if (stackFrame.GetFileName() != null)
                    {
                        s.AppendLine(stackFrame.GetMethod()?.DeclaringType + " - Line: " + stackFrame.GetFileLineNumber());
                    }
                }

                throw new Exception(s + "ERROR: " + ex.Message);
            }

            throw;
        }
        finally
        {
            // A connection that was open on entry belongs to EF and is left open.
            if (!connectionIsOpenOnStart)
            {
                connection.Close();
            }
        }
    }

    public Task<DataTable> ExecuteFromSql(string sql)
    {
        var dt = new DataTable();
        // This runs on the context's own connection; it is opened (and closed again) only when EF
        // doesn't hold it open. The work is synchronous and the task is already completed.
        var connection = dbContext.Database.GetDbConnection();
        // The check here is for Closed, so a connection in any other state is neither opened nor
        // closed by this method.
        var opened = connection.State == ConnectionState.Closed;
        using (var cmd = connection.CreateCommand())
        {
            // The SQL passes through ForProvider, so SQL Server bracket names and datetime
            // conversions work on the other provider.
            cmd.CommandText = ForProvider(sql);
            cmd.CommandType = CommandType.Text;
            if (opened) connection.Open();
            using (var reader = cmd.ExecuteReader())
            {
                dt.Load(reader);
            }
            if (opened) connection.Close();
        }

        return Task.FromResult(dt);
    }

    public Task<string> ExecuteSql(string sql)
    {
        // Stays empty unless one of the catch blocks sets it, so callers get an empty string when
        // the statement ran.
        var errorMessage = string.Empty;
        var connection = dbContext.Database.GetDbConnection();

        System.Data.Common.DbCommand cmd = null;
        var opened = connection.State == ConnectionState.Closed;

        try
        {
            if (opened) connection.Open();

            cmd = connection.CreateCommand();
            cmd.CommandText = ForProvider(sql);
            cmd.CommandType = CommandType.Text;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // An execution error is returned as the message followed by the SQL. A failure to
                // open the connection is returned the same way by the outer catch.
                errorMessage = ex.Message + Environment.NewLine + sql;
            }
        }
        // programma ook verder laten gaan als sql niet kan uitvoeren
        catch (Exception ex)
        {
            errorMessage = ex.Message + Environment.NewLine + sql;
        }
        finally
        {
            // cmd.Connection is the same object as connection: only a connection opened here is
            // closed here, so one that EF holds open stays open.
            if (opened && cmd is not null)
            {
                if (cmd.Connection.State == ConnectionState.Open)
                {
                    cmd.Connection.Close();
                }
            }
        }

        return Task.FromResult(errorMessage);
    }

    /// <summary>
    /// Saves every pending change in the shared context, including those queued by calls made with
    /// saveNow false.
    /// </summary>
    public async Task SaveAll()
    {
        await dbContext.SaveChangesAsync();
    }

    /// <summary>
    /// SQL written for SQL Server as the other provider takes it: [name] becomes "name", CONVERT(datetime, 'text', style)
    /// a cast; string literals stay as they are.
    /// </summary>
    private string ForProvider(string sql) => dbContext.Database.IsSqlServer() ? sql : SqlServerDialect.Replace(sql, m =>
        m.Groups[1].Success ? $"CAST({m.Groups[1].Value} AS timestamp)" : m.Groups[2].Success ? m.Value
            : "\"" + m.Groups[3].Value.Replace("]]", "]").Replace("\"", "\"\"") + "\"");

    /// <summary>
    /// The three alternatives are tried left to right: a CONVERT(datetime, literal, style) call,
    /// any string literal with '' escapes, and a bracketed name with ]] escapes. Because a whole
    /// literal is matched before its contents can be, brackets inside quotes stay untouched: SELECT
    /// [Order Id] WHERE n = 'a[b]' becomes SELECT "Order Id" WHERE n = 'a[b]', [a]]b] becomes
    /// "a]b", and CONVERT(datetime, 'x', 120) becomes CAST('x' AS timestamp). A CONVERT call counts
    /// only with exactly a comma and one space before each argument; otherwise just its literal is
    /// kept as is.
    /// </summary>
    private static readonly Regex SqlServerDialect =
        new(@"CONVERT\(datetime, ('[^']*'), \d+\)|('(?:[^']|'')*')|\[((?:[^\]]|\]\])*)\]", RegexOptions.IgnoreCase);
}
