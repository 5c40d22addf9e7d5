/*
 * Fills DatabaseOptions from the configuration section named DatabaseOptions whenever the options
 * framework creates an instance. Keys missing from the section leave their properties at default
 * values, zero or false.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;

namespace Infrastructure.Persistence.Configurations;

public sealed class DatabaseOptionsSetup : IConfigureOptions<DatabaseOptions>
{
    private static readonly string Section = "DatabaseOptions";

    private readonly IConfiguration _configuration;

    public DatabaseOptionsSetup(IConfiguration configuration)
    {
        _configuration = configuration;
    }
    
    public void Configure(DatabaseOptions options)
    {
        _configuration.GetSection(Section).Bind(options);
    }
}
