// Stand-in for the SQL Server provider package, which cannot run here: UseSqlServer hands on to EF Core's SQLite
// provider, which stores and queries in process. The connection string is then a SQLite one (Data Source=FILE).
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore;

public static class SqlServerStandIn
{
    public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString, Action<SqlServerOptionsBuilder> sqlServerOptionsAction)
    {
        return optionsBuilder.UseSqlite(connectionString, sqliteOptions => sqlServerOptionsAction(new SqlServerOptionsBuilder(sqliteOptions)));
    }
}

public sealed class SqlServerOptionsBuilder(SqliteDbContextOptionsBuilder sqliteOptions)
{
    /// <summary>
    /// SQLite runs in process and has no transient connection failures, so there is nothing to retry.
    /// </summary>
    public SqlServerOptionsBuilder EnableRetryOnFailure(int maxRetryCount)
    {
        return this;
    }

    public SqlServerOptionsBuilder CommandTimeout(int? commandTimeout)
    {
        _ = sqliteOptions.CommandTimeout(commandTimeout);
        return this;
    }
}
