/*
 * Starts the cleaner on a config.json written beside its assembly, then checks what it logs
 * through a recording logger. A one-second interval should give one timed cleanup line, and a
 * value that can't be read should give one error line with its exception. Both tests write the
 * same file before calling OnLoad, so each run reads only the config its own test wrote.
 */
using System.Collections.Concurrent;
using ObroVel.SPT.ServerMemoryCleaner.Server;
using SPTarkov.Server.Core.Helpers;
using SPTarkov.Server.Core.Models.Utils;
using Xunit;

public class ServerMemoryCleanerTests
{
    class RecordingLogger : ISptLogger<ServerMemoryCleaner>
    {
        /// <summary>
        /// A concurrent queue, because the test thread reads these lines while the cleaner may
        /// still be logging.
        /// </summary>
        public ConcurrentQueue<(string Line, Exception? Error)> Lines = new();
        public void Info(string data) => Lines.Enqueue((data, null));
        public void Error(string data, Exception ex) => Lines.Enqueue((data, ex));
    }

    static async Task<RecordingLogger> Start(string json)
    {
        var folder = Path.GetDirectoryName(typeof(ServerMemoryCleaner).Assembly.Location)!;
        // The config folder must already exist next to the assembly, or File.WriteAllText throws.
        File.WriteAllText(Path.Join(folder, "config", "config.json"), json);
        var logger = new RecordingLogger();
        await new ServerMemoryCleaner(logger, new ModHelper()).OnLoad();
        return logger;
    }

    [Fact]
    public async Task CleansUpOnTheConfiguredInterval()
    {
        var logger = await Start("""{"CleanUpIntervalInSeconds": 1}""");
        // Polls every 100 ms for at most 50 rounds, so the first line has about 5 seconds to
        // appear.
        for (var i = 0; i < 50 && logger.Lines.IsEmpty; i++) await Task.Delay(100);
        Assert.Matches(@"^Server memory cleaned up\. Took \d+ milliseconds\.$", Assert.Single(logger.Lines).Line);
    }

    [Fact]
    public async Task UnreadableConfigKeepsTheDefaults()
    {
        var logger = await Start("""{"CleanUpIntervalInSeconds": "x"}""");
        // After 1.5 s, the error must still be the only line, so no cleanup has been logged by
        // then.
        await Task.Delay(1500);
        var (line, error) = Assert.Single(logger.Lines);
        Assert.Equal("Error loading config. Using default values.", line);
        Assert.NotNull(error);
    }
}
