/*
 * Holds the cleanup interval in seconds, defaulting to 900 (fifteen minutes).
 */
namespace ObroVel.SPT.ServerMemoryCleaner.Server;

public record Config
{
    public int CleanUpIntervalInSeconds { get; set; } = 900;
}
