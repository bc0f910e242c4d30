/*
 * Checks that the mod's SPT version range accepts a 4.0 patch release and rejects 4.1.0.
 */
using ObroVel.SPT.ServerMemoryCleaner.Server;
using Xunit;

public class ModMetadataTests
{
    [Fact]
    public void AcceptsOnly40xServers()
    {
        var range = new ModMetadata().SptVersion;
        Assert.True(range.IsSatisfied("4.0.3"));
        Assert.False(range.IsSatisfied("4.1.0"));
    }
}
