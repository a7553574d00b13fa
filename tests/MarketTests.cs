/*
 * Opens the market after the catalogue loads and checks buying, price badges and paging. Purchase
 * slots and badges count per page, eight to a page, while eligibleP indexes the whole list. So
 * slot 2 on page two is eligibleP[10] and shows in badge 3. Badge and Shown read scene objects by
 * name.
 */
using System.IO;
using System.Linq;
using TMPro;
using Xunit;

public class MarketTests : SceneTest
{
    ChoosePlayer Screen => Get<ChoosePlayer>("marketScreen");
    static string Badge(int i) => Get<TMP_Text>("price" + i).text;
    static bool Shown(string name) => Game.Find(name).activeInHierarchy;

    public MarketTests() => Click("myteam LoadPlayerData", "market openMarket");

    [Fact]
    public void BuyingACardTakesItsPriceAndOwnsAndSavesIt()
    {
        Inventory.money = 50000;
        // Confirming twice still buys one card and takes its price once.
        Click("market purchase 1", "market confirmPurchase", "market confirmPurchase");

        players bought = Screen.eligibleP[1];
        Assert.Equal(50000 - bought.Price, Inventory.money);
        Assert.Same(bought, Assert.Single(Inventory.players));
        // The purchase is written to playerInventory.json in the per-test data folder.
        Assert.Contains(bought.Codename, File.ReadAllText(Path.Combine(data, "playerInventory.json")));
        Assert.Equal("Owned", Badge(2));
    }

    [Fact]
    public void BadgesShowOwnedFreeOrThePriceAndHidePastTheLastCard()
    {
        // eligibleP[16] is the first card on page three, which is the last page.
        Inventory.players.Add(Screen.eligibleP[16]);
        Click("marketScreen pageDown", "marketScreen pageDown", "market displayPrices");

        Assert.Equal(("Owned", "Free"), (Badge(1), Badge(2)));
        // Page three holds two cards, so badges 3 to 8 are hidden.
        Assert.DoesNotContain(Enumerable.Range(3, 6), i => Shown("price" + i));
        Click("marketScreen pageUp", "market displayPrices");
        // Back on page two, badge 1 shows the price of eligibleP[8].
        Assert.Equal(Screen.eligibleP[8].Price.ToString(), Badge(1));
    }

    [Fact]
    public void ASlotOnPageTwoBuysTheCardAtThatPagesIndex()
    {
        Click("marketScreen pageDown", "market displayPrices", "market purchase 2", "market confirmPurchase");

        Assert.Same(Screen.eligibleP[10], Assert.Single(Inventory.players));
        Assert.Equal("Owned", Badge(3));
    }

    [Fact]
    public void TooLittleMoneyAddsNothing()
    {
        // 100 is too little for the first card, so the purchase is refused and the not-enough
        // message shows.
        Inventory.money = 100;
        Click("market purchase 0", "market confirmPurchase");

        Assert.Empty(Inventory.players);
        Assert.Equal(100, Inventory.money);
        Assert.True(Shown("notEnough"));
    }
}
