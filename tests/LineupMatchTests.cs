/*
 * Drives the lineup and match screens by named clicks and checks link comfort, line colour and
 * match results. Each test starts with player and rarity data loaded. Swap replaces the club with
 * two cards and picks them into lineup slots 0 and 1, then returns the lineup's own player list.
 * The match tests read MatchSim's static team fields, set either by that lineup flow or directly
 * by the test, then run sim10 and compare the scores, their texts and the summary line.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class LineupMatchTests : SceneTest
{
    /// <summary>
    /// Fetched from the scene on each use, so it always reads the scene built for the current test.
    /// </summary>
    MatchSim Match => Get<MatchSim>("ShittyBetaSim");

    public LineupMatchTests() => Click("myteam LoadPlayerData", "myteam LoadRarityData");

    /// <summary>
    /// Searches both the gold and packSpecial lists; Single throws when the codename is missing or
    /// appears more than once across them.
    /// </summary>
    players Card(string codename) =>
        Database.gold.Concat(Database.packSpecial).Single(p => p.Codename == codename).Clone();

    /// <summary>Puts the two cards in the club and swaps them into the lineup's two slots.</summary>
    List<dynamic> Swap(string first, string second)
    {
        // With only these two cards in the club, playerchosen 0 and 1 pick them in this order.
        Inventory.players = new List<players> { Card(first), Card(second) };
        // Only the first pick enables and refreshes the pick list; the second pick reuses it.
        Click("lineup choosePReplaced 0", "lineupPick enable", "lineupPick refresh", "lineupPick playerchosen 0", "lineup replacePlayer");
        Click("lineup choosePReplaced 1", "lineupPick playerchosen 1", "lineup replacePlayer");
        // Returns the lineup's list itself, not a copy, so later clicks that rescore the link show
        // up in it.
        return Get<Lineup>("lineup").players;
    }

    [Fact]
    public void ASwapScoresTheLinkAndColoursTheLine()
    {
        List<dynamic> lineup = Swap("HALE_GOLD", "MARSH_GOLD");

        Assert.Equal(new[] { "Hale", "Marsh" }, lineup.Select(p => (string)p.Name));
        // A Hale and Marsh link gives both players 10 comfort and a green line.
        Assert.Equal(new[] { 10, 10 }, lineup.Select(p => (int)p.Comfort));
        Assert.Contains("lineup/chemistry: colour green", Game.Screen());
        Assert.Contains("lineup/card2: Marsh 87 [Gold (blank) art]", Game.Screen());
    }

    /// <summary>
    /// The partner decides the link: green comes with 6 or 10 comfort, yellow with 3 and red with
    /// 0, the same at both ends.
    /// </summary>
    [Theory]
    [InlineData("HALE_GOLD", "REED_GOLD", "green", 6)]
    [InlineData("HALE_GOLD", "BLANC_GOLD", "green", 6)]
    [InlineData("HALE_GOLD", "BASTOS_LEGEND", "green", 10)]
    [InlineData("HALE_GOLD", "COLE_GOLD", "yellow", 3)]
    [InlineData("HALE_GOLD", "RIBAS_GOLD", "red", 0)]
    public void EachLinkHasItsColourAndComfort(string first, string second, string colour, int comfort)
    {
        // Fills packSpecial, which Card also searches, so the legend case can find its card.
        Click("myteam packedSpecial");
        List<dynamic> lineup = Swap(first, second);
        // Swapping the same player in again scores the link afresh rather than adding to it.
        Click("lineup replacePlayer");

        Assert.Contains("lineup/chemistry: colour " + colour, Game.Screen());
        // Both ends carry the same comfort, and the repeated replace has not doubled it.
        Assert.Equal(new[] { comfort, comfort }, lineup.Select(p => (int)p.Comfort));
    }

    [Fact]
    public void AMatchFromTheLineupEndsWithScoresTheCommentaryAgreesWith()
    {
        List<dynamic> lineup = Swap("HALE_GOLD", "MARSH_GOLD");
        // Loads gameplay, then runs the match from the lineup just built.
        Click("loadGameplay LoadG", "ShittyBetaSim sim10");

        Assert.Equal(new[] { "ShittyBetaSim" }, UnityEngine.GameObject.all.Where(g => g.transform.parent == null && g.activeSelf).Select(g => g.name));
        // The lineup's second card is the match's T1P2 by reference, while the other side's second
        // player is a fixed rival.
        Assert.Same(lineup[1], MatchSim.T1P2);
        Assert.Equal("Rival Striker", MatchSim.T2P2.Name);
        Assert.Equal((Match.T1Score.ToString(), Match.T2Score.ToString()), (Match.T1ScoreText.text, Match.T2ScoreText.text));
        Assert.InRange(Match.T1Score + Match.T2Score, 0, 10);
        // The summary describes a single event: one of the four players either beats a defender
        // and scores or has the shot blocked.
        Assert.Matches("^(Hale|Marsh|Rival Keeper|Rival Striker) (does brilliantly to get past|shoots but) .+ (and scores!|blocks it!)$", Match.SummaryText.text);
    }

    [Fact]
    public void TheOddsFollowTheWorkedValues()
    {
        // Worked values: these four cards give odds of 54, and two identical sides give 50.
        MatchSim.T1P1 = new players { Overall = 90, Comfort = 5 };
        MatchSim.T1P2 = new players { Overall = 80, Comfort = 5 };
        MatchSim.T2P1 = new players { Overall = 85, Comfort = 4 };
        MatchSim.T2P2 = new players { Overall = 82, Comfort = 4 };

        Assert.Equal(54, Match.getOdds());
        MatchSim.T2P1 = MatchSim.T1P1;
        MatchSim.T2P2 = MatchSim.T1P2;
        Assert.Equal(50, Match.getOdds());
        // A shooter with Shooting 70 and Comfort 5 against a defender with Defending 60 and
        // Comfort 3 gives 14.
        Assert.Equal(14, Match.getOddsG(new players { Shooting = 70, Comfort = 5 }, new players { Defending = 60, Comfort = 3 }));
    }

    [Fact]
    public void ASideThatAlwaysAttacksAndScoresWinsTenNil()
    {
        // Each side fields the same card twice; Rookie has no Shooting or Comfort set, so those
        // stay at their defaults.
        MatchSim.T1P1 = MatchSim.T1P2 = new players { Name = "Ace", Overall = 99, Shooting = 99, Comfort = 20 };
        MatchSim.T2P1 = MatchSim.T2P2 = new players { Name = "Rookie", Overall = 40, Defending = 10 };
        // No lineup click comes first, so the sim uses only the static players assigned above.
        Click("ShittyBetaSim sim10");

        Assert.Equal((10, 0, "10", "0"), (Match.T1Score, Match.T2Score, Match.T1ScoreText.text, Match.T2ScoreText.text));
        Assert.Equal("Ace does brilliantly to get past Rookie and scores!", Match.SummaryText.text);
    }
}
