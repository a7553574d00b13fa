/*
 * Checks the training screen: which players each training accepts, the upgrades it gives, and how
 * trainings are used up. Each test gives the club clones of all gold cards before the trainings
 * load. Preview narrows the club to one edited card and returns the manager's inTraining preview
 * without applying it. Trainings leave the list when their uses run out. When the last training is
 * used, the no-trainings screen shows.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class TrainingTests : SceneTest
{
    TrainingManager Manager => Get<TrainingManager>("trainings");

    public TrainingTests()
    {
        Click("myteam LoadPlayerData");
        // Clones, so upgrades made in the club do not touch Database.gold entries.
        Inventory.players = Database.gold.Select(p => p.Clone()).ToList();
        Click("trainings LoadTrainingData");
    }

    /// <summary>Focuses the training's button, picks the club's only player and previews it.</summary>
    players Preview(string button, int overall, int shooting)
    {
        // Uses a clone of the first gold card with overall and shooting replaced, as the only club
        // card, so playerchosen 0 picks it.
        players card = Database.gold[0].Clone();
        (card.Overall, card.Shooting) = (overall, shooting);
        Inventory.players = new List<players> { card };
        Click(button + " focus", "trainings trainingChosen", "trainingPick playerchosen 0", "trainings displayPlayerP");
        // Returns the preview from displayPlayerP; trainPlayer is never clicked.
        return Manager.inTraining;
    }

    [Fact]
    public void TrainingAPlayerPutsTheUpgradedCardInTheClub()
    {
        Click("training2 focus", "trainings trainingChosen", "trainingPick playerchosen 0", "trainings displayPlayerP", "trainings trainPlayer");

        // Training replaces VIDAL_GOLD with a card whose codename ends in " Trained", with overall
        // 89 and rarity Training. Fitness Camp is no longer offered.
        players trained = Inventory.players.Single(p => p.Codename == "VIDAL_GOLD Trained");
        Assert.Equal((89, "Training", true), (trained.Overall, trained.Rarity, trained.Trained));
        Assert.DoesNotContain(Inventory.players, p => p.Codename == "VIDAL_GOLD");
        Assert.DoesNotContain("Fitness Camp", Manager.Trainings.Select(t => t.Name));
    }

    [Fact]
    public void OnlyPlayersMeetingEachRequirementAreEligible()
    {
        Inventory.players.Add(new players { Name = "Special", Rarity = "TOTW", Overall = 88, Position = new List<string> { "CB" } });

        // Trainings[3] accepts only the added TOTW centre back with overall 88, and none of the
        // gold cards.
        Assert.Equal(new[] { "Reed", "Blanc", "Rocha", "Soler" }, Manager.GetEligiblePlayers(Manager.Trainings[0]).Select(p => p.Name));
        Assert.Equal(new[] { "Special" }, Manager.GetEligiblePlayers(Manager.Trainings[3]).Select(p => p.Name));
        Assert.Equal(13, Manager.GetEligiblePlayers(Manager.Trainings[1]).Count);
    }

    [Fact]
    public void UpgradesStayWithinTheirCaps()
    {
        players under = Preview("training1", 80, 80);
        // training1 raises 80 overall and 80 shooting to 82 and 85.
        Assert.Equal((82, 85), (under.Overall, under.Shooting));
        players reaching = Preview("training1", 84, 88);
        // From 84 and 88 it reaches 86 and 90, so shooting is held at 90 instead of 93.
        Assert.Equal((86, 90), (reaching.Overall, reaching.Shooting));
        // Shooting already above the cap stays at 95 rather than being lowered.
        Assert.Equal(95, Preview("training1", 84, 95).Shooting);
        // training2 takes overall 86 to 89.
        Assert.Equal(89, Preview("training2", 86, 80).Overall);
    }

    [Fact]
    public void ATrainingWithTwoUsesStaysAfterOne()
    {
        // nextP moves to page two, where Double Session is shown; one use leaves it with 1 use.
        Click("trainings nextP", "trainings trainingChosen", "trainingPick playerchosen 0", "trainings displayPlayerP", "trainings trainPlayer");

        TrainingManager.Training twice = Manager.Trainings.Single(t => t.Name == "Double Session");
        Assert.Equal(1, twice.Uses);

        // The second use empties page two, so the screen goes back to page one.
        Click("trainings trainingChosen", "trainingPick playerchosen 0", "trainings displayPlayerP", "trainings trainPlayer");
        Assert.DoesNotContain(twice, Manager.Trainings);
        // The screen is back on page 1, showing Finishing Drill.
        Assert.Equal((1, "Finishing Drill"), (Manager.page, Manager.name.text));
    }

    [Fact]
    public void FocusOnPageTwoShowsThatPagesTraining()
    {
        Click("training2 focus", "trainings nextP");

        // Focusing training2 and then moving to page two chooses training 4, Double Session.
        Assert.Equal(4, Manager.ChosenTraining);
        Assert.Equal("Double Session", Manager.name.text);
    }

    [Fact]
    public void UsingTheLastTrainingShowsTheNoTrainingsScreen()
    {
        // Four uses still leave a training; the fifth use shows the no-trainings screen and hides
        // Button1.
        for (int i = 0; i < 4; i++) Click("trainings trainingUsed");
        Assert.False(Manager.NoTrainingsScreen.activeSelf);

        Click("trainings trainingUsed");
        Assert.True(Manager.NoTrainingsScreen.activeSelf);
        Assert.False(Manager.Button1.activeSelf);
    }
}
