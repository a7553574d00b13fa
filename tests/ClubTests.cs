/*
 * Drives the club's pack, save and view flows through typed clicks after player and rarity data
 * are loaded. Tests set database and inventory values directly where they need a known state. They
 * then check the inventory, the pack announcement, the log and which objects are shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClubTests : SceneTest
{

    public ClubTests() => Click("myteam LoadPlayerData", "myteam LoadRarityData");

    [Fact]
    public void APackLandsInTheInventoryWithItsAnnouncement()
    {
        // Each pack holds one player, so exactly one card must land.
        Database.playersPack = 1;
        Click("myteam givePlayer");

        players pulled = Assert.Single(Inventory.players);
        Assert.Equal("You packed " + pulled.Name + " " + pulled.Rarity + " Version", Inventory.packAnnounce.text);
        Assert.True(pulled.Overall >= Database.minOvr);
    }

    [Fact]
    public void ASavedInventoryLoadsBackInAFreshScene()
    {
        Click("myteam givePlayer");
        string[] owned = Inventory.players.Select(p => p.Codename).ToArray();

        // Build discards every object and runs each Start again; the codenames read before it must
        // come back in the same order.
        Game.Build();

        Assert.NotEmpty(owned);
        Assert.Equal(owned, Inventory.players.Select(p => p.Codename));
    }

    [Fact]
    public void PagingTheClubAndChoosingACardShowsItsDetail()
    {
        Inventory.players = Database.gold.Take(10).ToList();
        // The second page of eight starts at index 8, so slot 1 there is the tenth player,
        // gold[9].
        Click("club refresh", "club pageDown", "club playerchosen 1");

        players chosen = Database.gold[9];
        Assert.True(Game.Find("stats").activeSelf);
        Assert.Equal(chosen.FullName, Get<PlayerStats>("stats").nameText.text);
        Assert.Equal((chosen.Overall.ToString(), chosen.Shooting.ToString()), (Get<PlayerAtributes>("stats").OvrText.text, Get<PlayerAtributes>("stats").ShootingText.text));
    }

    [Fact]
    public void ADuplicateIsAnnouncedAndNotAdded()
    {
        // The test relies on HALE_GOLD being the only gold card rated 91 or above, so both draws
        // give it.
        Database.minOvr = 91;
        Click("myteam packedGold", "myteam packedGold");

        Assert.Equal("HALE_GOLD", Assert.Single(Inventory.players).Codename);
        Assert.Equal("Duplicate(Hale Gold)", Inventory.packAnnounce.text);
    }

    [Fact]
    public void NoCardAtOrAboveMinOvrAddsNothing()
    {
        Database.minOvr = 99;
        Click("myteam packedGold");

        Assert.Empty(Inventory.players);
        Assert.Contains("No eligible gold players", log.ToString());
    }

    [Fact]
    public void ASpecialDrawTakesItsCardFromTheFetchedPool()
    {
        Click("myteam packedSpecial");
        players pulled = Assert.Single(Inventory.players);
        Click("myteam packedSpecial");

        Assert.Equal(2, Database.URLS.Count);
        Assert.Contains(pulled.Codename, Database.packSpecial.Select(p => p.Codename));
        // Both rarities are the packableRarities that Build sets.
        Assert.Contains(pulled.Rarity, new[] { "TOTW", "Legend" });
    }

    [Fact]
    public void TheArrowsShowAtTheFirstMiddleAndLastPage()
    {
        // The third page shows 4 of 8 slots, so the list holds 20 players: 18 gold and 2 repeated.
        Inventory.players = Database.gold.Concat(Database.gold.Take(2)).ToList();
        GameObject up = Game.Find("club").GetComponent<ChoosePlayer>().up, down = Game.Find("club").GetComponent<ChoosePlayer>().down;

        Click("club refresh");
        Assert.Equal((false, true), (up.activeSelf, down.activeSelf));
        Click("club pageDown");
        Assert.Equal((true, true), (up.activeSelf, down.activeSelf));
        Click("club pageDown");
        Assert.Equal((true, false), (up.activeSelf, down.activeSelf));
        Assert.Equal(4, Enumerable.Range(1, 8).Count(i => Game.Find("card" + i).activeSelf));
    }
}
