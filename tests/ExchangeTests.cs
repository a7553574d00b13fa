/*
 * Checks the exchange flow through clicks: trading chosen inventory players for a reward, refusing
 * a short or wrong selection, and paging the list three exchanges at a time. Each test starts with
 * player data loaded, the first ten gold cards as the inventory, and the exchanges loaded.
 */
using System.Linq;
using Xunit;

public class ExchangeTests : SceneTest
{
    Exchanges Exchanges => Get<Exchanges>("exchanges");

    public ExchangeTests()
    {
        Click("myteam LoadPlayerData");
        Inventory.players = Database.gold.Take(10).ToList();
        Click("exchanges LoadExchangeData");
    }

    [Fact]
    public void AnExchangeTakesThePlayersAndGivesTheReward()
    {
        players[] given = Inventory.players.Take(3).ToArray();
        Click("exchanges SelectExchange 1", "exchanges SelectPlayer 0", "exchanges SelectPlayer 1", "exchanges SelectPlayer 2", "exchanges CheckRequirements");

        // Ten players, less the three given, plus the reward make 8. The finished exchange leaves
        // the list, which held 4.
        Assert.Equal(8, Inventory.players.Count);
        Assert.DoesNotContain(Inventory.players, given.Contains);
        Assert.Contains(Inventory.players, p => p.Codename == "STONE_TOTW");
        Assert.DoesNotContain("Wall Builder", Exchanges.AvailbleExchanges.Select(e => e.Name));
        Assert.Equal(3, Exchanges.AvailbleExchanges.Count);
        Assert.True(Game.Find("exchangeList").activeSelf);
    }

    [Fact]
    public void AButtonOnPageTwoSelectsThatPagesExchange()
    {
        Click("exchanges NextPage", "exchanges SelectExchange 0");

        // Page two starts after three exchanges, so its first button picks index 3.
        Assert.Equal(3, Exchanges.selectedExchange);
        Assert.Equal("4 88+ rated players", Exchanges.requirements.text);
        Assert.Equal("Vega", Exchanges.reward.GetComponent<DisplayCard>().nameD.text);
    }

    [Fact]
    public void OnePlayerUnderTheCostStopsTheExchange()
    {
        // Player 9 falls under the cost, so nothing is taken and all four exchanges stay.
        Click("exchanges SelectExchange 1", "exchanges SelectPlayer 0", "exchanges SelectPlayer 1", "exchanges SelectPlayer 9", "exchanges CheckRequirements");

        Assert.Equal(10, Inventory.players.Count);
        Assert.DoesNotContain(Inventory.players, p => p.Codename == "STONE_TOTW");
        Assert.Equal(4, Exchanges.AvailbleExchanges.Count);

        // The failed picks do not carry over to the next exchange chosen.
        players[] kept = Inventory.players.Take(2).ToArray();
        // One player given and one reward received keep the count at 10.
        Click("exchanges SelectExchange 2", "exchanges SelectPlayer 3", "exchanges CheckRequirements");
        Assert.Equal(10, Inventory.players.Count);
        Assert.Contains(Inventory.players, p => p.Codename == "ARCE_EXCHANGE");
        Assert.All(kept, p => Assert.Contains(p, Inventory.players));
    }

    [Fact]
    public void ARepeatPickCountsOnceAndAPickPastTheCostHidesSelect()
    {
        Click("exchanges SelectExchange 0", "exchanges SelectPlayer 0", "exchanges SelectPlayer 0");
        Assert.Equal(new[] { 0 }, Exchanges.SelectedPlayers);
        Assert.True(Exchanges.select.activeSelf);

        // Exchange 0 takes two players here, so pick 2 is refused.
        Click("exchanges SelectPlayer 1", "exchanges SelectPlayer 2");
        Assert.Equal(new[] { 0, 1 }, Exchanges.SelectedPlayers);
        Assert.False(Exchanges.select.activeSelf);
    }

    [Fact]
    public void TheArrowsFollowThePage()
    {
        // PageUp is the "next page" label in Build, so it shows on page one.
        Assert.Equal((true, false), (Exchanges.PageUp.activeSelf, Exchanges.PageDown.activeSelf));
        Click("exchanges NextPage");
        Assert.Equal((false, true), (Exchanges.PageUp.activeSelf, Exchanges.PageDown.activeSelf));
        // Four exchanges at three per page leave one button on page two.
        Assert.Equal((true, false), (Exchanges.ExchangeButton1.activeSelf, Exchanges.ExchangeButton2.activeSelf));
    }
}
