// Does the SPT server's part: checks the mod's metadata against the server's version, creates the
// mod, calls OnLoad once and keeps running.
using ObroVel.SPT.ServerMemoryCleaner.Server;
using SPTarkov.Server.Core.Helpers;
using SPTarkov.Server.Core.Models.Utils;

var serverVersion = args.FirstOrDefault() ?? "4.0.0";
var metadata = new ModMetadata();
if (!metadata.SptVersion.IsSatisfied(serverVersion))
{
    Console.WriteLine($"{metadata.Name} {metadata.Version} needs SPT {metadata.SptVersion}, not {serverVersion}.");
    return 1;
}

Console.WriteLine($"Loaded {metadata.Name} {metadata.Version} by {metadata.Author} ({metadata.ModGuid}).");
await new ServerMemoryCleaner(new ConsoleLogger<ServerMemoryCleaner>(), new ModHelper()).OnLoad();
await Task.Delay(Timeout.Infinite);
return 0;
