/*
 * Forces periodic full garbage collections on the server. OnLoad reads the interval from
 * config/config.json in the mod folder, keeping the default on failure, then starts a background
 * loop that sleeps for that interval and calls CleanUpMemory, which compacts every generation and
 * the large object heap and logs the elapsed time.
 */
using System.Reflection;
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Helpers;
using SPTarkov.Server.Core.Models.Utils;

namespace ObroVel.SPT.ServerMemoryCleaner.Server;

[Injectable(InjectionType.Singleton, null, int.MaxValue, TypePriority = int.MaxValue)]
public class ServerMemoryCleaner : IOnLoad
{
    private readonly ISptLogger<ServerMemoryCleaner> logger;
    private readonly ModHelper modHelper;
    private readonly string configFolderPath;
    private Config config;
    private Task? cleanUpTask;

    public ServerMemoryCleaner(ISptLogger<ServerMemoryCleaner> logger, ModHelper modHelper)
    {
        this.logger = logger;
        this.modHelper = modHelper;
        // Resolves the config folder beside this mod's assembly, so config.json is read from the
        // mod's own directory.
        this.configFolderPath = Path.Join(this.modHelper.GetAbsolutePathToModFolder(Assembly.GetExecutingAssembly()), "config");

        // Default values stay in effect if OnLoad fails to read the file.
        this.config = new Config();
    }

    public async Task OnLoad()
    {
        try
        {
            this.config = this.modHelper.GetJsonDataFromFile<Config>(this.configFolderPath, "config.json");
        }
        catch (Exception exception)
        {
            this.logger.Error($"Error loading config. Using default values.", exception);
        }

        // The loop never exits, so collections repeat every interval for the server's lifetime;
        // e.g. the default 900 becomes a 900000 ms sleep.
        this.cleanUpTask = new Task(async () =>
        {
            while (true)
            {
                Thread.Sleep(this.config.CleanUpIntervalInSeconds * 1000);
                await CleanUpMemory();
            }
        });

        // Starting the task lets OnLoad return without awaiting the loop.
        this.cleanUpTask.Start();
    }

    private async Task CleanUpMemory()
    {
        var stopwatch = new System.Diagnostics.Stopwatch();
        stopwatch.Start();

        // Makes the next blocking full collection also compact the large object heap; the runtime
        // then resets this setting to default.
        System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
        // Collects generation 2 and below in aggressive mode, blocking and compacting.
        GC.Collect(2, GCCollectionMode.Aggressive, true, true);

        stopwatch.Stop();
        this.logger.Info($"Server memory cleaned up. Took {stopwatch.ElapsedMilliseconds} milliseconds.");
    }
}
