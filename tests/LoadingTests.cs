/*
 * Loads the player catalogue and rarity data from the stub feeds and checks the art given to each
 * rarity. Two tests cover failure: when one rarity's art link is broken, the other rarities still
 * get their own art, and when the feed path has no feeds, the catalogue ends up empty and the
 * error goes to the captured log.
 */
using System;
using System.Linq;
using Xunit;

public class LoadingTests : SceneTest
{
    [Fact]
    public void CatalogueAndRaritiesLoadWithTheirArt()
    {
        Click("myteam LoadPlayerData", "myteam LoadRarityData");

        Assert.Equal(18, Database.gold.Count);
        RarityCheck rarity = Get<RarityCheck>("myteam");
        Assert.Equal(new[] { "Gold", "TOTW", "Legend" }, rarity.rarityNames);
        Assert.Equal(new[] { "Gold (blank)", "TOTW.png", "Legend.png" }, rarity.raritySprites.Select(s => s.texture.name));
        // The TOTW art is the 4 by 6 image from the feed, while Gold shows the blank art.
        Assert.Equal((4, 6), (rarity.raritySprites[1].texture.width, rarity.raritySprites[1].texture.height));
    }

    [Fact]
    public void ARarityWhoseArtFailsLeavesTheOthersWithTheirOwnArt()
    {
        Click("myteam LoadRarityData");
        RarityCheck rarity = Get<RarityCheck>("myteam");
        // Keeps only Gold, then breaks Gold's link before the art is loaded again.
        rarity.rarityNames.RemoveRange(1, 2);
        rarity.raritySprites.RemoveRange(1, 2);
        Database.rarities[0].Link += ".missing";
        Click("myteam LoadTextureData");

        Assert.Equal(new[] { "Gold", "Legend" }, rarity.rarityNames);
        // Legend is added back after Gold with its own art, not shifted onto Gold's failed slot.
        Assert.Equal(new[] { "Gold (blank)", "Legend.png" }, rarity.raritySprites.Select(s => s.texture.name));
    }

    [Fact]
    public void AMissingFeedLeavesTheCatalogueEmptyAndLogsTheError()
    {
        // Points the feeds at the empty data folder, so the player request gets a 404.
        Environment.SetEnvironmentVariable("FEEDS_PATH", data);
        Click("myteam LoadPlayerData", "myteam LoadRarityData");

        Assert.Empty(Database.gold);
        Assert.Single(Get<RarityCheck>("myteam").rarityNames);
        Assert.Contains("Failed to load player data: HTTP/1.1 404 Not Found", log.ToString());
    }
}
