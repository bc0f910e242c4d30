/*
 * Describes the mod to the SPT server loader: its identity, author, version, MIT license and the
 * server versions it accepts, with no dependencies or incompatibilities declared.
 */
using SemanticVersioning;
using SPTarkov.Server.Core.Models.Spt.Mod;

namespace ObroVel.SPT.ServerMemoryCleaner.Server;

public record ModMetadata : AbstractModMetadata
{
    public override string ModGuid { get; init; } = "com.obrovel.spt.servermemorycleaner";
    public override string Name { get; init; } = "Server Memory Cleaner";
    public override string Author { get; init; } = "ObroVel";
    public override List<string>? Contributors { get; init; } = [];
    public override Version Version { get; init; } = new("1.0.0");
    /// <summary>
    /// With tilde semantics, "~4.0.0" accepts any 4.0.x server version (at least 4.0.0 and below
    /// 4.1.0).
    /// </summary>
    public override Range SptVersion { get; init; } = new("~4.0.0");
    public override List<string>? Incompatibilities { get; init; } = [];
    public override Dictionary<string, Range>? ModDependencies { get; init; } = [];
    public override string? Url { get; init; } = "https://code.example/mods/server-memory-cleaner";
    /// <summary>
    /// Marked as not being a bundle mod.
    /// </summary>
    public override bool? IsBundleMod { get; init; } = false;
    public override string? License { get; init; } = "MIT";
}
