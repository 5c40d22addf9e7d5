/*
 * Holds database settings that DatabaseOptionsSetup binds from configuration, plus the fixed name
 * of the connection string entry to look up.
 */
namespace Infrastructure.Persistence.Configurations;

public sealed class DatabaseOptions
{
    public static readonly string ConnectionString = "CabotageConnectionString";
    
    public int MaxRetryPolicy { get; set; }
    public int CommandTimeout { get; set; }
    public bool EnableDetailedError { get; set; }
    public bool EnableSensitiveDataLogging { get; set; }
    public int MaxCacheTimeInMinutes { get; set; }
}
